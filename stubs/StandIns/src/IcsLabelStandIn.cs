// Stand-in for the ICS (icsvertex) label request web service that 007 (TordaLia) calls: ASMX-style
// SOAP 1.1 document/literal p_WebserviceBeschikbaarLng, p_StandaardRequestStr, p_PrintRequestWrs,
// p_PrintRequestExtendedWrs. Challenges for Basic credentials, answers a label request with a Base64
// result XML computed from the request and keeps the requests for reprints.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace StandIns
{
    public class IcsLabelStandIn : SoapStandIn
    {
        static readonly XNamespace Ns = "http://www.icsvertex.nl/ICS_VRZ_Request";

        readonly string userName, password;
        int counter;
        /// <summary>The requests labelled so far: request id, and account + order number.</summary>
        public readonly Dictionary<string, string> Requests = new Dictionary<string, string>();
        public readonly List<string> Reprints = new List<string>();

        public IcsLabelStandIn(string userName, string password)
        {
            this.userName = userName;
            this.password = password;
        }

        protected override bool Authorize(HttpListenerContext ctx)
        {
            return CheckBasic(ctx, userName, password);
        }

        static string Find(XElement doc, string name)
        {
            XElement e = doc.DescendantsAndSelf().FirstOrDefault(x => x.Name.LocalName == name);
            return e == null ? "" : e.Value;
        }

        XElement Result(string op, bool success, string reason)
        {
            return new XElement(Ns + (op + "Response"), new XElement(Ns + (op + "Result"),
                new XElement(Ns + "vSuccessBln", success ? "true" : "false"),
                new XElement(Ns + "vResultsObl", new XElement(Ns + "string", reason)),
                new XElement(Ns + "vResultBln", "true"),
                new XElement(Ns + "vResultLng", success ? 1 : 0),
                new XElement(Ns + "vTimestampDat", DateTime.Now.ToString("s"))));
        }

        protected override object Operation(HttpListenerContext ctx, XElement request)
        {
            string op = request.Name.LocalName;
            switch (op)
            {
                case "p_WebserviceBeschikbaarLng":
                    return new XElement(Ns + (op + "Response"), new XElement(Ns + (op + "Result"), 1));
                case "p_StandaardRequestStr":
                    XElement result;
                    try
                    {
                        XElement doc = XElement.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(Value(request, "pv_RequestAsBase64Str"))));
                        string order = Find(doc, "CustomerOrderNumber"), account = Find(doc, "ShippingAgentAccount");
                        if (order == "")
                            throw new XmlException("CustomerOrderNumber missing");
                        string id = "ICS" + (++counter).ToString("D14");
                        Requests[id] = account + "/" + order;
                        result = new XElement("Result", new XElement("Status", "OK"), new XElement("FileName", Value(request, "pv_FilenameStr")),
                            new XElement("RequestId", id), new XElement("CustomerOrderNumber", order), new XElement("LabelId", id + "-1"));
                    }
                    catch (Exception ex)
                    {
                        result = new XElement("Result", new XElement("Status", "ERROR"), new XElement("Message", ex.Message));
                    }
                    return new XElement(Ns + (op + "Response"), new XElement(Ns + (op + "Result"),
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(result.ToString(SaveOptions.DisableFormatting)))));
                case "p_PrintRequestWrs":
                    string barcode = Value(request, "pv_BarcodeStr");
                    if (!Requests.ContainsKey(barcode))
                        return Result(op, false, "Request " + barcode + " unknown");
                    Reprints.Add(barcode);
                    return Result(op, true, "Reprint of " + barcode + " queued");
                case "p_PrintRequestExtendedWrs":
                    string key = Value(request, "pv_ShippingAgentAccountStr") + "/" + Value(request, "pv_CustomerOrderNumberStr");
                    string found = Requests.Where(r => r.Value == key).Select(r => r.Key).FirstOrDefault();
                    if (found == null)
                        return Result(op, false, "No request for " + key);
                    Reprints.Add(found + ":" + Value(request, "pv_RequestedLabelsStr"));
                    return Result(op, true, "Reprint of " + found + " queued");
                default:
                    throw new SoapFault("Client", "Unknown operation " + op);
            }
        }
    }
}
