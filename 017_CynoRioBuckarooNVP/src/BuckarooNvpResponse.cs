/*
 * Parses a reply in query-string form ("a=1&b=2") into the field dictionary, URL-decoding names
 * and values with HttpUtility.ParseQueryString; ParseResponse returns false when the parsed names
 * cannot form a dictionary.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Linq;
using System.Web;



namespace CynoRio.BuckarooNVP
{
    public class BuckarooNvpResponse : BuckarooNvpData
    {

        public BuckarooNvpResponse() : base()
        {
        }

        public BuckarooNvpResponse(string responseString)
        {
            Clear();
            ParseResponse(responseString);
        }

        public bool ParseResponse(string response)
        {
            bool ret = true;
            NameValueCollection qscoll = HttpUtility.ParseQueryString(response);
            try
            {
                dataDict.Clear();
                // A new dictionary replaces the old one, so references obtained earlier from
                // GetDataDictionary keep the cleared old instance. A segment without '=' yields a
                // null key that makes ToDictionary throw, which leaves the fields empty and
                // returns false. A repeated name arrives as one comma-joined value.
                dataDict = qscoll.Cast<string>().ToDictionary(p => p, p => qscoll[p]);
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }

    }
}
