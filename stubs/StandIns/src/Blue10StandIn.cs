// Stand-in for the Blue10 web service that 001 (ObvaTec) loads transactions into: SOAP 1.1
// LoadTransaction(subsidiary, efunction, b10functionxml). Challenges for Basic credentials, checks that
// the function XML is well-formed and the function known, keeps the loaded XML per subsidiary and
// answers what it did.
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.Xml.Linq;

namespace StandIns
{
    public class Blue10StandIn : SoapStandIn
    {
        static readonly XNamespace Ns = "http://www.blue10.com/webservices/";
        static readonly HashSet<string> Functions = new HashSet<string> { "AddPurchaseInvoice", "AddVendor", "AddGLAccount", "AddCostUnit", "GetDocuments" };

        readonly string userName, password;
        public readonly Dictionary<string, List<XElement>> Loaded = new Dictionary<string, List<XElement>>();

        /// <param name="userName">as the client sends it: DOMAIN\user, or user without a domain</param>
        public Blue10StandIn(string userName, string password)
        {
            this.userName = userName;
            this.password = password;
        }

        protected override bool Authorize(HttpListenerContext ctx)
        {
            return CheckBasic(ctx, userName, password);
        }

        protected override object Operation(HttpListenerContext ctx, XElement request)
        {
            if (request.Name != Ns + "LoadTransaction")
                throw new SoapFault("Client", "Unknown operation " + request.Name.LocalName);
            string subsidiary = Value(request, "subsidiary"), function = Value(request, "efunction");
            if (!Functions.Contains(function))
                throw new SoapFault("Client", "Unknown function " + function, "Function '" + function + "' is not known to Blue10");
            XElement document;
            try
            {
                document = XElement.Parse(Value(request, "b10functionxml"));
            }
            catch (XmlException ex)
            {
                throw new SoapFault("Client", "Function XML is not well-formed", ex.Message);
            }
            List<XElement> list;
            if (!Loaded.TryGetValue(subsidiary, out list))
                Loaded[subsidiary] = list = new List<XElement>();
            list.Add(document);
            string answer = "<Response><Status>OK</Status><Subsidiary>" + System.Security.SecurityElement.Escape(subsidiary) + "</Subsidiary><Function>"
                + function + "</Function><Root>" + document.Name.LocalName + "</Root><Count>" + list.Count + "</Count></Response>";
            return new XElement(Ns + "LoadTransactionResponse", new XElement(Ns + "LoadTransactionResult", answer));
        }
    }
}
