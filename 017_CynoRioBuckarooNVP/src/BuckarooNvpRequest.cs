/*
 * Builds the outgoing request: AddBasicData merges another object's fields, with that object's
 * values winning, and PostContent form-encodes every stored field, including brq_signature once
 * the request has been signed.
 */
using System.Net.Http;
using System.Windows.Forms;


namespace CynoRio.BuckarooNVP
{
    public class BuckarooNvpRequest : BuckarooNvpBasicData
    {
        public BuckarooNvpRequest() : base()
        {

        }

        public void AddBasicData(BuckarooNvpBasicData data)
        {
            Combine(data);
        }

        public FormUrlEncodedContent PostContent()
        {
            return new FormUrlEncodedContent(dataDict);
        }
    }
}
