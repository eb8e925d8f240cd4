/*
 * Builds an XML order-status request, POSTs it to the given URL with network credentials, and
 * turns the XML reply into a one-line status message. Every exception is caught, so failures come
 * back as message text rather than being thrown.
 */
using System;
using System.Xml;
using System.IO;
using System.Net;
using System.Text;

namespace ZalroZa.Maatwerk
{
    public class ZalroZa
    {
        //Retrieve actual order status.
        public string OrderStatus(string url, string company, string user, string password, string identifier, string weborderno)
        {
            string requestXml = null;
            // Every path below assigns this, so the method never returns null.
            string mRetVal = "";
           
            try
            {
                requestXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n";
                requestXml = requestXml + "<orderstatusrequest>\n";
                requestXml = requestXml + "  <correlationid>" + identifier + "</correlationid>\n";
                // Uses local time formatted by the current culture.
                requestXml = requestXml + "  <timestamp>" + DateTime.Now.ToString() + "</timestamp>\n";
                requestXml = requestXml + "  <ordernumber>" + weborderno + "</ordernumber>\n";
                requestXml = requestXml + "  <status></status>\n";
                requestXml = requestXml + "</orderstatusrequest>\n";

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";
                // The length must be the UTF-8 byte count, not the character count, because
                // StreamWriter writes UTF-8 by default.
                req.ContentLength = Encoding.UTF8.GetByteCount(requestXml);
                req.ContentType = "application/xml";
                req.Accept = "application/xml";
                // The user name is the company and user joined by a comma, e.g. "A" and "u1" give
                // "A,u1".
                req.Credentials = new NetworkCredential(company + "," + user, password);

                StreamWriter streamOut = new StreamWriter(req.GetRequestStream());
                streamOut.Write(requestXml);
                // Closing the writer flushes the body and closes the request stream, which must
                // happen before GetResponse.
                streamOut.Close();

                string response;
                // Non-success HTTP statuses throw WebException, which the outer catch turns into a
                // message.
                using (HttpWebResponse webResponse = (HttpWebResponse)req.GetResponse())
                using (StreamReader streamIn = new StreamReader(webResponse.GetResponseStream()))
                    response = streamIn.ReadToEnd();

                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.LoadXml(response);
                    
                    string uRetVal = "Geen status beschikbaar voor order: " + weborderno;
                    // When the status has text, the result is "ordernumber: status". If the
                    // ordernumber node is absent, the Value read throws and the outer catch
                    // handles it.
                    if (doc.SelectSingleNode("orderstatusresponse/status/text()") != null)
                    {
                        if (doc.SelectSingleNode("orderstatusresponse/status/text()").Value == "")
                        {
                            uRetVal = "Geen status beschikbaar voor order: " + doc.SelectSingleNode("orderstatusresponse/ordernumber/text()").Value;
                        }
                        else
                        {
                            uRetVal = doc.SelectSingleNode("orderstatusresponse/ordernumber/text()").Value + ": " + doc.SelectSingleNode("orderstatusresponse/status/text()").Value;
                        }
                    }
                    else if (doc.SelectSingleNode("orderstatusresponse/errors/error/errorcode/text()") != null)
                    {
                        uRetVal = "Foutcode: " + doc.SelectSingleNode("orderstatusresponse/errors/error/errorcode/text()").Value;
                    }
                    // If there is neither a status nor an error code, the default message with the
                    // requested order number is kept.
                    mRetVal = uRetVal;
                }
                catch (XmlException)
                {
                    // Only malformed response XML reaches this handler.
                    mRetVal = "Geen status beschikbaar.";
                }
            }
            catch (Exception e)
            {
                mRetVal = "An error occurred: " + e.Message;
            }

            return mRetVal;
        }
    }

    /// <summary>
    /// Declares the same OrderStatus signature as the class above.
    /// </summary>
    public interface IZalroZa
    {
        string OrderStatus(string url, string company, string user, string password, string identifier, string weborderno);
    }
}
