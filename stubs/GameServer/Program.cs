// Stand-in for the game's web server. It listens on 127.0.0.1 (port from the first argument, 8085 by
// default) and answers a request for .../NAME.php with the file NAME.json from the data folder (second
// argument, stubs/GameServer/data by default), read afresh on every request; "/" with 200, anything
// else with 404. It prints the form fields it received.
using System;
using System.IO;
using System.Net;
using System.Text;

public static class GameServer
{
	public static void Main(string[] args)
	{
		Serve(args.Length > 0 ? args[0] : "8085", args.Length > 1 ? args[1] : "stubs/GameServer/data");
	}

	/// Answers requests until the listener is stopped.
	public static void Serve(string port, string data, HttpListener listener = null)
	{
		listener = listener ?? new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("server: game server stand-in on http://127.0.0.1:" + port + "/ serving " + data);
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (HttpListenerException) { break; }
			catch (ObjectDisposedException) { break; }
			try { Answer(context, data); }
			catch (Exception e) { Console.WriteLine("server: " + e.Message); }
		}
	}

	static void Answer(HttpListenerContext context, string data)
	{
		HttpListenerRequest request = context.Request;
		string form = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
		string path = request.Url.AbsolutePath;
		Console.WriteLine("server: " + request.HttpMethod + " " + path + (form.Length > 0 ? " " + WebUtility.UrlDecode(form.Replace("+", "%20")) : ""));
		string file = path.EndsWith(".php") ? Path.Combine(data, Path.GetFileNameWithoutExtension(path) + ".json") : null;
		byte[] body = new byte[0];
		if (path == "/") context.Response.StatusCode = 200;
		else if (file != null && File.Exists(file)) body = File.ReadAllBytes(file);
		else context.Response.StatusCode = 404;
		context.Response.ContentType = "application/json";
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}
}
