// Stand-in of the game engine's networking (NetworkBehaviour with SyncVars and commands, the byte
// writer and reader, NetworkServer, NetworkCRC, NetworkManager and its match maker). Two players link
// over TCP on 127.0.0.1: the host runs the server; each side spawns both player objects, its own as
// local player; the host sends the SyncVars, each side its local player's position, the client its
// commands. The match list lives on the game's online server (its stand-in).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine.Networking.Match;

namespace UnityEngine.Networking
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SyncVarAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class CommandAttribute : Attribute
	{
	}

	/// <summary>Bytes: unsigned ints packed 7 bits a byte, strings as their UTF-8 length then bytes.</summary>
	public class NetworkWriter
	{
		MemoryStream stream = new MemoryStream();

		public void WritePackedUInt32(uint value)
		{
			while (value >= 0x80)
			{
				stream.WriteByte((byte)(value | 0x80));
				value >>= 7;
			}
			stream.WriteByte((byte)value);
		}

		public void Write(string value)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
			WritePackedUInt32((uint)bytes.Length);
			stream.Write(bytes, 0, bytes.Length);
		}

		public void Write(float value)
		{
			stream.Write(BitConverter.GetBytes(value), 0, 4);
		}

		public void Write(byte[] bytes)
		{
			WritePackedUInt32((uint)bytes.Length);
			stream.Write(bytes, 0, bytes.Length);
		}

		public byte[] ToArray()
		{
			return stream.ToArray();
		}
	}

	public class NetworkReader
	{
		byte[] buffer;
		int position;

		public NetworkReader(byte[] buffer)
		{
			this.buffer = buffer;
		}

		public uint ReadPackedUInt32()
		{
			uint value = 0;
			for (int shift = 0; ; shift += 7)
			{
				byte b = buffer[position++];
				value |= (uint)(b & 0x7f) << shift;
				if (b < 0x80) return value;
			}
		}

		public string ReadString()
		{
			int length = (int)ReadPackedUInt32();
			string s = Encoding.UTF8.GetString(buffer, position, length);
			position += length;
			return s;
		}

		public byte[] ReadBytes()
		{
			int length = (int)ReadPackedUInt32();
			byte[] b = new byte[length];
			Array.Copy(buffer, position, b, 0, length);
			position += length;
			return b;
		}

		public float ReadSingle()
		{
			float f = BitConverter.ToSingle(buffer, position);
			position += 4;
			return f;
		}
	}

	public static class NetworkServer
	{
		public static bool active;
	}

	public static class NetworkCRC
	{
		internal static Dictionary<string, int> behaviours = new Dictionary<string, int>();

		public static void RegisterBehaviour(string name, int channel)
		{
			behaviours[name] = channel;
		}
	}

	public class NetworkBehaviour : MonoBehaviour
	{
		public delegate void CmdDelegate(NetworkBehaviour obj, NetworkReader reader);

		static Dictionary<int, CmdDelegate> commands = new Dictionary<int, CmdDelegate>();

		public bool isLocalPlayer { get; internal set; }
		public bool isServer { get; internal set; }
		public uint syncVarDirtyBits { get; internal set; }
		internal int netId;

		protected static void RegisterCommandDelegate(Type type, int cmdHash, CmdDelegate func)
		{
			commands[cmdHash] = func;
		}

		protected void SetSyncVar<T>(T value, ref T fieldValue, uint dirtyBit)
		{
			if (Equals(value, fieldValue)) return;
			syncVarDirtyBits |= dirtyBit;
			fieldValue = value;
		}

		public void ClearAllDirtyBits()
		{
			syncVarDirtyBits = 0;
		}

		public virtual bool OnSerialize(NetworkWriter writer, bool initialState)
		{
			return false;
		}

		public virtual void OnDeserialize(NetworkReader reader, bool initialState)
		{
		}

		/// <summary>Runs the command registered under the hash with the arguments in the bytes.</summary>
		public bool InvokeCommand(int cmdHash, byte[] args)
		{
			CmdDelegate d;
			if (!commands.TryGetValue(cmdHash, out d)) return false;
			d(this, new NetworkReader(args));
			return true;
		}

		/// <summary>Sends a command with its arguments to the host, which runs it on its copy of this object.</summary>
		protected void SendCommandInternal(int cmdHash, NetworkWriter writer)
		{
			if (NetworkManager.singleton != null) NetworkManager.singleton.Send(Link.Command, netId, w =>
			{
				w.WritePackedUInt32((uint)cmdHash);
				w.Write(writer.ToArray());
			});
		}
	}

	/// <summary>One TCP connection: framed messages, read on a thread and handed to the frame loop.</summary>
	internal class Link
	{
		public const byte Joined = 0, Position = 1, Sync = 2, Command = 3, Closed = 4;

		TcpClient client;
		NetworkStream stream;
		public readonly ConcurrentQueue<byte[]> Inbox = new ConcurrentQueue<byte[]>();

		public Link(TcpClient client)
		{
			this.client = client;
			stream = client.GetStream();
			Thread reader = new Thread(Read) { IsBackground = true };
			reader.Start();
		}

		void Read()
		{
			try
			{
				byte[] head = new byte[4];
				while (true)
				{
					stream.ReadExactly(head, 0, 4);
					byte[] message = new byte[BitConverter.ToInt32(head, 0)];
					stream.ReadExactly(message, 0, message.Length);
					Inbox.Enqueue(message);
				}
			}
			catch (Exception)
			{
				Inbox.Enqueue(new[] { Closed });
			}
		}

		public void Send(byte[] message)
		{
			try
			{
				stream.Write(BitConverter.GetBytes(message.Length), 0, 4);
				stream.Write(message, 0, message.Length);
			}
			catch (Exception)
			{
				Inbox.Enqueue(new[] { Closed });
			}
		}

		public void Close()
		{
			client.Close();
		}
	}

	public class NetworkManager : MonoBehaviour
	{
		internal static NetworkManager singleton;

		public GameObject playerPrefab;
		public List<MatchInfoSnapshot> matches = new List<MatchInfoSnapshot>();
		public NetworkMatch matchMaker;

		/// <summary>The address of the match list: the game's online server.</summary>
		public string matchHost;

		Link link;
		TcpListener listener;
		MatchInfoSnapshot hosted;
		Dictionary<int, NetworkBehaviour> players = new Dictionary<int, NetworkBehaviour>();
		Vector3 sentPosition = new Vector3(float.NaN, 0, 0);

		/// <summary>Whether a game is on: hosting or linked to the other player.</summary>
		public bool isNetworkActive { get; private set; }

		public void StartMatchMaker()
		{
			matchMaker = new NetworkMatch(matchHost);
		}

		public void StopMatchMaker()
		{
			matchMaker = null;
		}

		/// <summary>Hosts the match: the server starts, with this side's player; the guest is awaited.</summary>
		public void StartHost(MatchInfoSnapshot match)
		{
			singleton = this;
			hosted = match;
			listener = match.listener;
			NetworkServer.active = true;
			isNetworkActive = true;
			Spawn(1, true);
			TcpListener l = listener;
			new Thread(() =>
			{
				try
				{
					TcpClient guest = l.AcceptTcpClient();
					link = new Link(guest);
					link.Inbox.Enqueue(new[] { Link.Joined });
				}
				catch (Exception)
				{
				}
			}) { IsBackground = true }.Start();
		}

		/// <summary>Joins the match's host: both players appear on this side.</summary>
		public void StartClient(MatchInfoSnapshot match)
		{
			singleton = this;
			TcpClient c = new TcpClient();
			c.Connect(IPAddress.Loopback, match.port);
			link = new Link(c);
			isNetworkActive = true;
			Spawn(1, false);
			Spawn(2, true);
		}

		public virtual void StopHost()
		{
			NetworkServer.active = false;
			isNetworkActive = false;
			if (hosted != null && matchMaker != null) matchMaker.DestroyMatch(hosted.id);
			hosted = null;
			if (listener != null) listener.Stop();
			listener = null;
			if (link != null) link.Close();
			link = null;
			foreach (NetworkBehaviour p in players.Values) Destroy(p.gameObject);
			players.Clear();
		}

		void Spawn(int id, bool local)
		{
			GameObject go = Instantiate(playerPrefab);
			NetworkBehaviour b = go.GetComponent<NetworkBehaviour>();
			b.netId = id;
			b.isLocalPlayer = local;
			b.isServer = NetworkServer.active;
			players[id] = b;
		}

		internal void Send(byte type, int id, Action<NetworkWriter> write)
		{
			if (link == null) return;
			NetworkWriter w = new NetworkWriter();
			w.WritePackedUInt32((uint)id);
			write(w);
			link.Send(new[] { type }.Concat(w.ToArray()).ToArray());
		}

		void SendSync(NetworkBehaviour p, bool initial)
		{
			NetworkWriter state = new NetworkWriter();
			p.OnSerialize(state, initial);
			Send(Link.Sync, p.netId, w =>
			{
				w.WritePackedUInt32(initial ? 1u : 0u);
				w.Write(state.ToArray());
			});
			p.ClearAllDirtyBits();
		}

		/// <summary>Each frame: what came from the other side, then this side's player position and, on
		/// the host, the SyncVars that changed.</summary>
		public virtual void Update()
		{
			byte[] message;
			while (link != null && link.Inbox.TryDequeue(out message))
			{
				if (message[0] == Link.Closed)
				{
					link = null;
					isNetworkActive = false;
					break;
				}
				if (message[0] == Link.Joined)
				{
					if (hosted != null && matchMaker != null) matchMaker.DestroyMatch(hosted.id);
					Spawn(2, false);
					foreach (NetworkBehaviour p in players.Values) SendSync(p, true);
					continue;
				}
				NetworkReader r = new NetworkReader(message.Skip(1).ToArray());
				NetworkBehaviour target;
				if (!players.TryGetValue((int)r.ReadPackedUInt32(), out target) || target == null) continue;
				if (message[0] == Link.Position) target.transform.position = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
				if (message[0] == Link.Sync)
				{
					bool initial = r.ReadPackedUInt32() == 1;
					target.OnDeserialize(new NetworkReader(r.ReadBytes()), initial);
				}
				if (message[0] == Link.Command && NetworkServer.active) target.InvokeCommand((int)r.ReadPackedUInt32(), r.ReadBytes());
			}
			if (link == null) return;
			foreach (NetworkBehaviour p in players.Values.Where(p => p != null).ToArray())
			{
				Vector3 pos = p.transform.position;
				if (p.isLocalPlayer && !(pos == sentPosition))
				{
					sentPosition = pos;
					Send(Link.Position, p.netId, w =>
					{
						w.Write(pos.x);
						w.Write(pos.y);
						w.Write(pos.z);
					});
				}
				if (NetworkServer.active && p.syncVarDirtyBits != 0) SendSync(p, false);
			}
		}
	}
}

namespace UnityEngine.Networking.Match
{
	public class MatchInfoSnapshot
	{
		public string name;
		public int id;
		public int port;
		internal TcpListener listener;
	}

	/// <summary>The match maker: the list of open matches kept by the game's online server.</summary>
	public class NetworkMatch
	{
		string server;

		public NetworkMatch(string server)
		{
			this.server = server;
		}

		/// <summary>Opens a port on this machine for the match and puts it on the list.</summary>
		public MatchInfoSnapshot CreateMatch(string matchName)
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			WWW www = new WWW(server + "match/add?name=" + WWW.EscapeURL(matchName) + "&port=" + port);
			int id;
			int.TryParse(www.text, out id);
			return new MatchInfoSnapshot { name = matchName, id = id, port = port, listener = l };
		}

		public void ListMatches(List<MatchInfoSnapshot> into)
		{
			into.Clear();
			foreach (string line in new WWW(server + "match/list").text.Split('\n'))
			{
				string[] f = line.Split('\t');
				if (f.Length == 3) into.Add(new MatchInfoSnapshot { id = int.Parse(f[0]), name = f[1], port = int.Parse(f[2]) });
			}
		}

		public void DestroyMatch(int id)
		{
			new WWW(server + "match/remove?id=" + id);
		}
	}
}
