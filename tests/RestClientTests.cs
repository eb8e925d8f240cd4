/*
 * Drives the GaldeNix order client and the QuaviLin payment and refund classes over HTTP against
 * local servers. The tests check successful calls and how failures surface. Each test starts its
 * server with Start(0) and points the client at a URL taken from that server. It then asserts on
 * return values, on LastErrorString and on the order or payment state the server recorded. The
 * QuaviLin objects share one CommonData instance, so an API key set through any MollieHelpers, and
 * the last error, carry over to every later Payment or Refund object.
 */
using System;
using System.IO;
using StandIns;
using Xunit;

namespace Tests
{
    // Klarna order management (008) and Mollie payments (010) through their client-library
    // replacements against the stand-ins.
    public class RestClientTests
    {
        /// <summary>
        /// Every client uses merchant K100, which the server was created with; the secret defaults
        /// to the server's own, so passing any other value yields an authentication failure.
        /// </summary>
        static CynoRio.GaldeNix.GaldeNix Klarna(KlarnaStandIn server, string orderId, string secret = "secret")
        {
            return new CynoRio.GaldeNix.GaldeNix { MerchantId = "K100", SharedSecret = secret, Url = server.BaseUrl, OrderId = orderId };
        }

        [Fact]
        public void GaldeNix_CaptureRefundFetchRelease()
        {
            using (var server = new KlarnaStandIn("K100", "secret"))
            {
                // Start is given port 0, so clients are always pointed at the server's BaseUrl
                // rather than a fixed address.
                server.Start(0);
                // The order starts with 10000 authorized, which the first Fetch reports as the
                // remaining amount.
                server.AddOrder("ord-1", 10000);
                var k = Klarna(server, "ord-1");
                string log = Path.GetTempFileName();
                k.LogFileName = log;
                // Verbose level is what lets the raw response field name reach the log, checked at
                // the end of the test.
                k.LogLevel = CynoRio.GaldeNix.KlarnaFileLogging.LogLevels.verbose;

                Assert.True(k.Fetch());
                Assert.Equal(10000, k.RemainingAuthorizedAmount);
                Assert.True(k.Capture(6000, "first shipment"));
                // Fetch is repeated before each read of RemainingAuthorizedAmount so the value
                // reflects the capture just made.
                Assert.True(k.Fetch());
                Assert.Equal(4000, k.RemainingAuthorizedAmount);
                // After 6000 of 10000 was captured only 4000 remains, so a 5000 capture is refused
                // and the server's error code appears in LastErrorString.
                Assert.False(k.Capture(5000, "too much"));
                Assert.Contains("CAPTURE_NOT_ALLOWED", k.LastErrorString);
                // Refunds are bounded by what was captured: 1500 of the 6000 succeeds and is
                // recorded on the server, while 5000 more would total 6500 and is rejected.
                Assert.True(k.Refund(1500, "returned item"));
                Assert.Equal(1500, server.Orders["ord-1"].Refunded);
                Assert.False(k.Refund(5000, "more than captured"));
                Assert.Contains("REFUND_NOT_ALLOWED", k.LastErrorString);
                // Releasing the remaining authorization takes it from 4000 to 0, visible after the
                // next Fetch.
                Assert.True(k.ReleaseRemainingAuthorization());
                Assert.True(k.Fetch());
                Assert.Equal(0, k.RemainingAuthorizedAmount);
                Assert.Contains("remaining_authorized_amount", File.ReadAllText(log));
                // the verbose level writes the normal messages too
                Assert.Contains("Fetched Data for order ord-1", File.ReadAllText(log));
            }
        }

        [Fact]
        public void GaldeNix_CancelAndErrors()
        {
            using (var server = new KlarnaStandIn("K100", "secret"))
            {
                server.Start(0);
                server.AddOrder("ord-2", 3000);
                // CancelFull needs no prior Fetch; the server marks the order CANCELLED.
                Assert.True(Klarna(server, "ord-2").CancelFull());
                Assert.Equal("CANCELLED", server.Orders["ord-2"].Status);
                var unknown = Klarna(server, "ord-x");
                // An unknown order id makes Fetch return false with the server's error code in
                // LastErrorString.
                Assert.False(unknown.Fetch());
                Assert.Contains("NO_SUCH_ORDER", unknown.LastErrorString);
                var wrongKey = Klarna(server, "ord-2", "wrong");
                // A wrong secret is rejected by the server, and the HTTP status 401 shows up in
                // the error text.
                Assert.False(wrongKey.CancelFull());
                Assert.Contains("401", wrongKey.LastErrorString);
            }
        }

        [Fact]
        public void QuaviLin_PaymentStatusRefund()
        {
            using (var server = new MollieStandIn("test_key1"))
            {
                server.Start(0);
                // The server's URL is placed in the environment before the first QuaviLin call.
                Environment.SetEnvironmentVariable("MOLLIE_API_URL", server.ApiUrl);
                // The same instance collects the errors of every Payment and Refund below.
                var data = CynoRio.QuaviLin.CommonData.Instance;
                new CynoRio.QuaviLin.MollieHelpers().SetApiKey("test_key1");

                var payment = new CynoRio.QuaviLin.Payment
                {
                    PaymentAmount = "25.50", PaymentCurrency = "EUR", Description = "Order SO-7", RedirectUrl = "https://shop.example/return",
                    Method = "ideal", MetaData = "{\"order\":\"SO-7\"}"
                };
                // NewPayment returns the server's payment id; the metadata string is sent as JSON
                // and stored by the server as an object.
                string id = payment.NewPayment();
                Assert.StartsWith("tr_", id);
                Assert.Equal(server.BaseUrl + "checkout/" + id, payment.PaymentHref);
                Assert.Equal("SO-7", (string)server.Payments[id]["metadata"]["order"]);
                // A newly created payment reports status open.
                Assert.Equal("open", payment.GetPaymentStatus(id));

                var refund = new CynoRio.QuaviLin.Refund { PaymentId = id, PaymentAmount = "10.00", PaymentCurrency = "EUR", Description = "Return" };
                // Refunding a payment that is still open fails: RefundAmount returns an empty
                // string and the server's message lands in the shared LastErrorString.
                Assert.Equal("", refund.RefundAmount());
                Assert.Contains("higher than the amount", data.LastErrorString);

                // A plain GET on the checkout URL is what moves the payment to paid on this
                // server, after which the same refund succeeds.
                new System.Net.WebClient().DownloadString(payment.PaymentHref);
                Assert.Equal("paid", payment.GetPaymentStatus(id));
                string refundId = refund.RefundAmount();
                Assert.StartsWith("re_", refundId);
                Assert.Equal("refunded", refund.GetRefundStatus(id, refundId));

                // Setting a wrong key affects objects created afterwards: both status calls return
                // empty strings and the server's authentication message.
                new CynoRio.QuaviLin.MollieHelpers().SetApiKey("wrong");
                Assert.Equal("", new CynoRio.QuaviLin.Payment().GetPaymentStatus(id));
                Assert.Equal("", new CynoRio.QuaviLin.Refund().GetRefundStatus(id, refundId));
                Assert.Equal("Missing authentication, or failed to authenticate", data.LastErrorString);

                // a network failure gives an empty result and its error text, not an exception
                server.Dispose();
                // The error text is cleared first so the check proves this call set it, not the
                // earlier authentication error.
                data.LastErrorString = "";
                Assert.Equal("", new CynoRio.QuaviLin.Payment().GetPaymentStatus(id));
                Assert.NotEqual("", data.LastErrorString);
                data.LastErrorString = "";
                Assert.Equal("", new CynoRio.QuaviLin.Refund().GetRefundStatus(id, refundId));
                Assert.NotEqual("", data.LastErrorString);
            }
        }
    }
}
