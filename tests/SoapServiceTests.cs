/*
 * Exercises SOAP clients against local servers. VelreVel, QuariNex and QuariNexBE handle invoice,
 * capture, refund, cancel and void calls on orders the server holds. TordaLia sends label requests
 * and reprints, and ObdaLio makes refund and cancel-or-refund calls on recorded payments. Each
 * client is pointed at a URL under the server's BaseUrl. Order lines are passed by sizing an array
 * with SetOrderRegelDimension and filling it with SetOrderRegelCell. Outcomes come back as a bool
 * plus GetLastResult codes (0 accepted, 1 authentication, 2 a rejected field, 131 a call that
 * threw), failure field names and descriptions, or LastErrorMessage. The tests cross-check them
 * against the server's recorded state.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using StandIns;
using Xunit;

namespace Tests
{
    // SOAP payment and label parts (005, 006, 007, 022) against their stand-ins.
    public class SoapServiceTests
    {
        [Fact]
        public void VelreVel_InvoiceRefundAndCancel()
        {
            // The server accepts only merchant 1001 with password pw.
            using (var server = new AfterpayV1StandIn(1001, "pw"))
            {
                server.Start(0);
                server.AddOrder("SO1", 10000);
                server.AddOrder("SO2", 5000);
                var v = new CynoRio.VelreVel();
                v.BaseUrl = server.BaseUrl;
                v.Initialize();
                // Result 0 means the server accepted the invoice, and SO1 now carries INV1.
                Assert.True(v.CreateInvoice(1001, 1, "pw", "SO1", "INV1"));
                Assert.Equal(0, v.GetLastResult());
                Assert.Equal("INV1", server.Orders["SO1"].Invoice);

                // A single line with Bedrag_incl_btw 2500 makes up the refund, and exactly that
                // amount is recorded as refunded.
                v.SetOrderRegelDimension(1);
                v.SetOrderRegelCell(0, new CynoRio.OrderRegelAfterpay { Artikel_id = "A1", Aantal = 1, Omschrijving = "Shirt", Bedrag_incl_btw = 2500, Stukprijs_incl_btw = 2500 });
                Assert.True(v.refundInvoice(1001, 1, "pw", "SO1", "INV1"));
                Assert.Equal(0, v.GetLastResult());
                Assert.Equal(2500, server.Orders["SO1"].Refunded);
                // the unset excl. unit price and VAT category go out empty, not as 0
                var line = server.Orders["SO1"].RefundedLines.Single();
                // Each check reads the xsi:nil attribute the server saw on an unset element.
                Assert.Equal("true", (string)line.Element("stukprijs_excl_btw").Attribute(SoapStandIn.Xsi + "nil"));
                Assert.Equal("true", (string)line.Element("btw_categorie").Attribute(SoapStandIn.Xsi + "nil"));

                // SO1, unlike SO2, has been invoiced; cancelling it is answered with result 2
                // naming ordernumber, yet the call returns true because the server did answer.
                Assert.True(v.CancelOrder(1001, 1, "pw", "SO1", 0));
                Assert.Equal(2, v.GetLastResult());
                Assert.Equal("ordernumber", v.GetLastFailuresFieldName());
                Assert.True(v.CancelOrder(1001, 1, "pw", "SO2", 0));
                Assert.Equal(0, v.GetLastResult());
                Assert.True(server.Orders["SO2"].Cancelled);

                // With a wrong password CreateInvoice still returns true, as a reply arrived;
                // result 1 and the server's description report the rejection.
                Assert.True(v.CreateInvoice(1001, 1, "wrong", "SO1", "INV1"));
                Assert.Equal(1, v.GetLastResult());
                Assert.Equal("Invalid merchant or password", v.GetLastFailuresDescr());

                // a call that throws after an answered one reports its own failure (131)
                var w = new CynoRio.VelreVel { BaseUrl = server.BaseUrl };
                // w keeps an answered failure (result 1) and one order line from before the server
                // goes down.
                w.Initialize();
                Assert.True(w.CreateInvoice(1001, 1, "wrong", "SO1", "INV1"));
                w.SetOrderRegelDimension(1);
                w.SetOrderRegelCell(0, new CynoRio.OrderRegelAfterpay { Bedrag_incl_btw = 100 });
                // Once the server is disposed, later calls cannot reach it and fail inside the
                // clients.
                server.Dispose();
                // v's previous outcome was result 1 from the wrong password; the failing call
                // replaces it with 131 and a different description instead of leaving the old one.
                Assert.False(v.CancelOrder(1001, 1, "pw", "SO1", 0));
                Assert.Equal(131, v.GetLastResult());
                Assert.NotEqual("Invalid merchant or password", v.GetLastFailuresDescr());
                // w fails the same way even though it holds an order line and an earlier answered
                // result.
                Assert.False(w.refundInvoice(1001, 1, "pw", "SO1", "INV1"));
                Assert.Equal(131, w.GetLastResult());
            }
        }

        /// <summary>
        /// The line amount the server records is quantity times price, for example 2 × 1500 = 3000.
        /// </summary>
        static CynoRio.OrderRegelAfterpayV2 Line(int quantity, int price)
        {
            return new CynoRio.OrderRegelAfterpayV2 { ArticleID = "A1", ArticleDescription = "Shirt", Quantity = quantity, UnitPrice = price };
        }

        [Fact]
        public void QuariNex_CaptureRefundAndOutcome()
        {
            using (var server = new AfterpayV2StandIn(2002, "pw2"))
            {
                server.Start(0);
                server.AddOrder("SO1", 10000);
                server.AddOrder("SO2", 3000);
                server.AddOrder("SO3", 3000);
                var q = new CynoRio.QuariNex();
                q.BaseUrl = server.BaseUrl;
                q.Initialize();
                // The credentials for every later call come from this object; replacing it later
                // changes what is sent, as the Belgian test shows.
                q.CreateAuthorizationObject("token", 2002, "pw2", 7, "hash");

                q.SetOrderRegelDimension(1);
                q.SetOrderRegelCell(0, Line(2, 1500));
                // Each partial capture of the 2 × 1500 line takes 3000, so INV1 and INV3 together
                // capture 6000.
                Assert.True(q.CapturePartial("SO1", "INV1"));
                Assert.Equal("", q.GetLastFailuresFieldName());
                Assert.True(q.CapturePartial("SO1", "INV3"));
                Assert.Equal(6000, server.Orders["SO1"].Captured);
                // RefundFullInvoice returns INV1's 3000; refunding INV3's lines brings the total
                // to 6000.
                Assert.True(q.RefundFullInvoice("SO1", "INV1"));
                Assert.Equal(3000, server.Orders["SO1"].Refunded);
                Assert.True(q.RefundInvoice("SO1", "INV3"));
                Assert.Equal(6000, server.Orders["SO1"].Refunded);
                // a failed call after a successful one reports its own outcome
                Assert.False(q.RefundInvoice("SO1", "INV3"));
                Assert.Equal(2, q.GetLastResult());
                Assert.Equal("invoicelines", q.GetLastFailuresFieldName());

                // CaptureFull takes what is left: 6000 + 4000 = 10000 captured.
                Assert.True(q.CaptureFull("SO1", "INV2"));
                Assert.Equal(10000, server.Orders["SO1"].Captured);
                // Refunding INV2 in full adds its 4000, giving 10000 refunded.
                Assert.True(q.RefundFullInvoice("SO1", "INV2"));
                Assert.Equal(10000, server.Orders["SO1"].Refunded);
                Assert.True(q.CancelOrder("SO2", 0));
                Assert.True(server.Orders["SO2"].Cancelled);
                Assert.True(q.DoVoid("SO3"));
                Assert.True(server.Orders["SO3"].Voided);
                Assert.True(q.RequestNewInvoiceNumber("SO1"));
                // An unknown order here gives 131, not a field rejection.
                Assert.False(q.RequestNewInvoiceNumber("NOPE"));
                Assert.Equal(131, q.GetLastResult());
            }
        }

        [Fact]
        public void QuariNexBE_CaptureRefundAndWrongPassword()
        {
            using (var server = new AfterpayV2StandIn(3003, "pw3"))
            {
                server.Start(0);
                server.AddOrder("BE1", 4000);
                server.AddOrder("BE2", 4000);
                var q = new CynoRio.QuariNexBE();
                q.BaseUrl = server.BaseUrl;
                q.Initialize();
                // These credentials match the server's merchant 3003 and password pw3.
                q.CreateAuthorizationObject("token", 3003, "pw3", 1, "hash");
                q.SetOrderRegelDimension(1);
                q.SetOrderRegelCell(0, Line(1, 1000));
                // The 1 × 1000 line captures and refunds 1000 on BE1.
                Assert.True(q.CapturePartial("BE1", "BINV1"));
                Assert.True(q.RefundInvoice("BE1", "BINV1"));
                Assert.Equal(1000, server.Orders["BE1"].Refunded);
                // Capturing 4 × 1000 more would total 5000 on a 4000 order, so the call returns
                // false with result 2.
                q.SetOrderRegelCell(0, Line(4, 1000));
                Assert.False(q.CapturePartial("BE1", "BINV2"));
                Assert.Equal(2, q.GetLastResult());
                Assert.True(q.CaptureFull("BE2", "BINV6"));
                // A successful call leaves the failure description empty.
                Assert.Equal("", q.GetLastFailuresDescr());
                Assert.True(q.RefundFullInvoice("BE2", "BINV6"));
                Assert.True(q.RequestNewInvoiceNumber("BE2"));

                // Replacing the authorization object with a wrong password makes later calls fail
                // with result 1 and field password; unlike VelreVel, the call itself returns
                // false.
                q.CreateAuthorizationObject("token", 3003, "wrong", 1, "hash");
                Assert.False(q.CancelOrder("BE2", 0));
                Assert.Equal(1, q.GetLastResult());
                Assert.Equal("password", q.GetLastFailuresFieldName());
                Assert.False(q.DoVoid("BE2"));
            }
        }

        static CynoRio.TordaLia Ics(IcsLabelStandIn server, string password)
        {
            // The client posts to the ICS_VRZ_Request.asmx path under the server's URL.
            return new CynoRio.TordaLia { BaseURL = server.BaseUrl + "ICS_VRZ_Request.asmx", UserName = "ics", Password = password };
        }

        /// <summary>
        /// The tests vary only the order number of this request.
        /// </summary>
        const string LabelRequest = "<Request><ShippingAgentAccount>PNL1</ShippingAgentAccount><CustomerOrderNumber>SO23210001</CustomerOrderNumber></Request>";

        [Fact]
        public void TordaLia_LabelRequestsAndReprints()
        {
            using (var server = new IcsLabelStandIn("ics", "icspw"))
            {
                server.Start(0);
                var t = Ics(server, "icspw");
                // The second argument is a local path; only its file name appears in the result's
                // FileName element.
                string result = t.SendXMLString(LabelRequest, @"C:\in\order1.xml");
                Assert.Contains("<CustomerOrderNumber>SO23210001</CustomerOrderNumber>", result);
                Assert.Contains("<FileName>order1.xml</FileName>", result);
                // The RequestId in the reply is what ReprintRequest takes later.
                string requestId = System.Xml.Linq.XElement.Parse(result).Element("RequestId").Value;

                // The client writes its result to the second file as well as returning it.
                string file = Path.GetTempFileName(), resultFile = file + ".result";
                File.WriteAllText(file, LabelRequest.Replace("SO23210001", "SO2"));
                Assert.Contains("<CustomerOrderNumber>SO2</CustomerOrderNumber>", t.SendXMLFile(file, resultFile));
                Assert.Contains("SO2", File.ReadAllText(resultFile));

                // Input and output are both base64 of UTF-8 XML.
                string encoded = t.SendBase64String(Convert.ToBase64String(Encoding.UTF8.GetBytes(LabelRequest.Replace("SO23210001", "SO3"))), "order3.xml");
                Assert.Contains("SO3", Encoding.UTF8.GetString(Convert.FromBase64String(encoded)));

                // A reprint by known id succeeds; an unknown id returns false with the server's
                // message.
                Assert.True(t.ReprintRequest(requestId));
                Assert.False(t.ReprintRequest("ICS99"));
                Assert.Equal("Request ICS99 unknown", t.LastErrorMessage);
                // The extended form looks a request up by account and order number: SO2 was sent
                // above, SO9 never was.
                Assert.True(t.ReprintRequestExtended("PNL1", "SO2", "LABEL_A4_PDF", "WS1"));
                Assert.False(t.ReprintRequestExtended("PNL1", "SO9", "LABEL_A4_PDF", "WS1"));
                Assert.Equal("No request for PNL1/SO9", t.LastErrorMessage);
                // Only the two successful reprints are recorded.
                Assert.Equal(2, server.Reprints.Count);
            }
        }

        [Fact]
        public void TordaLia_WrongPasswordAndMissingFile()
        {
            using (var server = new IcsLabelStandIn("ics", "icspw"))
            {
                server.Start(0);
                var t = Ics(server, "bad");
                // A rejected login makes the send return the literal string Error, with the detail
                // in LastErrorMessage.
                Assert.Equal("Error", t.SendXMLString(LabelRequest, "x.xml"));
                Assert.NotEqual("", t.LastErrorMessage);
                // A missing input file also yields Error, with a message about the file.
                Assert.Equal("Error", t.SendXMLFile("/no/such/request.xml", "/tmp/out.xml"));
                Assert.Contains("does not exists", t.LastErrorMessage);
                // Neither failure left a request on the server.
                Assert.Empty(server.Requests);
            }
        }

        static CynoRio.IObdaLio Adyen(AdyenStandIn server, string original)
        {
            // The client refunds 1250 in EUR against a payment recorded with 5000.
            CynoRio.IObdaLio a = new CynoRio.ObdaLio();
            a.User = "ws@Company.Acme";
            a.Password = "adyenpw";
            a.BaseUrl = server.BaseUrl + "pal/servlet/soap/Payment";
            a.MerchantAccount = "AcmeNL";
            a.Reference = "CR-1";
            a.CurrencyString = "EUR";
            a.Amountlong = 1250;
            a.OriginalReference = original;
            return a;
        }

        [Fact]
        public void ObdaLio_RefundAndCancelOrRefund()
        {
            using (var server = new AdyenStandIn("ws@Company.Acme", "adyenpw", "AcmeNL"))
            {
                server.Start(0);
                server.AddPayment("8512345678901234", 5000);
                server.AddPayment("8512345678900000", 5000);
                var a = Adyen(server, "8512345678901234");
                // The refund is recorded as 1250 on the server, and the response text is the
                // bracketed status.
                Assert.True(a.DoRefund());
                Assert.Equal("[refund-received]", a.ResponseString);
                Assert.NotEqual("", a.NewPspReference);
                Assert.Equal(1250, server.Payments["8512345678901234"].Refunded);

                a.OriginalReference = "8512345678900000";
                // DoRefundOrCancel on the second payment cancels it rather than refunding.
                Assert.True(a.DoRefundOrCancel());
                Assert.Equal("[cancelOrRefund-received]", a.ResponseString);
                Assert.True(server.Payments["8512345678900000"].Cancelled);
                // On the now-cancelled payment, DoRefundOrCancel throws with the server's message,
                // whereas DoRefund returns false and puts that message in LastErrorResult.
                Assert.Contains("Payment already cancelled", Assert.ThrowsAny<Exception>(() => a.DoRefundOrCancel()).Message);
                Assert.False(a.DoRefund());
                Assert.Contains("Payment already cancelled", a.LastErrorResult);

                a.OriginalReference = "unknown";
                // An unknown original reference is rejected with a message naming the field.
                Assert.False(a.DoRefund());
                Assert.Contains("Original pspReference", a.LastErrorResult);
                // GetXMLString shows the amount as it is set on the client.
                Assert.Contains("<amountlong>1250</amountlong>", a.GetXMLString());
            }
        }
    }
}
