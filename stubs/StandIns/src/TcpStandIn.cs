// Base of the stand-ins that speak their own protocol over TCP: a listener on 127.0.0.1 that serves
// each connection on its own thread. Not a real service itself.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandIns
{
    public abstract class TcpStandIn : IDisposable
    {
        TcpListener listener;

        public int Port { get; private set; }

        /// <summary>Starts listening; port 0 takes a free port.</summary>
        public void Listen(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    new Thread(() =>
                    {
                        using (client)
                            try { Serve(client); } catch (Exception) { }
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>Serves one connection; it is closed afterwards.</summary>
        protected abstract void Serve(TcpClient client);

        public void Dispose()
        {
            if (listener != null)
                listener.Stop();
        }
    }
}
