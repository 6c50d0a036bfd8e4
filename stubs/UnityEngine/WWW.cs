// Part of the plain stand-in for the Unity engine: web requests with WWW and WWWForm.
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	/// <summary>
	/// Starts its request when made, with an HttpClient (which honours http_proxy and https_proxy)
	/// that also trusts the certificates in WWW_EXTRA_CA_CERTS.
	/// </summary>
	public class WWW
	{
		static HttpClient client;
		readonly Task request;
		byte[] bytes;
		readonly string url;
		public string error { get; private set; }
		public string text => bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes);
		public string data => text;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			client ??= new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = Trusted });
			request = Send(form);
		}

		async Task Send(WWWForm form)
		{
			try
			{
				using HttpResponseMessage response = form == null
					? await client.GetAsync(url)
					: await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				bytes = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (System.Exception e)
			{
				error = e.Message;
			}
		}

		static bool Trusted(HttpRequestMessage message, X509Certificate2 certificate, X509Chain chain, SslPolicyErrors errors)
		{
			string file = System.Environment.GetEnvironmentVariable("WWW_EXTRA_CA_CERTS");
			// Unlike Unity's WWW, chain errors pass if the chain builds against the PEM roots in
			// WWW_EXTRA_CA_CERTS; other errors fail.
			if (errors != SslPolicyErrors.RemoteCertificateChainErrors || string.IsNullOrEmpty(file)) return errors == SslPolicyErrors.None;
			chain.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
			chain.ChainPolicy.CustomTrustStore.ImportFromPemFile(file);
			return chain.Build(certificate);
		}

		public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }

		internal bool Wait(float seconds) => request.Wait(System.TimeSpan.FromSeconds(seconds));
	}
}
