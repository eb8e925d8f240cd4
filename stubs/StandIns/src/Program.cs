// Starts every stand-in on its fixed loopback port and runs until killed: mono out/StandIns.exe
using System;
using System.Threading;

namespace StandIns
{
    public static class Program
    {
        static void Show(string name, HttpStandIn server, string note)
        {
            Console.WriteLine("{0,-22} {1,-30} {2}", name, server.BaseUrl, note);
        }

        public static int Main(string[] args)
        {
            var ogone = new OgoneStandIn("PSP1", "API1", "secret", "ShaKey!1");
            ogone.AddTransaction("3000001", "ORD1", 10000);
            Show("Ogone (014)", ogone.Start(3014), "PSPID PSP1, user API1/secret, SHA key ShaKey!1, PAYID 3000001 (100.00)");

            var buckaroo = new BuckarooStandIn("WEBKEY", "SecretKey");
            buckaroo.AddTransaction("TX1000", "INV1000", 25.00m, "ideal");
            Show("Buckaroo (017)", buckaroo.Start(3017), "website WEBKEY, secret SecretKey, transaction TX1000 / invoice INV1000 (25.00)");

            var msp = new MultiSafepayStandIn("10001", "20002", "123456", "apikey1");
            msp.AddTransaction("T1", 5000, "EUR");
            Show("MultiSafepay (011)", msp.Start(3011), "account 10001, site 20002/123456, api key apikey1, transaction T1 (5000 cents)");

            var extra = new ExtraPaymentStandIn("paypass");
            Show("ExtraPayment (016)", extra.Start(3016), "password paypass; BaseURL " + extra.UrlFormat);

            var orders = new OrderStatusStandIn("ACME,nav", "navpass");
            orders.Orders["WEB1"] = "Shipped";
            Show("OrderStatus (029)", orders.Start(3029), "user ACME,nav / navpass, order WEB1");

            var blue10 = new Blue10StandIn(@"ACME\nav", "b10pass");
            Show("Blue10 (001)", blue10.Start(3001), "user nav / b10pass, domain ACME; setURL " + blue10.BaseUrl + "Blue10.asmx");

            var glsBox = new GlsUniBoxStandIn().Start(3032);
            Console.WriteLine("{0,-22} {1,-30} {2}", "GLS UniBox (032)", "tcp 127.0.0.1:" + glsBox.Port, "HostURL 127.0.0.1, Port " + glsBox.Port);

            var afterpay1 = new AfterpayV1StandIn(1001, "pw");
            afterpay1.AddOrder("SO1", 10000);
            Show("Afterpay v1 (005)", afterpay1.Start(3005), "merchant 1001 / pw, order SO1 (100.00); BaseUrl " + afterpay1.BaseUrl);

            var afterpay2 = new AfterpayV2StandIn(2002, "pw2");
            afterpay2.AddOrder("SO1", 10000);
            Show("Afterpay v2 (006)", afterpay2.Start(3006), "merchant 2002 / pw2, order SO1 (100.00); BaseUrl for NL and BE");

            var ics = new IcsLabelStandIn("ics", "icspw");
            Show("ICS labels (007)", ics.Start(3007), "user ics / icspw; BaseURL " + ics.BaseUrl + "ICS_VRZ_Request.asmx");

            var adyen = new AdyenStandIn("ws@Company.Acme", "adyenpw", "AcmeNL");
            adyen.AddPayment("8512345678901234", 5000);
            Show("Adyen (022)", adyen.Start(3022), "user ws@Company.Acme / adyenpw, merchant AcmeNL, payment 8512345678901234 (50.00)");

            var klarna = new KlarnaStandIn("K100", "secret");
            klarna.AddOrder("ord-1", 10000);
            Show("Klarna (008)", klarna.Start(3008), "merchant K100 / secret, order ord-1 (100.00); Url " + klarna.BaseUrl);

            var mollie = new MollieStandIn("test_key1");
            Show("Mollie (010)", mollie.Start(3010), "API key test_key1; MOLLIE_API_URL=" + mollie.ApiUrl);

            var paazl = new PaazlStandIn(77, "pzpw");
            Show("Paazl (019)", paazl.Start(3019), "webshop 77 / pzpw; url " + paazl.BaseUrl + "services/order");

            var ups = new UpsStandIn("nav", "upspw", "LIC1");
            Show("UPS (020/030)", ups.Start(3020), "access license LIC1, user nav / upspw; BaseURL " + ups.BaseUrl.TrimEnd('/'));

            if (System.IO.File.Exists(HttpsStandIn.DefaultCertificate))
            {
                var cif = new CifStandIn("cif-key", HttpsStandIn.DefaultCertificate);
                cif.Start(3003);
                Console.WriteLine("{0,-22} {1,-30} {2}", "PostNL CIF (002/003)", cif.BaseUrl, "apikey cif-key; endpoints " + cif.BaseUrl + "BarcodeWebService/1_1 and LabellingWebService/2_1");
            }
            else
                Console.WriteLine("PostNL CIF (002/003): no certificate; run stubs/StandIns/make-cert.sh out first");

            var sqlServer = new SqlServerStandIn().Start(1433);
            Console.WriteLine("{0,-22} {1,-30} {2}", "SQL Server (023/027)", "tcp " + sqlServer.DataSource, "PostgreSQL on 127.0.0.1:5432 behind it; login nav / navpw, database navdb");

            Console.WriteLine("Stand-ins running; stop with Ctrl+C.");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
