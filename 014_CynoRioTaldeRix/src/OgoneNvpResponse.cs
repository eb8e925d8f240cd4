/*
 * Holds one gateway answer: each attribute of the root ncresponse element becomes a field under
 * its own name, without upper-casing. When the text is not XML or has another root, the fields
 * hold only ACAERROR entries with the raw text and, for a parse error, its message.
 */
using System;

using System.Xml;

namespace CynoRio.TaldeRix
{
  public class OgoneNvpResponse : OgoneNvpData
  {
    public OgoneNvpResponse()
      : base()
    {
    }

    public OgoneNvpResponse(string responseString)
      : base()
    {
      Clear();
      ParseResponse(responseString);
    }

    public bool ParseResponse(string response)
    {
      dataDict.Clear();
      XmlDocument doc = new XmlDocument();
      // External resources that the XML refers to are not fetched.
      doc.XmlResolver = null;
      try
      {
        doc.LoadXml(response);
        XmlNode nodeAnswer = doc.SelectSingleNode("ncresponse");
        if( nodeAnswer == null)
        {
          dataDict.Add("ACAERROR", "No valid nsresponse in " + response);
          return false;
        }
        foreach (XmlAttribute attr in nodeAnswer.Attributes)
        {
          dataDict.Add(attr.Name, attr.Value);
        }

      }
      catch (Exception ee)
      { 
        dataDict.Add("ACAERROR", "No valid nsresponse in " + response);
        dataDict.Add("ACAERROR2", ee.Message );
        return false;
      }
      return true;
    }

  } 
}
