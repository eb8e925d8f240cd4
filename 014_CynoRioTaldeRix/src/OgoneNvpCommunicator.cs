/*
 * Posts one request's fields form-encoded to its transaction URL, blocks until the reply arrives
 * and turns the reply body into a new response object. Send reports success as a bool, and on
 * failure the exception messages are kept in HtmlError.
 */
using System;
using System.Net.Http;

namespace CynoRio.TaldeRix
{
  public class OgoneNvpCommunicator
  {
    private OgoneNvpRequest request;
    private OgoneNvpResponse response;
    private string htmlError;

    public string HtmlError
    {
      get
      {
        return htmlError;
      }
    }
    public OgoneNvpRequest Request
    {
      get
      {
        return request;
      }

      set
      {
        request = value;
      }
    }
    public OgoneNvpResponse Response
    {
      get
      {
        return response;
      }

      set
      {
        response = value;
      }
    }

    public bool Send()
    {
      bool result = false;
      htmlError = string.Empty;
      try
      {
        using (HttpClient client = new HttpClient())
        {
          FormUrlEncodedContent content = request.PostContent();
          // Blocking on .Result wraps task failures in an AggregateException, which the general
          // catch records. An error status code does not throw, and its body is parsed like any
          // other.
          string sResult = client.PostAsync( request.GetTransactionUrl(), content).Result.Content.ReadAsStringAsync().Result;
          // The answer is XML as it stands: the parser decodes the attribute values itself. Line
          // breaks are flattened to spaces.
          sResult = sResult.Replace("\n", " ");
          sResult = sResult.Replace("\r", " ");
          if( response != null)
          {
            // The previous response object is emptied, not only replaced, so any other holder of
            // it also sees it empty.
            response.Clear();
          }
          response = new OgoneNvpResponse(sResult);
          result = true;
        }
      }
      catch (System.Net.Http.HttpRequestException httpReqEx)
      {
        htmlError = GetExceptionString(httpReqEx);
        result = false;
      }
      catch (Exception ex)
      {
        htmlError = GetExceptionString(ex);
        result = false;
      }
      return result;
    }

    string GetExceptionString(Exception ee)
    {
      string result;
      if( ee == null)
      {
        result = "Empty";
      }
      else
      {
        result = ee.Message;
        if( ee.InnerException != null)
        {
          // Inner messages are appended recursively: an outer "A" with an inner "B" gives "A B".
          result += " " + GetExceptionString(ee.InnerException);
        }
      }
      return result;
    }
  } 
}
