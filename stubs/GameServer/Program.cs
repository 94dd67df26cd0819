// Stand-in of the game's online server (high scores, sign-in, duel match list) for local runs and tests;
// it listens on 127.0.0.1 only.
// Usage: dotnet run --project stubs/GameServer -- [PORT] [DATAFILE]

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

class Program
{
	class Player
	{
		public string Pass;
		public long Best;
	}

	static readonly object Gate = new object();
	static readonly Dictionary<string, Player> Players = new Dictionary<string, Player>();
	static readonly List<string[]> Matches = new List<string[]>();
	static int nextMatchId = 1;
	static string dataFile;

	static int Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8642;
		dataFile = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("BUBULLE_SERVER_DATA");
		if (string.IsNullOrEmpty(dataFile))
		{
			dataFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".bubulle", "server.txt");
		}
		string dir = Path.GetDirectoryName(Path.GetFullPath(dataFile));
		Directory.CreateDirectory(dir);
		Load();

		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.Out.WriteLine("listening on 127.0.0.1:" + port);
		Console.Out.Flush();
		while (true)
		{
			HttpListenerContext ctx = listener.GetContext();
			System.Threading.ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
		}
	}

	static void Load()
	{
		if (!File.Exists(dataFile))
		{
			return;
		}
		foreach (string line in File.ReadAllLines(dataFile))
		{
			string[] f = line.Split('\t');
			long best;
			if (f.Length == 3 && f[0].Length > 0 && long.TryParse(f[2], out best))
			{
				Players[f[0]] = new Player { Pass = f[1], Best = best };
			}
		}
	}

	// Call with Gate held.
	static void Save()
	{
		StringBuilder sb = new StringBuilder();
		foreach (KeyValuePair<string, Player> p in Players)
		{
			sb.Append(p.Key).Append('\t').Append(p.Value.Pass).Append('\t').Append(p.Value.Best).Append('\n');
		}
		string tmp = dataFile + ".tmp";
		File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
		File.Move(tmp, dataFile, true);
	}

	// Call with Gate held. Registers an unknown pseudo; false if the password is wrong.
	static bool SignIn(string pseudo, string pass)
	{
		Player p;
		if (Players.TryGetValue(pseudo, out p))
		{
			return p.Pass == pass;
		}
		Players[pseudo] = new Player { Pass = pass, Best = 0 };
		Save();
		return true;
	}

	static void Serve(HttpListenerContext ctx)
	{
		int status = 200;
		string body = "";
		try
		{
			var q = ctx.Request.QueryString;
			string path = ctx.Request.HttpMethod == "GET" ? ctx.Request.Url.AbsolutePath : "";
			string[] need = path == "/check" ? new[] { "pseudo", "pass" }
				: path == "/upload" ? new[] { "pseudo", "pass", "score" }
				: path == "/match/add" ? new[] { "name", "port" }
				: path == "/match/remove" ? new[] { "id" }
				: new string[0];
			long score = 0;
			if (need.Any(k => q[k] == null) || (path == "/upload" && !long.TryParse(q["score"], out score)))
			{
				status = 400;
			}
			else
			{
				lock (Gate)
				{
					switch (path)
					{
						case "/scores":
							body = string.Join("\n", Players.OrderByDescending(p => p.Value.Best).ThenBy(p => p.Key, StringComparer.Ordinal)
								.Select(p => p.Key + "\t" + p.Value.Best));
							break;
						case "/check":
							body = SignIn(q["pseudo"], q["pass"]) ? "1" : "-1";
							break;
						case "/upload":
							if (!SignIn(q["pseudo"], q["pass"]))
							{
								body = "-1";
								break;
							}
							if (score > Players[q["pseudo"]].Best)
							{
								Players[q["pseudo"]].Best = score;
								Save();
							}
							body = "1";
							break;
						case "/match/add":
							int id = nextMatchId++;
							Matches.Add(new[] { id.ToString(), q["name"], q["port"] });
							body = id.ToString();
							break;
						case "/match/list":
							body = string.Join("\n", Matches.Select(m => string.Join("\t", m)));
							break;
						case "/match/remove":
							Matches.RemoveAll(m => m[0] == q["id"]);
							body = "1";
							break;
						default:
							status = 404;
							break;
					}
				}
			}
		}
		catch (Exception)
		{
			status = 500;
			body = "";
		}
		try
		{
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = "text/plain; charset=utf-8";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}
		catch (Exception)
		{
			// Client gone, or the listener already answered (e.g. 411); nothing to do.
		}
	}
}
