// Stand-in for the Afterpay (acceptgirodienst) order management service v1 that 005 (VelreVel) calls:
// SOAP 1.1 RPC/encoded createInvoice, cancelOrder, refundInvoice. Knows the merchant's password and the
// orders it was seeded with; keeps invoices, cancellations and refunded lines; answers OrderManagementResult
// (result 0, or a failure with field name and text).
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace StandIns
{
    public class AfterpayV1StandIn : SoapStandIn
    {
        static readonly XNamespace Ns = "https://www.acceptgirodienst.nl/services/management/";
        static readonly XNamespace Ad3 = "http://transfair.nl/ad3";

        public class Order
        {
            public string Number, Invoice;
            public int Amount, Refunded;
            public bool Cancelled;
            public List<XElement> RefundedLines = new List<XElement>();
        }

        readonly int merchantId;
        readonly string password;
        public readonly Dictionary<string, Order> Orders = new Dictionary<string, Order>();

        public AfterpayV1StandIn(int merchantId, string password)
        {
            this.merchantId = merchantId;
            this.password = password;
        }

        public void AddOrder(string number, int amountInCents)
        {
            Orders[number] = new Order { Number = number, Amount = amountInCents };
        }

        /// <summary>The element an encoded reference (href="#id") points at, or the element itself.</summary>
        static XElement Resolve(XElement e)
        {
            XAttribute href = e == null ? null : e.Attribute("href");
            if (href == null)
                return e;
            return e.Document.Root.Descendants().First(x => (string)x.Attribute("id") == href.Value.TrimStart('#'));
        }

        protected override object Operation(HttpListenerContext ctx, XElement request)
        {
            string op = request.Name.LocalName;
            string number = Value(request, "ordernumber"), invoice = Value(request, "invoicenumber");
            Order order;
            Orders.TryGetValue(number, out order);
            string field = "", failure = "";
            int code = 0;
            if (Value(request, "merchantId") != merchantId.ToString() || Value(request, "password") != password)
            {
                code = 1; field = "password"; failure = "Invalid merchant or password";
            }
            else if (order == null || order.Cancelled)
            {
                code = 2; field = "ordernumber"; failure = "Unknown or cancelled order " + number;
            }
            else if (op == "createInvoice")
            {
                if (order.Invoice != null && order.Invoice != invoice)
                {
                    code = 2; field = "invoicenumber"; failure = "Order already invoiced as " + order.Invoice;
                }
                else
                    order.Invoice = invoice;
            }
            else if (op == "cancelOrder")
            {
                if (order.Invoice != null)
                {
                    code = 2; field = "ordernumber"; failure = "Invoiced orders cannot be cancelled";
                }
                else
                    order.Cancelled = true;
            }
            else if (op == "refundInvoice")
            {
                XElement lines = Resolve(Child(Resolve(Child(request, "r")), "orderlines"));
                int amount = lines == null ? 0 : lines.Elements().Select(Resolve).Sum(l => int.Parse(Value(l, "bedrag_incl_btw")));
                if (order.Invoice != invoice)
                {
                    code = 2; field = "invoicenumber"; failure = "Invoice " + invoice + " not registered for this order";
                }
                else if (amount <= 0 || amount > order.Amount - order.Refunded)
                {
                    code = 2; field = "orderlines"; failure = "Refund amount " + amount + " not possible";
                }
                else
                {
                    order.Refunded += amount;
                    order.RefundedLines.AddRange(lines.Elements().Select(Resolve));
                }
            }
            else
                throw new SoapFault("Client", "Unknown operation " + op);

            XElement Encoded(string name, string type, object value) { return new XElement(name, new XAttribute(Xsi + "type", type), value); }
            return new XElement(Ns + (op + "Response"), new XAttribute(XNamespace.Xmlns + "ad3", Ad3), new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
                Encoded(op + "Return", "ad3:OrderManagementResult",
                    new object[] { Encoded("result", "xsd:int", code),
                        Encoded("failures", "ad3:OrderManagementFailure", new object[] { Encoded("fieldname", "xsd:string", field), Encoded("failure", "xsd:string", failure) }) }));
        }
    }
}
