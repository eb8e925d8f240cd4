// Replacement for the Klarna REST client library's transport (Klarna.Rest.Transport), written from how
// 008 (GaldeNix) calls it: a connector that sends JSON over HTTPS with Basic authentication, and the
// exception an error answer becomes.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Klarna.Rest.Transport
{
    /// <summary>Sends one request to the Klarna API.</summary>
    public interface IConnector
    {
        /// <summary>The API's base address, e.g. https://api.klarna.com/.</summary>
        Uri BaseUrl { get; }

        /// <summary>
        /// Sends the JSON body (or none) to the absolute URL and gives the answer's body. An error
        /// status throws ApiException.
        /// </summary>
        string Send(string method, string url, string body);
    }

    public static class ConnectorFactory
    {
        public static IConnector Create(string merchantId, string sharedSecret, Uri baseUrl)
        {
            return new BasicConnector(merchantId, sharedSecret, baseUrl);
        }
    }

    /// <summary>An error answer of the API: its status and the service's messages.</summary>
    public class ApiException : Exception
    {
        public ApiException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    internal class BasicConnector : IConnector
    {
        readonly string authorization;

        public BasicConnector(string merchantId, string sharedSecret, Uri baseUrl)
        {
            BaseUrl = baseUrl;
            authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(merchantId + ":" + sharedSecret));
        }

        public Uri BaseUrl { get; private set; }

        public string Send(string method, string url, string body)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Accept = "application/json";
            request.Headers[HttpRequestHeader.Authorization] = authorization;
            if (body != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(body);
                request.ContentType = "application/json";
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(data, 0, data.Length);
            }
            else if (method == "POST")
                request.ContentLength = 0;
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                    return reader.ReadToEnd();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                using (var response = (HttpWebResponse)ex.Response)
                using (var reader = new StreamReader(response.GetResponseStream()))
                    throw Error(response.StatusCode, reader.ReadToEnd(), ex);
            }
        }

        static ApiException Error(HttpStatusCode status, string body, Exception inner)
        {
            string code = null, message = status.ToString();
            try
            {
                JObject error = JObject.Parse(body);
                code = (string)error["error_code"];
                var messages = error["error_messages"] as JArray;
                if (messages != null && messages.Count > 0)
                    message = string.Join("; ", messages.Select(m => (string)m));
            }
            catch (Exception)
            {
            }
            return new ApiException(string.Format("{0} ({1}): {2}", (int)status, code ?? status.ToString(), message), inner);
        }
    }
}
