// Stand-in for the consent-region server, on 127.0.0.1: a GET answers "1" if its region is in the EEA or unknown.
using System.Net;
using System.Net.Sockets;
using System.Text;

public class ConsentRegionServer
{
	static string[] s_EEA = "AT BE BG CY CZ DE DK EE ES FI FR GR HR HU IE IS IT LI LT LU LV MT NL NO PL PT RO SE SI SK".Split(' ');

	public string Region;
	TcpListener m_Listener = new(IPAddress.Loopback, 0);

	public ConsentRegionServer(string region)
	{
		Region = region;
		m_Listener.Start();
		Serve();
	}

	// What the game's http_proxy points at.
	public string Url => "http://" + m_Listener.LocalEndpoint;

	public void Stop() => m_Listener.Stop();

	async void Serve()
	{
		try
		{
			while (true)
			{
				using var client = await m_Listener.AcceptTcpClientAsync();
				var stream = client.GetStream();
				var reader = new StreamReader(stream);
				while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
				string answer = Region == null || s_EEA.Contains(Region) ? "1" : "0";
				await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 1\r\nConnection: close\r\n\r\n" + answer));
			}
		}
		catch (ObjectDisposedException) { }
		catch (SocketException) { }
	}
}
