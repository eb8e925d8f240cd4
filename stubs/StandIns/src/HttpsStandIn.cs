// Base of the HTTPS stand-ins: TLS on 127.0.0.1 with the stand-in certificate (made by
// stubs/StandIns/make-cert.sh and trusted by the machine), one HTTP/1.1 request per connection, handed
// to the service class. Not a real service itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace StandIns
{
    public abstract class HttpsStandIn : TcpStandIn
    {
        readonly X509Certificate2 certificate;

        /// <summary>The certificate make-cert.sh writes beside the programs in out/.</summary>
        public static string DefaultCertificate
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin.pfx"); }
        }

        protected HttpsStandIn(string pfxPath)
        {
            certificate = new X509Certificate2(pfxPath, "");
        }

        /// <summary>
        /// Addressed as localhost (it listens on 127.0.0.1): Mono checks a certificate's subject
        /// names against the host as a DNS name only, so an IP address in the URL never verifies.
        /// </summary>
        public string BaseUrl { get { return "https://localhost:" + Port + "/"; } }

        public HttpsStandIn Start(int port)
        {
            Listen(port);
            return this;
        }

        protected override void Serve(TcpClient client)
        {
            using (var ssl = new SslStream(client.GetStream()))
            {
                ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls12 | SslProtocols.Tls11 | SslProtocols.Tls, false);
                var head = new StringBuilder();
                while (!head.ToString().EndsWith("\r\n\r\n"))
                {
                    int b = ssl.ReadByte();
                    if (b < 0) return;
                    head.Append((char)b);
                }
                string[] lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (string line in lines)
                    if (line.Contains(":"))
                        headers[line.Substring(0, line.IndexOf(':')).Trim()] = line.Substring(line.IndexOf(':') + 1).Trim();
                string length, expect;
                if (headers.TryGetValue("Expect", out expect) && expect == "100-continue")
                {
                    byte[] goOn = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                    ssl.Write(goOn, 0, goOn.Length);
                }
                var body = new byte[headers.TryGetValue("Content-Length", out length) ? int.Parse(length) : 0];
                for (int read = 0; read < body.Length; )
                    read += ssl.Read(body, read, body.Length - read);
                int status;
                string contentType;
                string answer;
                lock (this)
                    answer = Handle(lines[0].Split(' ')[1], headers, Encoding.UTF8.GetString(body).TrimStart('\uFEFF'), out status, out contentType);
                byte[] data = Encoding.UTF8.GetBytes(answer);
                byte[] reply = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\nConnection: close\r\n\r\n",
                    status, status == 200 ? "OK" : "Error", contentType, data.Length));
                ssl.Write(reply, 0, reply.Length);
                ssl.Write(data, 0, data.Length);
                ssl.Flush();
            }
        }

        /// <summary>The answer to one request: its body, with status and content type.</summary>
        protected abstract string Handle(string path, IDictionary<string, string> headers, string body, out int status, out string contentType);
    }
}
