/*
 * Posts every stored field as its form body, signature included; the mode, base URL and operation
 * are not sent.
 */
using System.Net.Http;

namespace CynoRio.TaldeRix
{
  public class OgoneNvpRequest : OgoneNvpBasicData
  {
    public OgoneNvpRequest()
      : base()
    { 
    }


    public void AddBasicData(OgoneNvpBasicData data)
    {
      Combine(data);
    }

    public FormUrlEncodedContent PostContent()
    {
      return new FormUrlEncodedContent(dataDict);
    }

    
  } 
}
