/*
 * Requests barcodes and shipping labels through BarcodeClass and ShippingClass against a local
 * HTTPS server that accepts one API key. Settings points both endpoints at that server and turns
 * on logging into a fresh temp file; Request builds one shipment with two addresses, a contact, a
 * product option and a barcode request. Results are read back through IBarcodeResult and
 * ILabellingResult: errors as counts and texts, labels by shipment and label index, saved to files
 * or walked with FindFirstLabelResult and FindNextLabelResult.
 */
using System;
using System.Drawing;
using System.IO;
using NormeVan;
using StandIns;
using Xunit;

namespace Tests
{
    // PostNL CIF barcodes and labels through 002's COM classes (over 003) against the HTTPS stand-in.
    // The CIF log is one per process, so these tests share one class.
    public class PostNLTests
    {
        /// <summary>
        /// The printer type decides the label format: the default yields GIF images and
        /// "GraphicFile|PDF" yields PDF bytes.
        /// </summary>
        static CifSettings Settings(CifStandIn server, string apiKey, string printer = "GraphicFile|GIF 200 dpi")
        {
            return new CifSettings
            {
                ApiKey = apiKey, CifCustomerCode = "DEVC", CifCustomerNumber = "11223344", CifCollectionLocation = "123456", CifPrinterType = printer,
                CifEndPointAddressBarcode = server.BaseUrl + "BarcodeWebService/1_1", CifEndPointAddressLabel = server.BaseUrl + "LabellingWebService/2_1",
                LogFileName = Path.GetTempFileName(), LoggingStatus = true, LogLevel = 3
            };
        }

        static LabelRequest Request(string name, string zip)
        {
            var request = new LabelRequest();
            // The first address is the one the server reports on: its first name and name end up
            // as the labelled name, and an empty zip code on it gives a receiver-address error.
            request.AddLabelAddress(new LabelAddress { AddressType = "01", FirstName = "Jan", Name = name, Street = "Stationsplein", HouseNo = "5", ZipCode = zip, City = "Amersfoort", CountryCode = "NL" });
            request.AddLabelAddress(new LabelAddress { AddressType = "02", CompanyName = "Acme BV", Street = "Industrieweg", HouseNo = "1", ZipCode = "3542AD", City = "Utrecht", CountryCode = "NL" });
            request.AddLabelContact(new LabelContact { ContactType = "01", Email = "jan@example.com", Telnr = "0612345678" });
            request.AddLabelProductOption(new LabelProductOption { Characteristic = "118", Option = "006" });
            request.BarcodRequest = new BarcodeRequest { Type = "3S", Range = "DEVC", Serie = "000000000-999999999" };
            request.BoxWeight = "2500";
            request.ProductDeliveryCode = "3085";
            request.ExternalDocumentNo = "SO-7";
            request.Reference = "Order SO-7";
            return request;
        }

        [Fact]
        public void BarcodeClass_RequestsBarcode()
        {
            using (var server = new CifStandIn("key-1", HttpsStandIn.DefaultCertificate))
            {
                server.Start(0);
                var settings = Settings(server, "key-1");
                // The server hands out barcodes from the requested type, range and serie, starting
                // with "3SDEVC000000001".
                IBarcodeResult result = new BarcodeClass().RequestBarcode(settings, new BarcodeRequest { Type = "3S", Range = "DEVC", Serie = "000000000-999999999" });
                Assert.Equal("3SDEVC000000001", result.Barcode);
                Assert.Equal(0, result.Errors.ErrorCount);
                // The log file shows the call was logged under its method name.
                Assert.Contains("RequestBarcode", File.ReadAllText(settings.LogFileName));
                // The server keeps the timestamp the request carried; parsing it with this exact
                // format and finding it within five minutes of now shows the client sends the
                // current local time in that format.
                var sent = DateTime.ParseExact(server.LastTimeStamp, "dd-MM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                Assert.True(Math.Abs((DateTime.Now - sent).TotalMinutes) < 5);

                result = new BarcodeClass().RequestBarcode(Settings(server, "wrong"), new BarcodeRequest { Type = "3S", Range = "DEVC", Serie = "000000000-999999999" });
                // A rejected key gives no barcode, and the service's message is readable at error
                // index 0.
                Assert.Null(result.Barcode);
                Assert.Equal("Invalid API key", result.Errors.GetErrorAt(0));
            }
        }

        [Fact]
        public void ShippingClass_LabelsSavedAndReadable()
        {
            using (var server = new CifStandIn("key-1", HttpsStandIn.DefaultCertificate))
            {
                server.Start(0);
                var settings = Settings(server, "key-1");
                ILabellingResult result = new ShippingClass().RequestShipment(settings, Request("Jansen", "3818LE"));
                Assert.False(result.HasErrors);
                Assert.Equal(1, result.ShipmentCount);
                Assert.Equal(1, result.LabelCount(0));
                Assert.Equal("Label", result.GetLabelTypeForLabel(0, 0));
                Assert.Equal("image/gif", result.GetContentTypeForLabel(0, 0));
                Assert.Equal("Jan Jansen", server.Labelled["3SDEVC000000001"]);

                string folder = Path.Combine(Path.GetTempPath(), "cif" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                string image = Path.Combine(folder, "single.gif");
                Assert.True(result.SaveLabelImage(0, 0, image));
                using (var label = Image.FromStream(new MemoryStream(File.ReadAllBytes(image))))
                    Assert.Equal(400, label.Height);
                // With a single shipment there is no index 1, so saving returns false.
                Assert.False(result.SaveLabelImage(1, 0, image));

                // SaveAllLabels writes the labels into the folder with the given prefix, and
                // FindFirstLabelResult then makes the first saved result current.
                Assert.True(result.SaveAllLabels(folder, "ship", settings));
                Assert.True(result.FindFirstLabelResult());
                Assert.Equal("3SDEVC000000001", result.GetCurrentLabelBarcode());
                string saved = result.GetCurrentLabelResultFilename();
                // The saved name carries the external document number and the label number, here
                // "_SO-7_1.gif".
                Assert.Contains("_SO-7_1.gif", saved);
                Assert.True(result.SaveLabelByteStream(0, 0, image));
                // SaveLabelByteStream overwrites the earlier image with the raw label bytes, and
                // these equal the file SaveAllLabels wrote.
                Assert.Equal(File.ReadAllBytes(image), File.ReadAllBytes(saved));
                // With one label there is no next result.
                Assert.False(result.FindNextLabelResult());
            }
        }

        [Fact]
        public void ShippingClass_SeveralRequestsAtOnceAsPdf()
        {
            using (var server = new CifStandIn("key-1", HttpsStandIn.DefaultCertificate))
            {
                server.Start(0);
                var settings = Settings(server, "key-1", "GraphicFile|PDF");
                var requests = new LabelRequestsEx();
                requests.AddLabelRequest(Request("Jansen", "3818LE"));
                requests.AddLabelRequest(Request("Pietersen", "1011AB"));
                Assert.Equal(2, requests.LabelRequestCount());
                // Two requests give two shipments back.
                ILabellingResult result = new ShippingClass().RequestShipmentEx(settings, requests);
                Assert.Equal(2, result.ShipmentCount);
                string pdf = Path.GetTempFileName();
                Assert.True(result.SaveLabelByteStream(1, 0, pdf));
                string text = File.ReadAllText(pdf);
                Assert.StartsWith("%PDF-1.4", text);
                // The second shipment's PDF carries the second request's receiver as a PDF string
                // literal, so shipments follow the order of AddLabelRequest.
                Assert.Contains("(Jan Pietersen)", text);
            }
        }

        [Fact]
        public void ShippingClass_ServiceErrorArrivesInErrors()
        {
            using (var server = new CifStandIn("key-1", HttpsStandIn.DefaultCertificate))
            {
                server.Start(0);
                ILabellingResult result = new ShippingClass().RequestShipment(Settings(server, "key-1"), Request("Jansen", ""));
                Assert.True(result.HasErrors);
                Assert.Equal(1, result.ErrorCount);
                // GetError is called with 1 here while the barcode errors were read from index 0.
                Assert.Contains("Receiver address", result.GetError(1));
                // A request the service rejects returns no shipments.
                Assert.Equal(0, result.ShipmentCount);
            }
        }
    }
}
