// Stand-in for the UPS Ship and Void web services (SOAP 1.1, XOLTWS) that 020/030 call at
// BaseURL + "/Ship" and "/Void". Checks the UPSSecurity header, answers ProcessShipment with a shipment
// computed from the request (1Z tracking numbers, charges from weight and service, a GIF label drawn
// with the ship-to address and its HTML page, a receipt, a COD turn-in page when COD is asked) and
// ProcessVoid for the shipments it made; missing fields and unknown shipments get UPS's fault.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace StandIns
{
    /// <summary>
    /// Bills a flat rate per billed kilogram by service code (9.50 for 07 or 54, 7.25 for 65, 4.80
    /// otherwise), plus 12.50 and 6.00 for COD, always in EUR, whereas UPS prices from its own rate
    /// tables and account; for example, packages of 1.2 and 2.5 kg under service 65 bill ceil(3.7)
    /// = 4 kg and total 12.50 + 29.00 = 41.50.
    /// </summary>
    public class UpsStandIn : SoapStandIn
    {
        static readonly XNamespace Ship = "http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0";
        static readonly XNamespace Void = "http://www.ups.com/XMLSchema/XOLTWS/Void/v1.1";
        static readonly XNamespace Common = "http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0";
        static readonly XNamespace Upss = "http://www.ups.com/XMLSchema/XOLTWS/UPSS/v1.0";
        static readonly XNamespace Err = "http://www.ups.com/XMLSchema/XOLTWS/Error/v1.1";

        readonly string userName, password, accessLicense;
        int serial;
        /// <summary>The Shipment element of the last ProcessShipment request.</summary>
        public XElement LastShipment;
        /// <summary>Shipment id -> its packages' tracking numbers and whether each is voided.</summary>
        public readonly Dictionary<string, Dictionary<string, bool>> Shipments = new Dictionary<string, Dictionary<string, bool>>();

        public UpsStandIn(string userName, string password, string accessLicense)
        {
            this.userName = userName;
            this.password = password;
            this.accessLicense = accessLicense;
        }

        static SoapFault Fault(string code, string description)
        {
            return new SoapFault("Client", "An exception has been raised as a result of client data.",
                new XElement(Err + "Errors", new XElement(Err + "ErrorDetail", new XElement(Err + "Severity", "Hard"),
                    new XElement(Err + "PrimaryErrorCode", new XElement(Err + "Code", code), new XElement(Err + "Description", description)))));
        }

        static string Path(XElement e, params string[] names)
        {
            foreach (string name in names)
                e = Child(e, name);
            return e == null ? "" : e.Value;
        }

        /// <summary>A 1Z number: account, service, serial and the check digit over characters 3 to 17.</summary>
        static string TrackingNumber(string account, string service, int number)
        {
            string body = (account + "XXXXXX").Substring(0, 6).ToUpperInvariant() + (service + "00").Substring(0, 2) + number.ToString("D7");
            int sum = 0;
            for (int i = 0; i < body.Length; i++)
            {
                int value = char.IsDigit(body[i]) ? body[i] - '0' : (body[i] - 63) % 10;
                sum += i % 2 == 1 ? 2 * value : value;
            }
            return "1Z" + body + (10 - sum % 10) % 10;
        }

        static string Base64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        static string Label(string trackingNumber, XElement shipTo, string service)
        {
            using (var image = new Bitmap(800, 1200))
            using (var g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, 28))
            using (var stream = new MemoryStream())
            {
                g.Clear(Color.White);
                string address = string.Join("\n", new[] { Path(shipTo, "Name"), Path(shipTo, "AttentionName") }
                    .Concat(Child(shipTo, "Address").Elements().Where(e => e.Name.LocalName == "AddressLine").Select(e => e.Value))
                    .Concat(new[] { Path(shipTo, "Address", "PostalCode") + " " + Path(shipTo, "Address", "City"), Path(shipTo, "Address", "CountryCode") })
                    .Where(l => l.Trim() != ""));
                g.DrawString("SHIP TO:\n" + address, font, Brushes.Black, 40, 40);
                g.DrawString("UPS " + service + "\nTRACKING #: " + trackingNumber, font, Brushes.Black, 40, 700);
                int x = 40;
                foreach (char c in trackingNumber)
                {
                    // Each bar's width comes from the character's code modulo 4, so the bars only
                    // mark the label and a scanner reads nothing from them, unlike a real UPS
                    // label, whose barcode carries the tracking number.
                    g.FillRectangle(Brushes.Black, x, 900, c % 4 + 2, 200);
                    x += c % 4 + 8;
                }
                image.Save(stream, ImageFormat.Gif);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        protected override object Operation(HttpListenerContext ctx, XElement request)
        {
            XElement security = request.Document.Root.Elements().Where(e => e.Name.LocalName == "Header").Elements(Upss + "UPSSecurity").FirstOrDefault();
            if (Path(security, "ServiceAccessToken", "AccessLicenseNumber") != accessLicense)
                throw Fault("250003", "Invalid Access License number");
            if (Path(security, "UsernameToken", "Username") != userName || Path(security, "UsernameToken", "Password") != password)
                throw Fault("250002", "Invalid Authentication Information.");
            string context = Path(request, "Request", "TransactionReference", "CustomerContext");
            var response = new XElement(Common + "Response",
                new XElement(Common + "ResponseStatus", new XElement(Common + "Code", "1"), new XElement(Common + "Description", "Success")),
                new XElement(Common + "TransactionReference", context == "" ? null : new XElement(Common + "CustomerContext", context),
                    new XElement(Common + "TransactionIdentifier", Guid.NewGuid().ToString("N").Substring(0, 20))));
            if (request.Name == Ship + "ShipmentRequest" && ctx.Request.Url.AbsolutePath.EndsWith("/Ship"))
                return ProcessShipment(Child(request, "Shipment"), response);
            if (request.Name == Void + "VoidShipmentRequest" && ctx.Request.Url.AbsolutePath.EndsWith("/Void"))
                return ProcessVoid(Child(request, "VoidShipment"), response);
            throw new SoapFault("Client", "Unknown operation " + request.Name.LocalName);
        }

        XElement ProcessShipment(XElement shipment, XElement response)
        {
            LastShipment = shipment;
            XElement shipTo = Child(shipment, "ShipTo");
            string account = Path(shipment, "Shipper", "ShipperNumber"), service = Path(shipment, "Service", "Code");
            var packages = shipment.Elements().Where(e => e.Name.LocalName == "Package").ToList();
            if (account == "" || Path(shipment, "Shipper", "Name") == "")
                throw Fault("120100", "Missing or invalid shipper number");
            if (Path(shipTo, "Name") == "" || Path(shipTo, "Address", "City") == "" || Path(shipTo, "Address", "CountryCode") == "")
                throw Fault("120200", "Missing or invalid ship to address");
            if (service == "")
                throw Fault("120050", "Missing or invalid service code");
            if (packages.Count == 0)
                throw Fault("120600", "Missing or invalid package");

            decimal weight = packages.Sum(p => decimal.Parse(Path(p, "PackageWeight", "Weight") == "" ? "1" : Path(p, "PackageWeight", "Weight"), CultureInfo.InvariantCulture));
            decimal billing = Math.Ceiling(weight);
            // The rate is fixed per service code and ignores origin, destination and package size,
            // unlike UPS; together with the Math.Ceiling above, 0.4 kg under service 07 bills 1 kg
            // and totals 12.50 + 9.50 = 22.00.
            decimal rate = service == "07" || service == "54" ? 9.5m : service == "65" ? 7.25m : 4.8m;
            bool cod = Child(Child(shipment, "ShipmentServiceOptions"), "COD") != null;
            var numbers = packages.Select(p => TrackingNumber(account, service, ++serial)).ToList();
            string shipmentId = numbers[0];
            Shipments[shipmentId] = numbers.ToDictionary(n => n, n => false);
            var results = new XElement(Ship + "ShipmentResults",
                new XElement(Ship + "ShipmentCharges", new XElement(Ship + "TotalCharges", new XElement(Ship + "CurrencyCode", "EUR"),
                    new XElement(Ship + "MonetaryValue", (12.5m + rate * billing + (cod ? 6m : 0m)).ToString("0.00", CultureInfo.InvariantCulture)))),
                new XElement(Ship + "BillingWeight", new XElement(Ship + "UnitOfMeasurement", new XElement(Ship + "Code", "KGS")),
                    new XElement(Ship + "Weight", billing.ToString("0.0", CultureInfo.InvariantCulture))),
                new XElement(Ship + "ShipmentIdentificationNumber", shipmentId),
                new XElement(Ship + "ShipmentDigest", Base64(shipmentId + ":" + string.Join(",", numbers))),
                numbers.Select(n => new XElement(Ship + "PackageResults",
                    new XElement(Ship + "TrackingNumber", n),
                    new XElement(Ship + "ServiceOptionsCharges", new XElement(Ship + "CurrencyCode", "EUR"), new XElement(Ship + "MonetaryValue", "0.00")),
                    new XElement(Ship + "ShippingLabel", new XElement(Ship + "ImageFormat", new XElement(Ship + "Code", "GIF")),
                        new XElement(Ship + "GraphicImage", Label(n, shipTo, service)),
                        new XElement(Ship + "HTMLImage", Base64("<html><head><title>UPS label " + n + "</title></head><body><img src=\"label" + n + ".gif\" width=\"400\"/></body></html>"))),
                    new XElement(Ship + "ShippingReceipt", new XElement(Ship + "ImageFormat", new XElement(Ship + "Code", "HTML")),
                        new XElement(Ship + "GraphicImage", Base64("<html><body><h1>UPS receipt</h1><p>Tracking number " + n + "</p><p>Shipper " + account + "</p><p>Ship to " + Path(shipTo, "Name") + "</p></body></html>"))))),
                new XElement(Ship + "LabelURL", BaseUrl + "label/" + shipmentId),
                cod ? new XElement(Ship + "CODTurnInPage", new XElement(Ship + "ImageFormat", new XElement(Ship + "Code", "HTML")),
                    new XElement(Ship + "GraphicImage", Base64("<html><body><h1>COD turn-in page</h1><p>Shipment " + shipmentId + "</p><p>Amount "
                        + Path(shipment, "ShipmentServiceOptions", "COD", "CODAmount", "MonetaryValue") + " " + Path(shipment, "ShipmentServiceOptions", "COD", "CODAmount", "CurrencyCode") + "</p></body></html>"))) : null);
            return new XElement(Ship + "ShipmentResponse", response, results);
        }

        XElement ProcessVoid(XElement voidShipment, XElement response)
        {
            string shipmentId = Path(voidShipment, "ShipmentIdentificationNumber");
            Dictionary<string, bool> packages;
            if (!Shipments.TryGetValue(shipmentId, out packages) || packages.Values.All(v => v))
                throw Fault("190117", "No shipment found for shipment identification number " + shipmentId + " or it is voided");
            var numbers = voidShipment.Elements().Where(e => e.Name.LocalName == "TrackingNumber").Select(e => e.Value).ToList();
            if (numbers.Any(n => !packages.ContainsKey(n)))
                throw Fault("190101", "Invalid tracking number");
            foreach (string n in numbers.Count == 0 ? packages.Keys.ToList() : numbers)
                packages[n] = true;
            bool all = packages.Values.All(v => v);
            return new XElement(Void + "VoidShipmentResponse", response,
                new XElement(Void + "SummaryResult", new XElement(Void + "Status", new XElement(Void + "Code", all ? "1" : "2"),
                    new XElement(Void + "Description", all ? "Voided" : "Partially Voided"))),
                numbers.Select(n => new XElement(Void + "PackageLevelResult", new XElement(Void + "TrackingNumber", n),
                    new XElement(Void + "Status", new XElement(Void + "Code", "1"), new XElement(Void + "Description", "Voided")))));
        }
    }
}
