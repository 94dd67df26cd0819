using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

/// <summary>The stand-in game server, started on a free port of this machine with its own data file;
/// BUBULLE_SERVER points the next scenes at it.</summary>
public class Server : IDisposable
{
	readonly Process process;
	public readonly string Address;

	public Server(params string[] players)
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string data = Path.Combine(Path.GetTempPath(), "bubulle-server-" + Guid.NewGuid() + ".txt");
		File.WriteAllLines(data, players);
		string dll = Path.Combine(AppContext.BaseDirectory.Replace(Path.Combine("tests", "bin"), Path.Combine("stubs", "GameServer", "bin")), "GameServer.dll");
		process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + port + " \"" + data + "\"") { RedirectStandardOutput = true });
		process.StandardOutput.ReadLine();
		Address = "http://127.0.0.1:" + port + "/";
		Environment.SetEnvironmentVariable("BUBULLE_SERVER", Address);
	}

	public void Dispose()
	{
		process.Kill();
		process.WaitForExit();
		Environment.SetEnvironmentVariable("BUBULLE_SERVER", "http://127.0.0.1:1/");
	}
}
