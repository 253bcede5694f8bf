// Test helper: the game server stand-in in this process, serving the files that a test writes.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public sealed class Server : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	public readonly string Data = Directory.CreateTempSubdirectory("gameserver").FullName;
	public readonly string Url;

	public Server()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Url = "http://127.0.0.1:" + port;
		new Thread(() => GameServer.Serve(port.ToString(), Data, listener)) { IsBackground = true }.Start();
		while (!listener.IsListening) Thread.Sleep(10);
	}

	public void Serve(string name, string json) { File.WriteAllText(Path.Combine(Data, name + ".json"), json); }

	/// getendtime_result with the draw in the given time, n1..n23 = 1001.., p1..p23 = 2001...
	public void Results(string endtime, string lstupdate = "20261213140000")
	{
		var json = new System.Text.StringBuilder("{\"game1endtime\":\"" + endtime + "\",\"lstupdate\":\"" + lstupdate + "\"");
		for (int i = 1; i <= 23; i++) json.Append(",\"n" + i + "\":\"" + (1000 + i) + "\",\"p" + i + "\":\"" + (2000 + i) + "\"");
		Serve("getendtime_result", json + "}");
	}

	public void Dispose() { listener.Stop(); Directory.Delete(Data, true); }
}
