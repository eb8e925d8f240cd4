// Stand-in for the Adyen SOAP Payment service that 022 (ObdaLio) calls: refund and cancelOrRefund.
// Challenges for Basic credentials, knows the payments (pspReference, amount) it was seeded with, gives
// a new pspReference per modification and a fault for an unknown original reference or a cancelled payment.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace StandIns
{
    public class AdyenStandIn : SoapStandIn
    {
        static readonly XNamespace Ns = "http://payment.services.adyen.com";

        public class Payment
        {
            public string PspReference;
            public long Amount, Refunded;
            public bool Cancelled;
        }

        readonly string userName, password, merchantAccount;
        long counter = 8800000000000000;
        public readonly Dictionary<string, Payment> Payments = new Dictionary<string, Payment>();

        public AdyenStandIn(string userName, string password, string merchantAccount)
        {
            this.userName = userName;
            this.password = password;
            this.merchantAccount = merchantAccount;
        }

        public void AddPayment(string pspReference, long amountInMinorUnits)
        {
            Payments[pspReference] = new Payment { PspReference = pspReference, Amount = amountInMinorUnits };
        }

        protected override bool Authorize(HttpListenerContext ctx)
        {
            return CheckBasic(ctx, userName, password);
        }

        protected override object Operation(HttpListenerContext ctx, XElement request)
        {
            string op = request.Name.LocalName;
            XElement modification = Child(request, "modificationRequest");
            if (op != "refund" && op != "cancelOrRefund")
                throw new SoapFault("Client", "Unknown operation " + op);
            if (Value(modification, "merchantAccount") != merchantAccount)
                throw new SoapFault("Client", "security 901 Invalid Merchant Account");
            Payment payment;
            if (!Payments.TryGetValue(Value(modification, "originalReference"), out payment))
                throw new SoapFault("Client", "validation 167 Original pspReference required for this operation");
            if (payment.Cancelled)
                throw new SoapFault("Client", "validation Payment already cancelled");
            if (op == "refund")
            {
                XElement amount = Child(modification, "modificationAmount");
                long value = amount == null ? 0 : long.Parse(Value(amount, "value"));
                // This stub settles a refund at once and faults on a bad amount. Adyen only
                // acknowledges a modification in its answer and reports the outcome later by
                // notification.
                if (value <= 0 || value > payment.Amount - payment.Refunded)
                    throw new SoapFault("Client", "validation 137 Invalid amount specified");
                payment.Refunded += value;
            }
            else
                payment.Cancelled = true;
            return new XElement(Ns + (op + "Response"), new XElement(Ns + (op + "Result"),
                new XElement(Ns + "pspReference", ++counter), new XElement(Ns + "response", "[" + op + "-received]")));
        }
    }
}
