// Plain stand-in for the studio's web server: the house advert (JSON and image) and the device stats.
// It listens on the loopback address only, on a free port, and answers requests for any host name,
// so the game's own URLs reach it through the http_proxy setting.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class StudioWebServer
{
	static string address;

	/// <summary>Starts the server once and returns its address, http://127.0.0.1:port.</summary>
	public static string Start()
	{
		if (address != null) return address;
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
		Task.Run(async () =>
		{
			while (true)
			{
				TcpClient client = await listener.AcceptTcpClientAsync();
				_ = Task.Run(() => Serve(client));
			}
		});
		return address;
	}

	/// <summary>Starts the server and points http_proxy at it, unless http_proxy is already set.</summary>
	public static void UseAsProxy()
	{
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("http_proxy")))
			Environment.SetEnvironmentVariable("http_proxy", Start());
	}

	static void Serve(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
			int length = 0;
			for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine())
				if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
			char[] body = new char[length];
			for (int read = 0; read < length;) read += reader.Read(body, read, length - read);
			string path = request.Length > 1 ? new Uri(new Uri("http://any"), request[1]).AbsolutePath : string.Empty;
			string folder = AppContext.BaseDirectory;

			if (request[0] == "GET" && path == "/ads/interstitial.php")
				Answer(stream, 200, "application/json", File.ReadAllBytes(Path.Combine(folder, "advert.json")));
			else if (request[0] == "GET" && path == "/ads/advert.png")
				Answer(stream, 200, "image/png", File.ReadAllBytes(Path.Combine(folder, "advert.png")));
			else if (request[0] == "POST" && path == "/inzynierka/insert.php")
			{
				foreach (string field in new string(body).Split('&').Where(f => f.Length > 0))
					Console.WriteLine("stats server: " + string.Join("=", field.Split('=').Select(WebUtility.UrlDecode)));
				Answer(stream, 200, "text/plain", Encoding.UTF8.GetBytes("OK"));
			}
			else Answer(stream, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
		}
	}

	static void Answer(Stream stream, int status, string type, byte[] body)
	{
		string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: " + type
			+ "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
		stream.Write(Encoding.ASCII.GetBytes(head));
		stream.Write(body);
	}
}
