// Base of the HTTP stand-ins: an HttpListener on 127.0.0.1 that hands each request, one at a time,
// to the service class. Not a real service itself.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIns
{
    public abstract class HttpStandIn : IDisposable
    {
        HttpListener listener;

        public int Port { get; private set; }

        public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/"; } }

        /// <summary>Starts listening; port 0 takes a free port.</summary>
        public virtual HttpStandIn Start(int port)
        {
            Port = port == 0 ? FreePort() : port;
            listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
            return this;
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            try
            {
                string body;
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                lock (this)
                    Handle(ctx, body);
            }
            catch (Exception e)
            {
                try { Reply(ctx, 500, "text/plain", e.Message); } catch (Exception) { }
            }
        }

        protected abstract void Handle(HttpListenerContext ctx, string body);

        protected static void Reply(HttpListenerContext ctx, int status, string contentType, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }

        /// <summary>
        /// True when the request carries these Basic credentials; otherwise answers 401 with a Basic
        /// challenge (clients with NetworkCredential send them only after it) and gives false.
        /// </summary>
        protected static bool CheckBasic(HttpListenerContext ctx, string user, string password)
        {
            string header = ctx.Request.Headers["Authorization"];
            if (header != null && header.StartsWith("Basic "))
            {
                string given = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6)));
                if (given == user + ":" + password)
                    return true;
            }
            ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"stand-in\"");
            Reply(ctx, 401, "text/plain", "Unauthorized");
            return false;
        }

        /// <summary>Lower-case hex of the hash (MD5, SHA1, SHA256, SHA512) of the UTF-8 text.</summary>
        public static string Hash(string algorithm, string text)
        {
            using (var hash = System.Security.Cryptography.HashAlgorithm.Create(algorithm))
                return BitConverter.ToString(hash.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
        }

        /// <summary>The SHA algorithm whose hex digest has this length.</summary>
        public static string ShaByLength(string hex)
        {
            return hex == null ? "SHA1" : hex.Length == 128 ? "SHA512" : hex.Length == 64 ? "SHA256" : "SHA1";
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            if (listener != null)
                listener.Close();
        }
    }
}
