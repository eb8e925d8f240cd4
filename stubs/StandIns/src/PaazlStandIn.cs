// Stand-in for the Paazl order SOAP service (namespace http://www.paazl.com/schemas/matrix) that 019
// (CyvaZo) calls: order, shippingOption, commitOrder, changeOrder, generateImageLabels. Checks the hash
// (upper-case hex SHA-1 of webshop id + password + reference), keeps pending and committed orders,
// offers shipping options per country and draws one image per label of a committed order.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace StandIns
{
    public class PaazlStandIn : SoapStandIn
    {
        static readonly XNamespace Ns = "http://www.paazl.com/schemas/matrix";

        public class Order
        {
            public string Reference, Country, Option, CustomerName, Street, Housenumber, Zipcode, City;
            public int? MaxLabels;
            public bool Committed;
        }

        readonly int webshop;
        readonly string password;
        public readonly Dictionary<string, Order> Orders = new Dictionary<string, Order>();

        public PaazlStandIn(int webshop, string password)
        {
            this.webshop = webshop;
            this.password = password;
        }

        string Hash(string reference)
        {
            using (var sha1 = SHA1.Create())
                return BitConverter.ToString(sha1.ComputeHash(Encoding.ASCII.GetBytes(webshop + password + reference))).Replace("-", "");
        }

        static XElement Error(int code, string message)
        {
            return new XElement(Ns + "error", new XElement(Ns + "code", code), new XElement(Ns + "message", message));
        }

        static string[] Options(string country)
        {
            switch (country)
            {
                case "NL": return new[] { "SERVICE_POINT", "AVG", "DPD" };
                case "BE": return new[] { "SERVICE_POINT", "BPACK_HOME" };
                case "DE": return new[] { "DHL_DE_PAKET" };
                default: return new[] { "DHL_DE_WELTPAKET" };
            }
        }

        protected override object Operation(HttpListenerContext ctx, XElement request)
        {
            string op = request.Name.LocalName.Replace("Request", "");
            string reference = Value(request, "orderReference");
            Order order;
            Orders.TryGetValue(op == "commitOrder" ? Value(request, "pendingOrderReference") : reference, out order);
            object answer;
            if (Value(request, "webshop") != webshop.ToString())
                answer = Error(1001, "Unknown webshop");
            else if (op != "generateImageLabels" && Value(request, "hash") != Hash(op == "commitOrder" ? Value(request, "pendingOrderReference") : reference))
                answer = Error(1002, "Invalid hash");
            else
                answer = Answer(op, request, reference, order);
            if (op == "shippingOption" || op == "generateImageLabels")
                return new XElement(Ns + (op + "Response"), answer);
            return new XElement(Ns + (op + "Response"), answer ?? new XElement(Ns + "success"));
        }

        /// <summary>The answer's content; null is success for the order-saving operations.</summary>
        object Answer(string op, XElement request, string reference, Order order)
        {
            switch (op)
            {
                case "order":
                    if (Orders.ContainsKey(reference))
                        return Error(1003, "Order reference " + reference + " already exists");
                    Orders[reference] = new Order { Reference = reference };
                    return null;
                case "shippingOption":
                    if (order == null || order.Committed)
                        return Error(1004, "No pending order " + reference);
                    order.Country = Value(request, "country");
                    return new XElement(Ns + "shippingOptions", Options(order.Country).Select(o =>
                        new XElement(Ns + "shippingOption", new XElement(Ns + "type", o))));
                case "commitOrder":
                    XElement method = Child(request, "shippingMethod"), address = Child(request, "shippingAddress");
                    // the schema's default country is left out of the message
                    string country = Child(address, "country") == null ? "NL" : Value(address, "country");
                    if (order == null || order.Committed)
                        return Error(1004, "No pending order " + Value(request, "pendingOrderReference"));
                    if (!Options(country).Contains(Value(method, "option")))
                        return Error(1005, "Shipping option " + Value(method, "option") + " not available");
                    Orders.Remove(order.Reference);
                    order.Reference = reference;
                    order.Committed = true;
                    order.Option = Value(method, "option");
                    order.MaxLabels = Child(method, "maxLabels") == null ? (int?)null : int.Parse(Value(method, "maxLabels"));
                    order.CustomerName = Value(address, "customerName");
                    order.Street = Value(address, "street");
                    order.Housenumber = Value(address, "housenumber");
                    order.Zipcode = Value(address, "zipcode");
                    order.City = Value(address, "city");
                    order.Country = country;
                    Orders[reference] = order;
                    return null;
                case "changeOrder":
                    if (order == null || !order.Committed)
                        return Error(1004, "No committed order " + reference);
                    // changeOrder here copies only the customer name; the rest of the new shipping
                    // address in the request is ignored.
                    order.CustomerName = Value(Child(request, "shippingAddress"), "customerName");
                    return null;
                case "generateImageLabels":
                    var labels = new List<XElement>();
                    foreach (XElement o in request.Elements().Where(e => e.Name.LocalName == "order"))
                    {
                        Order labelled;
                        string labelReference = Value(o, "orderReference");
                        if (Value(o, "hash") != Hash(labelReference))
                            return Error(1002, "Invalid hash for order " + labelReference);
                        if (!Orders.TryGetValue(labelReference, out labelled) || !labelled.Committed)
                            return Error(1004, "No committed order " + labelReference);
                        for (int i = 1; i <= (labelled.MaxLabels ?? 1); i++)
                            labels.Add(new XElement(Ns + "label", Convert.ToBase64String(Draw(labelled, i))));
                    }
                    return labels;
                default:
                    throw new SoapFault("Client", "Unknown operation " + op);
            }
        }

        /// <summary>
        /// Draws a plain placeholder JPEG with the address text; the bars below it come from each
        /// reference character modulo 3 and encode no barcode symbology, unlike a carrier label.
        /// </summary>
        static byte[] Draw(Order order, int number)
        {
            using (var image = new Bitmap(400, 600))
            using (var g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, 14))
            using (var stream = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawRectangle(Pens.Black, 5, 5, 389, 589);
                string text = order.Option + "  label " + number + "\n\n" + order.CustomerName + "\n" + order.Street + " " + order.Housenumber
                    + "\n" + order.Zipcode + " " + order.City + "\n" + order.Country + "\n\nOrder " + order.Reference;
                g.DrawString(text, font, Brushes.Black, new RectangleF(20, 20, 360, 400));
                int x = 50;
                foreach (char c in order.Reference)
                {
                    g.FillRectangle(Brushes.Black, x, 450, c % 3 + 1, 100);
                    x += c % 3 + 4;
                }
                image.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }
    }
}
