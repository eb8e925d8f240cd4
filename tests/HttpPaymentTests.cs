/*
 * Drives refund, status, payment and order-status calls of several payment and order components
 * against local HTTP servers, each started with port 0 and disposed when its test ends. Each test
 * points a component at the server's address, makes one or more calls, and checks both what the
 * component reports (codes, messages, returned text) and what the server recorded, such as
 * refunded sums or stored payments. Within a test the calls share one server, so later checks rely
 * on amounts left over from earlier calls. Failure cases change one credential, key or site code
 * and check that the server's recorded state stays as it was.
 */
using System;
using System.IO;
using StandIns;
using Xunit;

namespace Tests
{
    // Payment and order parts over plain HTTP (011, 014, 016, 017, 029) against their stand-ins.
    public class HttpPaymentTests
    {
        /// <summary>
        /// Sets up a refund of 2500 on pay id 3000001 with SHA256 signing under the given key; the
        /// other credentials match those the Ogone servers below are built with, so only the key
        /// differs between the success and wrong-key tests.
        /// </summary>
        static CynoRio.TaldeRix.TaldeRixCOM Ogone(OgoneStandIn server, string key)
        {
            var com = new CynoRio.TaldeRix.TaldeRixCOM();
            com.TestAccount = CynoRio.TaldeRix.TaldeRixCOM.Mode.Other;
            com.BaseURL = server.BaseUrl;
            com.PspId = "PSP1";
            com.UserId = "API1";
            com.Password = "secret";
            com.PreSharedKey = key;
            com.CryptoProv = "SHA256";
            com.PayId = "3000001";
            com.Amount = 2500;
            return com;
        }

        [Fact]
        public void Ogone_RefundSignedAndQueried()
        {
            using (var server = new OgoneStandIn("PSP1", "API1", "secret", "ShaKey!1"))
            {
                server.Start(0);
                server.AddTransaction("3000001", "ORD1", 10000);
                var com = Ogone(server, "ShaKey!1");
                // A fresh temp file starts empty, so the log check below sees only what this
                // component wrote.
                string log = Path.GetTempFileName();
                com.LogFileName = log;
                // The request string is read before any refund is sent and is already expected to
                // carry the signature field.
                Assert.Contains("SHASIGN", com.RequestString);

                // A successful refund reports code 8 and a notification reference of the pay id
                // with ~1 appended, and the server records 2500 of the 10000 as refunded.
                Assert.True(com.HandleRefund());
                Assert.Equal(8, com.LastErrorCode);
                Assert.Equal("Success", com.LastErrorMessage);
                Assert.Equal("3000001~1", com.NofiticationReference);
                Assert.Equal(2500, server.Find("3000001").Refunded);
                Assert.Contains("Response of refund", File.ReadAllText(log));

                // Reading RefundInfoString queries the server again and is expected to show status
                // 91 for the same pay id.
                string info = com.RefundInfoString;
                Assert.Contains("STATUS : 91", info);
                Assert.Contains("PAYID : 3000001", info);

                // the refund goes out in the currency set; the answer's values arrive as sent
                server.AddTransaction("3000002", "ORD+2&3 50%", 5000, "USD");
                // The amount of 2500 set in Ogone() still applies, now against a 5000 USD
                // transaction.
                com.PayId = "3000002";
                com.CurrencyString = "USD";
                Assert.True(com.HandleRefund(), com.LastErrorMessage);
                Assert.Equal(2500, server.Find("3000002").Refunded);
                Assert.Contains("orderID : ORD+2&3 50%", com.RefundInfoString);
            }
        }

        [Fact]
        public void Ogone_WrongKeyRefused()
        {
            using (var server = new OgoneStandIn("PSP1", "API1", "secret", "ShaKey!1"))
            {
                server.Start(0);
                server.AddTransaction("3000001", "ORD1", 10000);
                var com = Ogone(server, "WrongKey");
                // With a key that does not match the server's, the component returns false with
                // code 0, the server's error number as its message and the error text from
                // ApiErrorMessage, and the server refunds nothing.
                Assert.False(com.HandleRefund());
                Assert.Equal(0, com.LastErrorCode);
                Assert.Equal("50001111", com.LastErrorMessage);
                Assert.Equal("unknown order/1/s", com.ApiErrorMessage());
                Assert.Equal(0, server.Find("3000001").Refunded);
            }
        }

        /// <summary>
        /// Sets up a refund of the given amount on TX1000 and invoice INV1000 in EUR; tests vary
        /// only the key, the amount and, where set after the call, the transaction.
        /// </summary>
        static CynoRio.BuckarooNVP.LORROLIOBuckarooCOM Buckaroo(BuckarooStandIn server, string key, double amount)
        {
            var com = new CynoRio.BuckarooNVP.LORROLIOBuckarooCOM();
            com.TestAccount = true;
            com.BaseURL = server.BaseUrl;
            com.WebsiteKey = "WEBKEY";
            com.PreSharedKey = key;
            com.HashAlgorthm = "SHA256";
            com.TransactionId = "TX1000";
            com.InvoiceNumber = "INV1000";
            com.OrderNumber = "SO1000";
            com.CurrencyString = "EUR";
            com.Amount = amount;
            return com;
        }

        [Fact]
        public void Buckaroo_RefundAfterRefundInfo()
        {
            using (var server = new BuckarooStandIn("WEBKEY", "SecretKey"))
            {
                server.Start(0);
                server.AddTransaction("TX1000", "INV1000", 25.00m, "ideal");
                var com = Buckaroo(server, "SecretKey", 10.5);
                // Refunding 10.5 of 25.00 succeeds with code 190, and the notification reference
                // names a transaction the server can find.
                Assert.True(com.HandleRefund());
                Assert.Equal(190, com.LastErrorCode);
                Assert.Equal("Success", com.LastErrorMessage);
                Assert.Equal(10.5m, server.Find("TX1000").Refunded);
                Assert.NotNull(server.Find(com.NofiticationReference));

                // more than is left to refund is refused locally (code 70), nothing is sent
                com = Buckaroo(server, "SecretKey", 20);
                // After 10.5 of 25.00 has gone, 14.5 remains, so a request for 20 fails and the
                // server's refunded sum stays at 10.5.
                Assert.False(com.HandleRefund());
                Assert.Equal(70, com.LastErrorCode);
                Assert.Equal(10.5m, server.Find("TX1000").Refunded);

                // the keys are signed in ordinal order: brq_service_AfterpayDigiAccept_ArticleVatcategory before ..._action
                server.AddTransaction("TX2000", "INV2000", 30.00m, "AfterpayDigiAccept");
                com = Buckaroo(server, "SecretKey", 5);
                com.TransactionId = "TX2000";
                // Setting ArticleVatCategory puts that key into the request, so this refund
                // exercises the signing order described above.
                com.ArticleVatCategory = 1;
                Assert.True(com.HandleRefund(), com.LastErrorMessage);
                Assert.Equal(5m, server.Find("TX2000").Refunded);

                // SendAsync hands a failure to its caller through the task
                var comm = new CynoRio.BuckarooNVP.BuckarooNvpCommunicator { Request = new CynoRio.BuckarooNVP.BuckarooNvpRequest {
                    OperatingMode = CynoRio.BuckarooNVP.BuckarooNvpBasicData.Mode.Other, BaseUrl = "http://127.0.0.1:1/" } };
                // Nothing is expected to accept connections on loopback port 1; Wait rethrows the
                // task's failure wrapped in an AggregateException, which ThrowsAny accepts because
                // it also matches derived exception types.
                Assert.ThrowsAny<Exception>(() => comm.SendAsync().Wait());
            }
        }

        [Fact]
        public void Buckaroo_BadSignatureGivesNotRefundable()
        {
            using (var server = new BuckarooStandIn("WEBKEY", "SecretKey"))
            {
                server.Start(0);
                server.AddTransaction("TX1000", "INV1000", 25.00m, "ideal");
                var com = Buckaroo(server, "Wrong", 5);
                // A key the server does not share gives code 99 and leaves the refunded sum at
                // zero.
                Assert.False(com.HandleRefund());
                Assert.Equal(99, com.LastErrorCode);
                Assert.Equal(0m, server.Find("TX1000").Refunded);
            }
        }

        [Fact]
        public void Buckaroo_InvoiceInfoGivesTransaction()
        {
            using (var server = new BuckarooStandIn("WEBKEY", "SecretKey"))
            {
                server.Start(0);
                server.AddTransaction("TX1000", "INV1000", 25.00m, "ideal");
                // Declared through the IACA type but built as the LORROLIO class; GetInvoiceInfo
                // returns 0 and fills TransactionId for a known invoice, and 1 for an unknown one.
                CynoRio.BuckarooNVP.IACABuckarooInvInfoCOM com = new CynoRio.BuckarooNVP.LORROLIOBuckarooInvInfoCOM();
                com.TestAccount = true;
                com.BaseURL = server.BaseUrl;
                com.WebsiteKey = "WEBKEY";
                com.PreSharedKey = "SecretKey";
                com.InvoiceNumber = "INV1000";
                Assert.Equal(0, com.GetInvoiceInfo());
                Assert.Equal("TX1000", com.TransactionId);
                com.InvoiceNumber = "UNKNOWN";
                Assert.Equal(1, com.GetInvoiceInfo());
            }
        }

        /// <summary>
        /// Returns an initialized AlleRia holding the account id, site id, site code and API key
        /// that the servers below are built with, aimed at transaction T1.
        /// </summary>
        static CynoRio.AlleRia MultiSafepay(MultiSafepayStandIn server)
        {
            var msp = new CynoRio.AlleRia();
            msp.Initialize();
            msp.TestAccount = CynoRio.AlleRia.Mode.Other;
            msp.BaseURL = server.BaseUrl;
            msp.AccountId = "10001";
            msp.SiteId = "20002";
            msp.SiteCode = "123456";
            msp.ApiKey = "apikey1";
            msp.TransactionId = "T1";
            return msp;
        }

        [Fact]
        public void MultiSafepay_RefundAndStatus()
        {
            using (var server = new MultiSafepayStandIn("10001", "20002", "123456", "apikey1"))
            {
                server.Start(0);
                server.AddTransaction("T1", 5000, "EUR");
                var msp = MultiSafepay(server);
                // On the 5000 EUR transaction a refund of 2000 leaves 3000, so the status turns
                // partial_refunded and a further 4000 is refused with error 1016.
                Assert.Equal("completed", msp.GetStatus());
                msp.Amount = "2000";
                msp.Currency = "EUR";
                Assert.True(msp.SendRefundRequest());
                Assert.Equal("partial_refunded", msp.GetStatus());
                msp.Amount = "4000";
                Assert.False(msp.SendRefundRequest());
                Assert.Equal("1016", msp.ErrorCode);
                // the fifth request to the same host in one process still goes through
                msp.TransactionId = "NOPE";
                // An unknown transaction gives an empty status and error 1006.
                Assert.Equal("", msp.GetStatus());
                Assert.Equal("1006", msp.ErrorCode);
            }
        }

        [Fact]
        public void MultiSafepay_WrongSiteCodeFailsSignature()
        {
            using (var server = new MultiSafepayStandIn("10001", "20002", "123456", "apikey1"))
            {
                server.Start(0);
                server.AddTransaction("T1", 5000, "EUR");
                var msp = MultiSafepay(server);
                // Only the site code differs from the server's, and the refund is refused with
                // error 1032.
                msp.SiteCode = "999999";
                msp.Amount = "100";
                msp.Currency = "EUR";
                Assert.False(msp.SendRefundRequest());
                Assert.Equal("1032", msp.ErrorCode);
            }
        }

        [Fact]
        public void QuareNia_SignedPaymentRequest()
        {
            using (var server = new ExtraPaymentStandIn("paypass"))
            {
                server.Start(0);
                var q = new CynoRio.QuareNia();
                q.Initialize();
                // BaseURL takes the server's UrlFormat rather than its BaseUrl.
                q.BaseURL = server.UrlFormat;
                q.WebOrder = "Web order 7";
                q.InvoiceNo = "INV-7";
                q.Amount = "12.50";
                q.PaymentPassword = "paypass";
                // A successful request stores the amount under the invoice number; INV-9 and
                // INV-10 repeat the call with new invoices, the last passing ErrorDescription as
                // the failure message.
                Assert.True(q.SendPaymentRequest());
                Assert.Equal("12.50", server.Payments["INV-7"]);
                q.InvoiceNo = "INV-9";
                Assert.True(q.SendPaymentRequest());
                q.InvoiceNo = "INV-10";
                Assert.True(q.SendPaymentRequest(), q.ErrorDescription);

                q.InvoiceNo = "INV-8";
                q.PaymentPassword = "wrong";
                // With the wrong payment password the signature check fails and no payment is
                // stored for INV-8.
                Assert.False(q.SendPaymentRequest());
                Assert.Equal("Invalid signature", q.ErrorDescription);
                Assert.False(server.Payments.ContainsKey("INV-8"));
            }
        }

        [Fact]
        public void ZalroZa_OrderStatusWithCredentials()
        {
            // The server is built with the pair ACME,nav and the password navpass, which the calls
            // below pass as separate ACME and nav arguments.
            using (var server = new OrderStatusStandIn("ACME,nav", "navpass"))
            {
                server.Start(0);
                server.Orders["WEB1"] = "Shipped";
                var z = new ZalroZa.Maatwerk.ZalroZa();
                string url = server.BaseUrl + "orderstatus";
                Assert.Equal("WEB1: Shipped", z.OrderStatus(url, "ACME", "nav", "navpass", "c1", "WEB1"));
                // An unknown order comes back as the server's error code after the Foutcode
                // prefix, and the following WEB1 call still answers normally, so a failed lookup
                // leaves later calls working.
                Assert.Equal("Foutcode: ORDER_NOT_FOUND", z.OrderStatus(url, "ACME", "nav", "navpass", "c2", "WEB2"));
                Assert.Equal("WEB1: Shipped", z.OrderStatus(url, "ACME", "nav", "navpass", "c3", "WEB1"));
                // A wrong password yields returned text starting with An error occurred rather
                // than a thrown exception.
                Assert.StartsWith("An error occurred", z.OrderStatus(url, "ACME", "nav", "bad", "c4", "WEB1"));
            }
        }
    }
}
