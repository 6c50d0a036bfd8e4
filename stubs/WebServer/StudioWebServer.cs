// Plain stand-in for the studio's web server: the house advert (JSON and image) and the device stats.
// It listens on the loopback address only, on a free port, and answers requests for any host name,
// so the game's own URLs reach it through the http_proxy and https_proxy settings. HTTPS runs
// through a CONNECT tunnel with a self-signed certificate for stats.example, which the engine
// stand-in trusts through WWW_EXTRA_CA_CERTS.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

public static class StudioWebServer
{
	static string address;
	static X509Certificate2 certificate;
	static string certificateFile;

	/// <summary>
	/// Starts the server once, writing its certificate to the temp folder, and returns its address,
	/// http://127.0.0.1:port.
	/// </summary>
	public static string Start()
	{
		if (address != null) return address;
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		using (RSA key = RSA.Create(2048))
		{
			CertificateRequest request = new CertificateRequest("CN=stats.example", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
			names.AddDnsName("stats.example");
			request.CertificateExtensions.Add(names.Build());
			certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(30));
		}
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		certificateFile = Path.Combine(Path.GetTempPath(), "studio-web-server-" + port + ".pem");
		File.WriteAllText(certificateFile, certificate.ExportCertificatePem());
		address = "http://127.0.0.1:" + port;
		Task.Run(async () =>
		{
			while (true)
			{
				TcpClient client = await listener.AcceptTcpClientAsync();
				_ = Task.Run(() => { using (client) Serve(client.GetStream()); });
			}
		});
		return address;
	}

	/// <summary>
	/// Starts the server and points http_proxy and https_proxy at it, and WWW_EXTRA_CA_CERTS at its
	/// certificate, unless they are already set.
	/// </summary>
	public static void UseAsProxy()
	{
		Start();
		foreach ((string name, string value) in new[] { ("http_proxy", address), ("https_proxy", address), ("WWW_EXTRA_CA_CERTS", certificateFile) })
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(name)))
				Environment.SetEnvironmentVariable(name, value);
	}

	static void Serve(Stream stream)
	{
		using (stream)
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

			if (request[0] == "CONNECT")
			{
				stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
				SslStream tls = new SslStream(stream);
				tls.AuthenticateAsServer(certificate);
				Serve(tls);
			}
			else if (request[0] == "GET" && path == "/ads/interstitial.php")
				Answer(stream, 200, "application/json", File.ReadAllBytes(Path.Combine(folder, "advert.json")));
			else if (request[0] == "GET" && path == "/ads/advert.png")
				Answer(stream, 200, "image/png", File.ReadAllBytes(Path.Combine(folder, "advert.png")));
			else if (request[0] == "POST" && path == "/inzynierka/insert.php")
			{
				foreach (string field in new string(body).Split('&').Where(f => f.Length > 0))
					Console.WriteLine("stats server" + (stream is SslStream ? " over TLS: " : ": ") + string.Join("=", field.Split('=').Select(WebUtility.UrlDecode)));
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
