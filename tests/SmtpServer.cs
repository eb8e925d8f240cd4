using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// Runs Debian's aiosmtpd (python3-aiosmtpd) on a loopback port for a test class, storing every
    /// message it receives in a Maildir; the test reads the messages back as text.
    /// </summary>
    public sealed class SmtpServer : IDisposable
    {
        readonly Process process;
        readonly string mailDir = Path.Combine(Path.GetTempPath(), "maildir-" + Guid.NewGuid().ToString("N"));

        public SmtpServer() : this(25) { }

        internal SmtpServer(int port)
        {
            Port = port;
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m aiosmtpd -n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox " + mailDir) { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("aiosmtpd did not start on port " + port);
        }

        public int Port { get; private set; }

        /// <summary>The raw text of the one received message whose headers contain the marker.</summary>
        public string Message(string marker)
        {
            string newDir = Path.Combine(mailDir, "new");
            return Directory.Exists(newDir) ? Directory.GetFiles(newDir).Select(File.ReadAllText).Single(m => m.Contains(marker)) : null;
        }

        public void Dispose()
        {
            try { process.Kill(); process.WaitForExit(); } catch (Exception) { }
        }
    }
}
