// Base of the SOAP 1.1 stand-ins: takes the operation element out of the request envelope, hands it to
// the service class and wraps its answer, or a SoapFault it throws, in a response envelope. Not a real
// service itself.
using System;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace StandIns
{
    /// <summary>A SOAP fault the service answers with (HTTP 500).</summary>
    public class SoapFault : Exception
    {
        public readonly string Code;
        public readonly object Detail;

        public SoapFault(string code, string message, object detail = null) : base(message)
        {
            Code = code;
            Detail = detail;
        }
    }

    public abstract class SoapStandIn : HttpStandIn
    {
        public static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        public static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            if (!Authorize(ctx))
                return;
            XElement request = XDocument.Parse(body).Root.Element(Soap + "Body").Elements().First();
            int status = 200;
            object answer;
            try
            {
                answer = Operation(ctx, request);
            }
            catch (SoapFault fault)
            {
                status = 500;
                answer = new XElement(Soap + "Fault", new XElement("faultcode", "soap:" + fault.Code),
                    new XElement("faultstring", fault.Message), fault.Detail == null ? null : new XElement("detail", fault.Detail));
            }
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XAttribute(XNamespace.Xmlns + "xsi", Xsi), new XElement(Soap + "Body", answer));
            Reply(ctx, status, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>Checks the credentials before the request is read; answers itself when they fail.</summary>
        protected virtual bool Authorize(HttpListenerContext ctx)
        {
            return true;
        }

        /// <summary>The answer to one operation: the response element (or elements) of the body.</summary>
        protected abstract object Operation(HttpListenerContext ctx, XElement request);

        /// <summary>The text of the request's child element with this local name, "" when absent.</summary>
        protected static string Value(XElement parent, string localName)
        {
            XElement e = parent == null ? null : parent.Elements().FirstOrDefault(x => x.Name.LocalName == localName);
            return e == null ? "" : e.Value;
        }

        protected static XElement Child(XElement parent, string localName)
        {
            return parent == null ? null : parent.Elements().FirstOrDefault(x => x.Name.LocalName == localName);
        }
    }
}
