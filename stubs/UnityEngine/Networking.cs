// Stand-in of the game engine's networking (NetworkBehaviour with SyncVars and commands, the byte
// writer and reader, NetworkServer, NetworkCRC, NetworkManager and the match list entries).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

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
	}

	public class NetworkManager : MonoBehaviour
	{
		public GameObject playerPrefab;
		public List<Match.MatchInfoSnapshot> matches = new List<Match.MatchInfoSnapshot>();

		public virtual void StopHost()
		{
			NetworkServer.active = false;
		}
	}
}

namespace UnityEngine.Networking.Match
{
	public class MatchInfoSnapshot
	{
		public string name;
		public int id;
	}
}
