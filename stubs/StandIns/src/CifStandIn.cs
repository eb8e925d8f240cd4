// Stand-in for PostNL's CIF barcode and labelling web services (SOAP 1.1 over HTTPS) that 003/002
// call: GenerateBarcode and GenerateLabel. Checks the apikey header; makes barcodes from the request's
// type, range and serie (the serie's digits from a counter); draws a label per shipment (GIF, JPG or PDF
// per the printer type) with the receiver's address and the barcode; errors as CifException faults.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace StandIns
{
    public class CifStandIn : HttpsStandIn
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace BarcodeService = "http://postnl.nl/cif/services/BarcodeWebService/";
        static readonly XNamespace BarcodeDomain = "http://postnl.nl/cif/domain/BarcodeWebService/";
        static readonly XNamespace LabelService = "http://postnl.nl/cif/services/LabellingWebService/";
        static readonly XNamespace LabelDomain = "http://postnl.nl/cif/domain/LabellingWebService/";
        static readonly XNamespace Common = "http://postnl.nl/cif/services/common/";

        readonly string apiKey;
        long counter;
        /// <summary>The barcodes handed out, and the shipments labelled (barcode -> receiver name).</summary>
        public readonly List<string> Barcodes = new List<string>();
        public readonly Dictionary<string, string> Labelled = new Dictionary<string, string>();
        /// <summary>The message time stamp of the last request.</summary>
        public string LastTimeStamp;

        public CifStandIn(string apiKey, string pfxPath) : base(pfxPath)
        {
            this.apiKey = apiKey;
        }

        class CifFault : Exception
        {
            public readonly string Number;
            public CifFault(string number, string message) : base(message) { Number = number; }
        }

        static string Find(XElement e, string name)
        {
            XElement found = e == null ? null : e.Descendants().FirstOrDefault(x => x.Name.LocalName == name);
            return found == null ? "" : found.Value;
        }

        protected override string Handle(string path, IDictionary<string, string> headers, string body, out int status, out string contentType)
        {
            contentType = "text/xml; charset=utf-8";
            status = 200;
            XElement answer;
            try
            {
                string key;
                if (!headers.TryGetValue("apikey", out key) || key != apiKey)
                    throw new CifFault("3", "Invalid API key");
                XElement operation = XDocument.Parse(body).Root.Element(Soap + "Body").Elements().First();
                LastTimeStamp = Find(operation, "MessageTimeStamp");
                if (operation.Name == BarcodeService + "GenerateBarcode")
                    answer = new XElement(BarcodeService + "GenerateBarcodeResponse", new XElement(BarcodeService + "GenerateBarcodeResult",
                        new XAttribute(XNamespace.Xmlns + "a", BarcodeDomain), new XElement(BarcodeDomain + "Barcode", Barcode(operation))));
                else if (operation.Name == LabelService + "GenerateLabel")
                    answer = new XElement(LabelService + "GenerateLabelResponse", new XElement(LabelService + "GenerateLabelResult",
                        new XAttribute(XNamespace.Xmlns + "a", LabelDomain), new XElement(LabelDomain + "ResponseShipments", Labels(operation))));
                else
                    throw new CifFault("1", "Unknown operation " + operation.Name.LocalName);
            }
            catch (CifFault fault)
            {
                status = 500;
                answer = new XElement(Soap + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", "Check CIFException in the detail section"),
                    new XElement("detail", new XElement(Common + "CifException", new XElement(Common + "Errors", new XElement(Common + "ExceptionData",
                        new XElement(Common + "Description", fault.Message), new XElement(Common + "ErrorMsg", fault.Message), new XElement(Common + "ErrorNumber", fault.Number))))));
            }
            return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", answer)).ToString(SaveOptions.DisableFormatting);
        }

        string Barcode(XElement request)
        {
            string type = Find(request, "Type"), range = Find(request, "Range"), serie = Find(request, "Serie");
            if (type == "" || range == "")
                throw new CifFault("2", "Barcode type and range are required");
            // a serie like 000000000-999999999 gives the number of digits
            int digits = serie.Contains("-") ? serie.Split('-')[1].Length : 9;
            string barcode = type + range + (++counter).ToString(CultureInfo.InvariantCulture).PadLeft(digits, '0');
            Barcodes.Add(barcode);
            return barcode;
        }

        IEnumerable<XElement> Labels(XElement request)
        {
            string printer = Find(request, "Printertype");
            var shipments = request.Descendants().Where(e => e.Name.LocalName == "Shipment").ToList();
            var answers = new List<XElement>();
            foreach (XElement shipment in shipments)
            {
                XElement receiver = shipment.Descendants().FirstOrDefault(e => e.Name.LocalName == "Address" && Find(e, "AddressType") == "01");
                if (receiver == null || Find(receiver, "Zipcode") == "" || Find(receiver, "City") == "")
                    throw new CifFault("13", "Receiver address (AddressType 01) with Zipcode and City is missing");
                string barcode = Find(shipment, "Barcode");
                if (!Barcodes.Contains(barcode))
                    throw new CifFault("14", "Unknown barcode " + barcode);
                string[] address = { (Find(receiver, "FirstName") + " " + Find(receiver, "Name")).Trim(), Find(receiver, "CompanyName"),
                    (Find(receiver, "Street") + " " + Find(receiver, "HouseNr") + Find(receiver, "HouseNrExt")).Trim(), Find(receiver, "Zipcode") + " " + Find(receiver, "City"), Find(receiver, "Countrycode") };
                Labelled[barcode] = address[0];
                string contentType = printer.Contains("PDF") ? "application/pdf" : printer.Contains("JPG") ? "image/jpeg" : "image/gif";
                answers.Add(new XElement(LabelDomain + "ResponseShipment",
                    new XElement(LabelDomain + "Barcode", barcode),
                    new XElement(LabelDomain + "DownPartnerBarcode", ""), new XElement(LabelDomain + "DownPartnerID", ""), new XElement(LabelDomain + "DownPartnerLocation", ""),
                    new XElement(LabelDomain + "Labels", new XElement(LabelDomain + "Label",
                        new XElement(LabelDomain + "Content", Convert.ToBase64String(Draw(barcode, address.Where(l => l != "").ToArray(), contentType))),
                        new XElement(LabelDomain + "Contenttype", contentType), new XElement(LabelDomain + "Labeltype", "Label")))));
            }
            return answers;
        }

        static byte[] Draw(string barcode, string[] address, string contentType)
        {
            if (contentType == "application/pdf")
                return Pdf(barcode, address);
            using (var image = new Bitmap(600, 400))
            using (var g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, 16))
            using (var stream = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawString(string.Join("\n", address), font, Brushes.Black, 20, 20);
                int x = 20;
                foreach (char c in barcode)
                {
                    // Each bar's width comes only from its character's code, c % 3 + 2 pixels,
                    // followed by a gap of 4 pixels. For example, '3' is code 51, so 51 % 3 = 0
                    // gives a 2-pixel bar, and the next bar starts 6 pixels later. These stripes
                    // follow no barcode symbology, so a scanner cannot read them, unlike the
                    // barcode on labels from PostNL's service.
                    g.FillRectangle(Brushes.Black, x, 250, c % 3 + 2, 100);
                    x += c % 3 + 6;
                }
                g.DrawString(barcode, font, Brushes.Black, 20, 355);
                image.Save(stream, contentType == "image/jpeg" ? ImageFormat.Jpeg : ImageFormat.Gif);
                return stream.ToArray();
            }
        }

        /// <summary>A one-page PDF with the address and the barcode as text.</summary>
        static byte[] Pdf(string barcode, string[] address)
        {
            string text = "BT /F1 14 Tf 40 250 Td 18 TL " + string.Concat(address.Concat(new[] { "", barcode })
                .Select(l => "(" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj T* ")) + "ET";
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 420 298] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}
