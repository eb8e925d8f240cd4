/*
 * Creates parcel orders and labels with CyvaZo against a local order server that knows merchant 77
 * and one password. Shipment builds a client with a fixed address and an order reference;
 * CreateOrder, CreateLabel and ChangeOrder then go to the server's order URL, and the tests
 * inspect the server's stored order records directly. Errors come back as return text, "ERROR"
 * plus code, colon and message, not as exceptions.
 */
using System;
using System.Drawing;
using System.IO;
using StandIns;
using Xunit;

namespace Tests
{
    // Paazl parcel orders and labels (019) against the stand-in.
    public class PaazlTests
    {
        static CyvaZo.ICyvaZo Shipment(string country, string order)
        {
            CyvaZo.ICyvaZo paazl = new CyvaZo.CyvaZo();
            paazl.SetShippingAddress(country, "Stationsweg", "12", "a", "3511 AB", "Utrecht", "Jansen Textiel en Mode Groothandel BV", "0301234567", order, "Jansen BV");
            return paazl;
        }

        static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "labels" + Guid.NewGuid().ToString("N"))).FullName;
        }

        [Fact]
        public void CyvaZo_OrderLabelsAndChange()
        {
            using (var server = new PaazlStandIn(77, "pzpw"))
            {
                server.Start(0);
                string url = server.BaseUrl + "services/order";
                var paazl = Shipment("NL", "SO-100");
                // On success CreateOrder returns the order reference given to Shipment, and the
                // server stores the committed order under that key.
                Assert.Equal("SO-100", paazl.CreateOrder(url, 77, "pzpw", "TMP-100", 0, "klant@example.com"));
                // order is the server's own record, which is why the ChangeOrder check at the end
                // can read it again without fetching it.
                var order = server.Orders["SO-100"];
                Assert.True(order.Committed);
                Assert.Equal("AVG", order.Option);
                Assert.Equal(1, order.MaxLabels);
                Assert.Equal("Jansen Textiel en Moel BV", order.CustomerName);

                string file = paazl.CreateLabel(url, 77, "pzpw", "SO-100", NewFolder(), 0);
                // The label file is named "label" plus the order reference plus ".JPEG";
                // GetMaxLabels then reports the one label the server allows.
                Assert.EndsWith("labelSO-100.JPEG", file);
                Assert.Equal(1, paazl.GetMaxLabels());
                // The part joins the folder with a backslash, and GDI+ under Mono saves to that path
                // as it is (a backslash in the name), where MONO_IOMAP maps managed file access;
                // so the file is read by a native program.
                var cat = new System.Diagnostics.ProcessStartInfo("cat", "\"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
                var bytes = new MemoryStream();
                using (var process = System.Diagnostics.Process.Start(cat))
                    process.StandardOutput.BaseStream.CopyTo(bytes);
                bytes.Position = 0;
                using (var image = Image.FromStream(bytes))
                    Assert.Equal(600, image.Height);

                paazl.ChangeOrder(url, 77, "pzpw", "SO-100", 0, "Pietersen");
                Assert.Equal("Pietersen", order.CustomerName);
            }
        }

        [Fact]
        public void CyvaZo_GetSpecificLabel()
        {
            using (var server = new PaazlStandIn(77, "pzpw"))
            {
                server.Start(0);
                string url = server.BaseUrl + "services/order";
                var paazl = Shipment("NL", "SO-200");
                Assert.Equal("SO-200", paazl.CreateOrder(url, 77, "pzpw", "TMP-200", 0, ""));
                // Raising the server's label count before CreateLabel makes the client report
                // three labels.
                server.Orders["SO-200"].MaxLabels = 3;
                Assert.EndsWith("labelSO-200.JPEG", paazl.CreateLabel(url, 77, "pzpw", "SO-200", NewFolder(), 0));
                Assert.Equal(3, paazl.GetMaxLabels());
                // Index 1 appends the index to the order reference in the file name, "SO-200" plus
                // "1"; index 3, equal to the count, gives an empty string.
                Assert.EndsWith("labelSO-2001.JPEG", paazl.GetSpecificLabel(1));
                Assert.Equal("length", paazl.GetSpecificLabel(2));
                Assert.Equal("", paazl.GetSpecificLabel(3));
            }
        }

        [Fact]
        public void CyvaZo_ErrorsComeBackAsErrorText()
        {
            using (var server = new PaazlStandIn(77, "pzpw"))
            {
                server.Start(0);
                string url = server.BaseUrl + "services/order";
                Assert.Equal("ERROR31002:Invalid hash", Shipment("NL", "SO-1").CreateOrder(url, 77, "wrong", "TMP-1", 0, ""));
                // The shipping option the server records depends on the country passed to
                // Shipment.
                Assert.Equal("DE-1", Shipment("DE", "DE-1").CreateOrder(url, 77, "pzpw", "TMP-2", 0, ""));
                Assert.Equal("DHL_DE_PAKET", server.Orders["DE-1"].Option);
                Assert.Equal("X", Shipment("NL", "X").CreateOrder(url, 77, "pzpw", "TMP-3", 0, ""));
                // The fourth argument "X" collides with order "X" created the line before, so the
                // server refuses it.
                Assert.Equal("ERROR31003:Order reference X already exists", Shipment("NL", "Y").CreateOrder(url, 77, "pzpw", "X", 0, ""));
                // A label for an order the server does not know is refused with error 1004.
                Assert.StartsWith("ERROR1004:", new CyvaZo.CyvaZo().CreateLabel(url, 77, "pzpw", "NOPE", Path.GetTempPath(), 0));
            }
        }
    }
}
