/*
 * xUnit tests drive the ValraTia shipping client and the ValraTiaVoid client against a local
 * UpsStandIn server, then check both the client's response properties and what the server
 * recorded. Each server test builds a two-package Dutch shipment through Shipment, points it at a
 * fresh temp folder, calls Validate and FireRequest, and then reads the reply through the
 * ResponseFind and extracted-file cursors. One test checks local property rules and the 1Z check
 * with no server at all.
 */
using System;
using System.Drawing;
using System.IO;
using CynoRio.SelreTo;
using StandIns;
using Xunit;

namespace Tests
{
    // UPS shipping (020 engine through 030's facades) against the stand-in. The UPS parameters are
    // one shared instance, so these tests share one class.
    public class UpsTests
    {
        static string NewFolder()
        {
            // The GUID in "N" format is 32 hex digits with no hyphens, so each call yields a new,
            // empty folder and no test sees another test's files.
            string folder = Path.Combine(Path.GetTempPath(), "ups" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Builds a shipment whose credentials match the ones each test passes to the UpsStandIn
        /// constructor. The caller can then change one field to trigger a specific failure.
        /// </summary>
        static ValraTia Shipment(UpsStandIn server, string folder)
        {
            var ups = new ValraTia
            {
                BaseURL = server.BaseUrl.TrimEnd('/'),
                ParmShippingLabelFolder = folder, ParmHtmlDocumentFolder = folder,
                PackAccessToken = "LIC1", PackAccessUsername = "nav", PackAccessPassword = "upspw", PackAccessUpsAccountNumber = "A12B34",
                PackReqCustomerContext = "SO-1001", PackShipmentDescription = "Clothing",
                PackShprName = "Acme BV", PackShprAddressLine1 = "Industrieweg 1", PackShprCity = "Utrecht", PackShprPostalCode = "3542AD", PackShprCountryCode = "NL",
                PachShToName = "Jansen", PackShToAddresline1 = "Stationsplein 5", PackShToCity = "Amersfoort", PackShToPostalCode = "3818LE", PackShToCountryCode = "NL",
                ShipmentServiceType = ValraTia.ServiceTypes.Standard
            };
            // PackagesNew appends a package and makes it current, so the PackageCurrent setters
            // that follow fill that package. After the second call the cursor stays on package 1,
            // which has no description.
            ups.PackagesNew();
            ups.PackageCurrentWeigt = 2.5f;
            ups.PackageCurrentType = ValraTia.PackageTypes.CustomerSuppliedPackage;
            ups.PackageCurrentDescr = "Box 1";
            ups.PackagesNew();
            ups.PackageCurrentWeigt = 4f;
            ups.PackageCurrentType = ValraTia.PackageTypes.CustomerSuppliedPackage;
            return ups;
        }

        [Fact]
        public void ValraTia_ShipsAndWritesLabelFiles()
        {
            // The username, password and access token given here must equal the PackAccess values
            // set in Shipment, or the server rejects the request.
            using (var server = new UpsStandIn("nav", "upspw", "LIC1"))
            {
                // Tests take the address from server.BaseUrl rather than fixing one.
                server.Start(0);
                string folder = NewFolder();
                var ups = Shipment(server, folder);
                ups.ShipmentNotificationType = ValraTia.NotificationTypes.QVShipNotification;
                ups.ShipNotifyEMail = "klant@example.com";
                ups.ShipNotifyFromAddress = "shop@example.com";
                // The memo is a single blank, and Validate is still expected to pass with it.
                ups.ShipNotifyMemo = " ";
                ups.ShipNotifySubjectCode = ValraTia.SubjectCodeType.SubjectText;
                ups.ShipNotifySubject = "Your order SO-1001";
                ups.DirectDeliveryOnlyIndicator = true;
                ups.CODType = ValraTia.CODTypes.Cash;
                ups.CODValue = 45.5f;
                // The non-ASCII name is checked below in the receipt file, so it must survive the
                // request and the file writing.
                ups.PachShToName = "Jansen Müller";
                Assert.True(ups.Validate(), ups.LastErrorMessage);
                Assert.True(ups.FireRequest(), ups.LastErrorMessage);
                // After the request, the process-wide ServicePointManager protocols must not
                // include Ssl3.
                Assert.False(System.Net.ServicePointManager.SecurityProtocol.HasFlag(System.Net.SecurityProtocolType.Ssl3));

                Assert.True(ups.ResponseStatus);
                // LastShipment is searched in the XOLTWS Ship v1.0 namespace. Without that
                // namespace the element would not be found.
                var options = server.LastShipment.Element(System.Xml.Linq.XName.Get("ShipmentServiceOptions", "http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0"));
                Assert.Contains("<DirectDeliveryOnlyIndicator", options.ToString());
                Assert.Contains(">Your order SO-1001</Subject>", options.ToString());
                Assert.Contains(">08</SubjectCode>", options.ToString());
                Assert.Equal("SO-1001", ups.ResponseCustomerContext);
                // The packages weigh 2.5 and 4, 6.5 in all. The test still expects the billing
                // weight to be reported as "7.0".
                Assert.Equal("7.0", ups.BillingWeigt);
                Assert.Equal("EUR", ups.RespShipTotalChargeCurrency);
                Assert.Equal(2, ups.PackageCount);
                Assert.True(ups.IsValid1ZNumber(ups.RespShipmentIdNo));
                Assert.Contains("COD turn-in page", ups.CODTurnInPageHtml);

                // ExtractDataToDisk must run before the file accessors below, because they return
                // paths to files it writes.
                Assert.True(ups.ExtractDataToDisk());
                Assert.True(ups.ResponseFindFirstPackage());
                string tracking = ups.RespCurPackTrackingNumber;
                Assert.True(ups.IsValid1ZNumber(tracking));
                // The bytes are read into memory first, so the file is closed before the image is
                // decoded.
                using (var label = Image.FromStream(new MemoryStream(File.ReadAllBytes(ups.RespCurPackShLblImageFile()))))
                    Assert.Equal(1200, label.Height);
                // The HTML label must refer to the image file named label plus the tracking number
                // plus ".gif".
                Assert.Contains("label" + tracking + ".gif", File.ReadAllText(ups.RespCurPackShipLabelFile()));
                Assert.Contains(tracking, File.ReadAllText(ups.RespCurPackShReceiptFile()));
                Assert.Contains("Ship to Jansen Müller", File.ReadAllText(ups.RespCurPackShReceiptFile()));
                // With two packages, one step forward succeeds and the next returns false.
                Assert.True(ups.ResponseFindNextPackage());
                Assert.False(ups.ResponseFindNextPackage());

                int files = 0;
                // FindFirstExtractedFile and FindNextExtractedFile return false once no file is
                // left, so this loop counts every extracted file.
                for (bool more = ups.FindFirstExtractedFile(); more; more = ups.FindNextExtractedFile())
                    files++;
                Assert.Equal(3, files);
                Assert.True(File.Exists(ups.CODTurnInPageHtmlFile()));
                // The server filed both packages under the returned shipment number.
                Assert.Equal(2, server.Shipments[ups.RespShipmentIdNo].Count);
            }
        }

        [Fact]
        public void ValraTia_ReturnShipmentLabelsGoToReturnFolder()
        {
            using (var server = new UpsStandIn("nav", "upspw", "LIC1"))
            {
                server.Start(0);
                string returns = NewFolder();
                // Shipping labels go to one folder and return labels to a separate folder, so the
                // check below can tell them apart.
                var ups = Shipment(server, NewFolder());
                ups.ParmReturnLabelFolder = returns;
                ups.ReturnShipmentType = ValraTia.RetShipTypes.ElectronicReturnLabel;
                ups.RetLabelEMail = "klant@example.com";
                ups.RetLabelFromAddress = "shop@example.com";
                // a return shipment needs a description on the package
                Assert.False(ups.Validate());
                // Package 0 already has "Box 1". The error therefore comes from package 1, the
                // current one, which has no description.
                Assert.Equal("Field Package Description cannot be unspecified", ups.LastErrorMessage);
                ups.PackageCurrentDescr = "Box 2";
                // every package needs it, not only the last one
                ups.PackagesCurrent = 0;
                ups.PackageCurrentDescr = "";
                Assert.False(ups.Validate());
                // The index is set again before editing, so the edit lands on package 0 wherever
                // Validate left the cursor.
                ups.PackagesCurrent = 0;
                ups.PackageCurrentDescr = "Box 1";
                Assert.True(ups.Validate(), ups.LastErrorMessage);
                Assert.True(ups.FireRequest(), ups.LastErrorMessage);
                // The return-label e-mail address must appear in the request body the server
                // received.
                Assert.Contains(">klant@example.com</", server.LastShipment.ToString());
                Assert.True(ups.ExtractDataToDisk());
                Assert.True(ups.ResponseFindFirstPackage());
                // For a return shipment, the label image is written to ParmReturnLabelFolder, not
                // the shipping-label folder.
                Assert.Equal(returns, Path.GetDirectoryName(ups.RespCurPackShLblImageFile()));
                Assert.True(File.Exists(ups.RespCurPackShLblImageFile()));
            }
        }

        [Fact]
        public void ValraTia_FaultAndNullResponse()
        {
            using (var server = new UpsStandIn("nav", "upspw", "LIC1"))
            {
                server.Start(0);
                var ups = Shipment(server, NewFolder());
                ups.PackAccessPassword = "wrong";
                // The server was created with "upspw", so this password is refused and the reply
                // is a fault.
                Assert.False(ups.FireRequest());
                Assert.Contains("Invalid Authentication Information", ups.LastErrorMessage);
                Assert.False(ups.ResponseStatus);
                // After a fault, the response properties stay empty: no packages, no shipment
                // number, and nothing to extract.
                Assert.Equal(0, ups.PackageCount);
                Assert.Equal("", ups.RespShipmentIdNo);
                Assert.False(ups.ExtractDataToDisk());

                // a US recipient needs a state, whatever the case of its country code
                ups.PackAccessPassword = "upspw";
                ups.PackShToCountryCode = "us";
                Assert.False(ups.Validate());
                Assert.Contains("Ship To StateProvinceCode", ups.LastErrorMessage);
                ups.PackShToCountryCode = "NL";
                // FireRequest is called without Validate, so the empty service code reaches the
                // server, and its error text carries the code checked below.
                ups.ShipmentServiceCode = "";
                Assert.False(ups.FireRequest());
                Assert.Contains("120050", ups.LastErrorMessage);
            }
        }

        [Fact]
        public void ValraTia_RequestRules()
        {
            // No server is needed here; only local property rules and the 1Z check are exercised.
            var ups = new ValraTia();
            ups.ShipmentServiceType = ValraTia.ServiceTypes.UPSAccessPointEconomy;
            Assert.Equal(ValraTia.ServiceTypes.UPSAccessPointEconomy, ups.ShipmentServiceType);
            ups.PackagesNew();
            ups.PackagesNew();
            // Indexes are zero-based, so with two packages an index of 5 reads back as 1, the last
            // package.
            ups.PackagesCurrent = 5;
            Assert.Equal(1, ups.PackagesCurrent);
            ups.PackageCurrentWeigt = 3f;
            Assert.Equal(3f, ups.PackageCurrentWeigt);
            Assert.True(ups.IsValid1ZNumber("1Z12345E0205271686"));
            // This number differs from the valid one only in its last character, and the 1Z check
            // rejects it.
            Assert.False(ups.IsValid1ZNumber("1Z12345E0205271689"));
            // One character shorter than the valid number, and also rejected.
            Assert.False(ups.IsValid1ZNumber("1Z12345E020527168"));
        }

        [Fact]
        public void ValraTiaVoid_VoidsWhatWasShipped()
        {
            using (var server = new UpsStandIn("nav", "upspw", "LIC1"))
            {
                server.Start(0);
                var ups = Shipment(server, NewFolder());
                Assert.True(ups.FireRequest(), ups.LastErrorMessage);
                // The cursor moves to the second package so that only its tracking number is
                // voided.
                ups.ResponseFindFirstPackage();
                ups.ResponseFindNextPackage();
                string second = ups.RespCurPackTrackingNumber;

                var voidShipment = new ValraTiaVoid
                {
                    BaseURL = server.BaseUrl.TrimEnd('/'), PackAccessToken = "LIC1", PackAccessUsername = "nav", PackAccessPassword = "upspw",
                    ReqShipmentNumber = ups.RespShipmentIdNo, ReqPackageTrackingNumber = second
                };
                Assert.True(voidShipment.Validate());
                Assert.True(voidShipment.FireRequest(), voidShipment.ReqLastErrorMessage);
                Assert.True(voidShipment.ReponseStatus);
                // Voiding a single package gives a summary code of false and package status "1".
                // Voiding the whole shipment below gives a summary code of true.
                Assert.False(voidShipment.RespSummaryCode);
                Assert.Equal(second, voidShipment.RespPackageTrackingNumber);
                Assert.Equal("1", voidShipment.RespPackageStatusCode);

                // An empty tracking number voids the whole shipment. A second void of the same
                // shipment then fails with the error code checked below.
                voidShipment.ReqPackageTrackingNumber = "";
                Assert.True(voidShipment.FireRequest());
                Assert.True(voidShipment.RespSummaryCode);
                Assert.False(voidShipment.FireRequest());
                Assert.Contains("190117", voidShipment.ReqLastErrorMessage);
                // Validate rejects this shipment number locally, without sending any request.
                voidShipment.ReqShipmentNumber = "1Z123";
                Assert.False(voidShipment.Validate());
            }
        }
    }
}
