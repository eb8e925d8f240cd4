// Stand-in for the web shop's order status service that 029 (ZalroZa) posts <orderstatusrequest> to.
// Challenges for Basic credentials ("company,user" / password), knows the orders it was told about and
// answers <orderstatusresponse> with the order's status or an <errors> block.
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Xml;

namespace StandIns
{
    public class OrderStatusStandIn : HttpStandIn
    {
        readonly string userName, password;
        public readonly Dictionary<string, string> Orders = new Dictionary<string, string>();

        public OrderStatusStandIn(string userName, string password)
        {
            this.userName = userName;
            this.password = password;
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            if (!CheckBasic(ctx, userName, password))
                return;
            var doc = new XmlDocument();
            doc.LoadXml(body);
            XmlNode number = doc.SelectSingleNode("/orderstatusrequest/ordernumber");
            XmlNode correlation = doc.SelectSingleNode("/orderstatusrequest/correlationid");
            string order = number == null ? "" : number.InnerText;
            string status;
            string answer = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<orderstatusresponse><correlationid>"
                + SecurityElement.Escape(correlation == null ? "" : correlation.InnerText) + "</correlationid><ordernumber>" + SecurityElement.Escape(order) + "</ordernumber>";
            if (Orders.TryGetValue(order, out status))
                answer += "<status>" + SecurityElement.Escape(status) + "</status>";
            else
                answer += "<errors><error><errorcode>ORDER_NOT_FOUND</errorcode><message>Unknown order</message></error></errors>";
            Reply(ctx, 200, "application/xml", answer + "</orderstatusresponse>");
        }
    }
}
