// Stand-in for the web: a tiny HTTP server on 127.0.0.1 that answers any GET with a short HTML
// page. The host points HttpClient.DefaultProxy at it, so no request leaves this machine.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Stubs
{
    public sealed class WebPage : IDisposable
    {
        private const string Page = "<html><body>online</body></html>";
        private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);

        public WebPage()
        {
            m_listener.Start();
            Task.Run(Serve);
        }

        /// <summary>The address to use as the HTTP proxy.</summary>
        public Uri address => new Uri("http://127.0.0.1:" + ((IPEndPoint)m_listener.LocalEndpoint).Port);

        private async Task Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = await m_listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Answer(client));
            }
        }

        private static void Answer(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine()) { }
                byte[] body = Encoding.UTF8.GetBytes(Page);
                byte[] head = Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Type: text/html\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
                stream.Write(head);
                stream.Write(body);
            }
        }

        public void Dispose() => m_listener.Stop();
    }
}
