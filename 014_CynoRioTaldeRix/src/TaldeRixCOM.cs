/*
 * Wraps one refunder behind properties and methods of simple types: strings, ints, bools and a
 * small enum. Most properties forward to the refunder, but a few reading ones also act:
 * RequestString builds and signs a refund request, and RefundInfoString posts a query. After
 * HandleRefund, callers read the results through LastErrorCode, LastErrorMessage and
 * ApiErrorMessage. They can also walk the fields of the request, refund info or response with
 * MoveFirstInto, GetCurrentKey, GetCurrentValue and MoveNext, then call Cleanup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CynoRio.TaldeRix
{
  public class TaldeRixCOM
  {
    private OgoneNvpRefunder refunder;
    private string logFileName;
    private string baseURL;
    /// <summary>
    /// Walk state shared by MoveFirstInto, MoveNext, the current getters and Cleanup; only one data
    /// set can be walked at a time.
    /// </summary>
    private Dictionary<string, string>.Enumerator dictEnum;
    private Dictionary<string, string> datadict;

    public TaldeRixCOM()
    {
      refunder = new OgoneNvpRefunder();
      Amount = 0;
    }

    /// <summary>
    /// Empties the previous answers and resets the amount; credentials, identifiers, key and
    /// logging are kept.
    /// </summary>
    public void Initialize()
    {
      if (refunder.Response != null)
      {
        refunder.Response.Clear();
      }
      if (refunder.RefundInfo != null)
      {
        refunder.RefundInfo.Clear();
      }
      Amount = 0;
    }


    #region COM boundary 
    /// <summary>
    /// Forwarded to the refunder, which uses it as the URL in Other mode.
    /// </summary>
    public string BaseURL
    {
      get
      {
        return refunder.BaseURL;
      }
      set
      {
        refunder.BaseURL = value;
      }
    }
    /// <summary>
    /// This class's enum lists Test before Live, unlike the refunder's, so values are mapped by
    /// name; a plain cast would swap them.
    /// </summary>
    public Mode TestAccount
    {
      get
      {
        if (refunder.OperatingMode == OgoneNvpBasicData.Mode.Test)
        {
          return Mode.Test;
        }
        else if( refunder.OperatingMode == OgoneNvpBasicData.Mode.Live)
        {
          return Mode.Live;
        }
        return Mode.Other;
      }
      set
      {
        if( value == Mode.Test)
        {
          refunder.OperatingMode = OgoneNvpBasicData.Mode.Test;
        }
        if( value == Mode.Live)
        {
          refunder.OperatingMode = OgoneNvpBasicData.Mode.Live;
        }
        if( value == Mode.Other)
        {
          refunder.OperatingMode = OgoneNvpBasicData.Mode.Other;
        }
      }
    }

    public string PspId
    {
      get
      {
        return refunder.PspId;
      }
      set
      {
        refunder.PspId = value;
      }
    }

    public int Amount
    {
      get
      {
        return refunder.Amount;
      }
      set
      {
        refunder.Amount = value;
      }
    }

    // Exposing Response is not needed, use methods
    // here for walking over data
    // MoveFirstInto
    // MoveNext
    // Cleanup
    public string PayIdSub
    {
      get
      {
        return refunder.PayIdSub;
      }
      set
      {
        refunder.PayIdSub = value;
      }
    }

    /// <summary>
    /// Write-only, so the key cannot be read back through this class.
    /// </summary>
    public string PreSharedKey
    {
      set
      {
        refunder.PreSharedKey = value;
      }
      
    }

    public string LastErrorMessage
    {
      get
      {
        return refunder.LastErrorMessage;
      }
    }
    public int LastErrorCode
    {
      get
      {
        return refunder.LastErrorCode;
      }
    }

    public string OrderId
    {
      set
      {
        refunder.OrderId = value;
      }
      get
      {
        return refunder.OrderId;
      }
    }
    public string PayId
    {
      set
      {
        refunder.PayId = value;
      }
      get
      {
        return refunder.PayId;
      }
    }

    public string UserId
    {
      get
      {
        return refunder.UserId;
      }
      set
      {
        refunder.UserId = value;
      }
    }
    public string Password
    {
      get
      {
        return refunder.Password;
      }
      set
      {
        refunder.Password = value;
      }
    }

    public string RequestString
    {
      get
      {
        // Reading this has a side effect: the refunder's request is rebuilt and signed from the
        // current properties.
        refunder.PrepareRefund();
        return refunder.GetRequestString();
      }
    }

    public string RefundInfoString
    {
      get
      {
        // Reading this posts a query to the gateway and blocks until it answers.
        refunder.RetrieveRefundInfo();
        return refunder.GetRefundInfoString();
      }
    }

    public string ResponseString
    {
      get
      {
        return refunder.GetResponseString();
      }
    }

    public bool HandleRefund()
    {
      return refunder.Handle();
    }

    public string ApiErrorMessage()
    {
      if( refunder.Response == null)
      {
        return "Response is null";
      }
      // Returns empty text when the answer has no NCERRORPLUS field.
      return refunder.Response.GetValue("NCERRORPLUS");
    }

    public string LogFileName
    {
      get
      {
        return refunder.LogFile;
      }
      set
      {
        logFileName = value;
        // An empty name turns logging off, and any other name turns it on for that file. The
        // getter reads the refunder, not this field.
        if( logFileName == string.Empty)
        {
          refunder.EnableLogging = false;
          refunder.LogFile = string.Empty;
        }
        else
        {
          refunder.LogFile = logFileName;
          refunder.EnableLogging = true;
        }
      }
    }

    /// <summary>
    /// The currency the refund request carries; EUR unless set.
    /// </summary>
    public string CurrencyString
    {
      set
      {
        refunder.Currency = value;
      }
    }

    public string NofiticationReference
    {
      get
      {
        // A null reference reads as empty text.
        if( refunder.NotificationReference == null)
        {
          return string.Empty;
        }
        return refunder.NotificationReference;
      }
      set
      {
        refunder.NotificationReference = value;
      }
    }


      
    public enum Mode
    {
      Test,
      Live,
      Other
    }

    public bool MoveFirstInto(int wat)
    {
      OgoneNvpData d = null;
      // 0 selects the last request, 1 the refund info and 2 the refund answer; any other value
      // finds nothing and returns false.
      switch(wat)
      {
        case 0:
        d = refunder.Request;
        break;
        case 1:
        d = refunder.RefundInfo;
        break;
        case 2:
        d = refunder.Response;
        break;
      }
      if( d == null)
      {
        datadict = null;
        return false;
      }
      // This is the live dictionary, so changing that object during the walk makes MoveNext throw.
      datadict = d.GetDataDictionary();
      if( datadict.Count == 0)
      {
        return false;
      }
      dictEnum = datadict.GetEnumerator();
      // True means the first entry is current: GetCurrentKey and GetCurrentValue read it, and
      // MoveNext advances and returns false past the end.
      return dictEnum.MoveNext();      
    }

    public string GetCurrentKey()
    {
      return (dictEnum.Current.Key);
    }

    public string GetCurrentValue()
    {
      return dictEnum.Current.Value;
    }

    public bool MoveNext()
    {
      return dictEnum.MoveNext();
    }

    public void Cleanup()
    {
      datadict = null; 
      // Disposing the enumerator ends the walk; a new walk needs MoveFirstInto.
      dictEnum.Dispose();
    }
    #endregion

    public string CryptoProv
    {
      get
      {
        switch (refunder.CryptoProv)
        {
          case OgoneSigner.CryptoProv.SHA1:
          return "SHA1";
          case OgoneSigner.CryptoProv.SHA256:
          return "SHA256";
          case OgoneSigner.CryptoProv.SHA512:
          return "SHA512";
        }
        return "SHA1";
      }
      set
      {
        // Matching ignores case, and any name other than SHA1, SHA256 or SHA512 falls back to
        // SHA1; the getter also reports SHA1 for an unknown value.
        string x = value.ToUpper();
        if( x == "SHA1")
        {
          refunder.CryptoProv = OgoneSigner.CryptoProv.SHA1;
        }
        else if( x == "SHA256")
        {
          refunder.CryptoProv = OgoneSigner.CryptoProv.SHA256;
        }
        else if (x == "SHA512")
        {
          refunder.CryptoProv = OgoneSigner.CryptoProv.SHA512;
        }
        else
        {
          refunder.CryptoProv = OgoneSigner.CryptoProv.SHA1;
        }
      }
    }
  } 
}
