// Stand-in for the HttpServer library (not served by any registry here): own code written for
// MAESTROportal from the calls in src/HttpWebServer.cs, replacing HttpServer.HttpListener.
// One background thread accepts connections and answers them one at a time.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HttpServer
{
    public class HttpListener
    {
        private readonly IPAddress address;
        private readonly int port;
        private volatile TcpListener listener;

        private HttpListener(IPAddress address, int port)
        {
            this.address = address;
            this.port = port;
        }

        public event EventHandler<RequestEventArgs> RequestReceived;

        public static HttpListener Create(IPAddress address, int port)
        {
            return new HttpListener(address, port);
        }

        public void Start(int backlog)
        {
            TcpListener tcp = new TcpListener(address, port);
            tcp.Start(backlog);
            listener = tcp;

            Thread thread = new Thread(() => AcceptLoop(tcp));
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            TcpListener tcp = listener;
            listener = null;
            if (tcp != null)
                tcp.Stop();
        }

        private void AcceptLoop(TcpListener tcp)
        {
            while (listener == tcp)
            {
                TcpClient client;
                try
                {
                    client = tcp.AcceptTcpClient();
                }
                catch (Exception)
                {
                    continue;
                }

                Serve(client);
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();

                RequestEventArgs args = ReadRequest(client, stream);
                if (args == null)
                    return;

                string status = "200 OK";
                byte[] body;
                try
                {
                    EventHandler<RequestEventArgs> handler = RequestReceived;
                    if (handler != null)
                        handler(this, args);
                    body = args.Response.GetBodyBytes();
                }
                catch (Exception)
                {
                    status = "500 Internal Server Error";
                    body = new byte[0];
                }

                // Every response here says Connection: close and ends the connection after one
                // request, whatever Response.Connection.Type is set to, so a handler that picks
                // KeepAlive still gets a closed connection; the HttpServer library can keep a
                // connection open for further requests when KeepAlive is chosen.
                string head = "HTTP/1.1 " + status + "\r\n"
                    + "Content-Length: " + body.Length + "\r\n"
                    + "Connection: close\r\n"
                    + "\r\n";
                byte[] headBytes = Encoding.ASCII.GetBytes(head);
                stream.Write(headBytes, 0, headBytes.Length);
                stream.Write(body, 0, body.Length);
            }
            catch (Exception)
            {
                // A broken connection is dropped; the loop goes on with the next one.
            }
            finally
            {
                client.Close();
            }
        }

        // Reads the request line, the headers and Content-Length bytes of body.
        // Returns null when the request is broken or the connection ends too early.
        private static RequestEventArgs ReadRequest(TcpClient client, NetworkStream stream)
        {
            MemoryStream received = new MemoryStream();
            byte[] buffer = new byte[8192];
            int headerEnd = -1;
            while (headerEnd < 0)
            {
                int count = stream.Read(buffer, 0, buffer.Length);
                if (count <= 0)
                    return null;
                received.Write(buffer, 0, count);
                headerEnd = FindHeaderEnd(received.GetBuffer(), (int)received.Length);
            }

            byte[] data = received.ToArray();
            string[] lines = Encoding.UTF8.GetString(data, 0, headerEnd).Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] requestLine = lines[0].Split(' ');
            if (requestLine.Length != 3)
                return null;

            int contentLength = 0;
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon <= 0)
                    continue;
                string name = lines[i].Substring(0, colon).Trim();
                string value = lines[i].Substring(colon + 1).Trim();
                if (name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                    contentLength = int.Parse(value);
            }

            byte[] body = new byte[contentLength];
            int bodyStart = headerEnd + 4;
            int have = Math.Min(data.Length - bodyStart, contentLength);
            Array.Copy(data, bodyStart, body, 0, have);
            while (have < contentLength)
            {
                int count = stream.Read(body, have, contentLength - have);
                if (count <= 0)
                    return null;
                have += count;
            }

            Uri uri = new Uri(new Uri("http://" + client.Client.LocalEndPoint + "/"), requestLine[1]);

            HttpContext context = new HttpContext((IPEndPoint)client.Client.RemoteEndPoint, Encoding.UTF8.GetString(body));
            HttpRequest request = new HttpRequest(requestLine[0], uri);
            return new RequestEventArgs(context, request, new HttpResponse());
        }

        private static int FindHeaderEnd(byte[] data, int length)
        {
            for (int i = 0; i + 3 < length; i++)
            {
                if (data[i] == '\r' && data[i + 1] == '\n' && data[i + 2] == '\r' && data[i + 3] == '\n')
                    return i;
            }
            return -1;
        }
    }
}
