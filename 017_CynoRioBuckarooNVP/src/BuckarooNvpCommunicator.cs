/*
 * Sends a request's fields as a form-encoded POST to the request's transaction URL and parses the
 * reply body into a new BuckarooNvpResponse. Request must be set before either send method is
 * called. Send blocks, turns any exception or non-success status into false, and leaves the
 * exception message in HtmlError. SendAsync lets exceptions reach the awaiting caller and does not
 * check the status code. Both set TLS 1.2 through ServicePointManager, which is process-wide and
 * therefore also affects other connections in the program.
 */
using System;
using System.Windows.Forms;
using System.Net.Http;
using System.Threading.Tasks;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using System.Net.Security;
using System.Net;

namespace CynoRio.BuckarooNVP
{
    public class BuckarooNvpCommunicator
    {
        BuckarooNvpRequest request;
        BuckarooNvpResponse response;
        /// <summary>
        /// Cleared at the start of every Send and set only by Send's catch; SendAsync never changes
        /// it.
        /// </summary>
        string htmlError;

        public string HtmlError { get { return htmlError; } }

        public BuckarooNvpRequest Request
        {
            set { request = value; }
            get { return request; }
        }
        public BuckarooNvpResponse Response
        {
            set { response = value; }
            get { return response; }
        }

        /// <summary>
        /// Callers await the returned task: Response is replaced once the post completes, and a
        /// failure comes back through the task.
        /// </summary>
        public async Task SendAsync()
        {
            using (HttpClient client = new HttpClient())
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                FormUrlEncodedContent content = request.PostContent();
                HttpResponseMessage responseClient = await client.PostAsync(request.GetTransactionUrl(), content);
                string resultContent = await responseClient.Content.ReadAsStringAsync();
                // Clearing the old response first means that any other code still holding that
                // object sees it empty rather than holding stale fields; the field then points to
                // a fresh object.
                if (response != null)
                {
                    response.Clear();
                }
                this.response = new BuckarooNvpResponse(resultContent);
            }
        }

        public bool Send()
        {
            bool ret = false;
            // Resetting here keeps a message from an earlier failed Send from being reported after
            // a successful one.
            htmlError = String.Empty;
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    FormUrlEncodedContent content = request.PostContent();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Blocking on .Result wraps a failure of the post in an AggregateException, so
                    // htmlError can hold that wrapper's message rather than the inner one.
                    var responseClient = client.PostAsync(request.GetTransactionUrl(), content).Result;
                    // A non-success HTTP status throws here and gives false, as any exception does.
                    responseClient.EnsureSuccessStatusCode();
                    string resultContent = responseClient.Content.ReadAsStringAsync().Result;
                    if (response != null)
                    {
                        response.Clear();
                    }
                    this.response = new BuckarooNvpResponse(resultContent);
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                htmlError = ex.Message;
                ret = false;
            }
            return ret;
        }

    }
}
