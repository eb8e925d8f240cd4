using System;

namespace Example
{
    // Does NAV's part for one job of 004: encrypt a text with a shared secret and decrypt it back.
    // Usage: mono out/Example.exe "text" [secret]
    public static class Program
    {
        public static int Main(string[] args)
        {
            string text = args.Length > 0 ? args[0] : "Hello from NAV";
            string secret = args.Length > 1 ? args[1] : "shared-secret";
            var tix = new CynoRio.SelmeTix();
            string encrypted = tix.EncryptAES(text, secret);
            Console.WriteLine("encrypted: " + encrypted);
            Console.WriteLine("decrypted: " + tix.DecryptAES(encrypted, secret));
            return 0;
        }
    }
}
