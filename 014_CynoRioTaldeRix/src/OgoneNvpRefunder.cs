/*
 * Runs a refund against the payment gateway and keeps the results. The caller sets the
 * credentials, payment or order identifiers, amount, key, mode and logging, then calls Handle.
 * Handle builds and signs a maintenance request through PrepareRefund, posts it with a new
 * communicator and turns the answer's STATUS into LastErrorCode and LastErrorMessage.
 * RetrieveRefundInfo separately posts an unsigned query for the same identifiers and keeps its
 * answer in RefundInfo. Each of these calls replaces the request held in req, so Request and
 * GetRequestString show the last one built.
 */
using System.Net.NetworkInformation ;

namespace CynoRio.TaldeRix
{
  public class OgoneNvpRefunder
  {
    private string pspId;
    private string userId ;
    private string password;
    private string payId;
    private string orderId;
    private int amount;
    private string operation ;
    private string currency;
    private string presharedkey;
    private string payIdSub;
    private string lastErrorMessage;
    private int lastErrorCode;
    private bool enableLogging;
    private string logFile;
    private string notificationReference;
    private string baseURL;


    /// <summary>
    /// Replaced by every RetrieveRefundInfo and PrepareRefund; the constructor's empty request only
    /// receives the log settings and the first log line in Handle.
    /// </summary>
    private OgoneNvpRequest req;
    /// <summary>
    /// Answer of the last successful query; it stays unchanged when the query's post fails.
    /// </summary>
    private OgoneNvpResponse refundInfo ;
    /// <summary>
    /// Answer of the last successful refund post; it stays null until then.
    /// </summary>
    private OgoneNvpResponse response;
    private OgoneSigner.CryptoProv cryptoProv;
    private OgoneNvpBasicData.Mode mode;

    public string BaseURL
    {
      get
      {
        return baseURL;
      }
      set
      {
        baseURL = value;
      }
    }

    public OgoneNvpRefunder()
    {
      pspId = string.Empty;
      userId = string.Empty;
      password = string.Empty;
      payId = string.Empty;
      orderId = string.Empty;
      amount = 0;
      operation = "RFD";
      currency = "EUR";
      refundInfo = null;
      response = null;
      notificationReference = string.Empty;
      req = new OgoneNvpRequest();
      // Signatures use SHA1 unless CryptoProv is changed before the request is signed.
      cryptoProv = OgoneSigner.CryptoProv.SHA1;
    }

    public OgoneNvpResponse Response
    {
      get
      {
        return response;
      }
    }

    public OgoneNvpResponse RefundInfo
    {
      get
      {
        return refundInfo;
      }
    }

    public string PayIdSub
    {
      get
      {
        return payIdSub;
      }
      set
      {
        payIdSub = value;
      }
    }

    public string PspId
    {
      get
      {
        return pspId;
      }
      set
      {
        pspId = value;
      }
    }

    public string UserId
    {
      get
      {
        return userId;
      }
      set
      {
        userId = value;
      }
    }

    public string Password
    {
      get
      {
        return password;
      }
      set
      {
        password = value;
      }
    }

    public string LastErrorMessage
    {
      get
      {
        return lastErrorMessage;
      }
    }

    public int LastErrorCode
    {
      get
      {
        return lastErrorCode;
      }
    }

    public string PayId
    {
      get
      {
        return payId;
      }
      set
      {
        payId = value;
      }
    }

    public string OrderId
    {
      get
      {
        return orderId;
      }
      set
      {
        orderId = value;
      }
    }

    public int Amount
    {
      get
      {
        return amount;
      }
      set
      {
        amount = value;
      }
    }

    public string Operation
    {
      get
      {
        return operation;
      }
      set
      {
        operation = value;
      }
    }

    public OgoneNvpBasicData.Mode OperatingMode
    {
      get
      {
        return mode;
      }
      set
      {
        mode = value;
      }
    }

    public string GetRequestString()
    {
      // Returns the literal text "null", not a null reference, when nothing is held; the other two
      // string getters do the same.
      if (req == null)
      {
        return "null";
      }
      return req.ToString();
    }

    public string GetRefundInfoString()
    {
      if (refundInfo == null)
      {
        return "null";
      }
      return refundInfo.ToString();
    }

    public string GetResponseString()
    {
      if (response == null)
      {
        return "null";
      }
      return response.ToString();
    }

    public OgoneSigner.CryptoProv CryptoProv
    {
      get
      {
        return cryptoProv;
      }
      set
      {
        cryptoProv = value;
      }
    }

    public string Currency
    {
      set
      {
        currency = value;
      }
    }

    public string PreSharedKey
    {
      set
      {
        presharedkey = value;
      }
      get
      {
        return presharedkey;
      }
    }

    public string NotificationReference
    {
      get
      {
        return notificationReference;
      }
      set
      {
        notificationReference = value;
      }
    }

    public void RetrieveRefundInfo()
    {
      req = new OgoneNvpRequest();
      req.Operation = OgoneNvpBasicData.TransactionOperation.DirectQuery;
      req.UserId = UserId;
      req.PspId = PspId;
      req.Password = Password;
      // Only non-empty identifiers are sent, so any mix of PAYID, PAYIDSUB and ORDERID may go out,
      // including none.
      if (payId.Length > 0)
      {
        req.AddOrUpdate("PAYID", payId);
      }
      if (payIdSub != null && payIdSub.Length > 0)
      {
        req.AddOrUpdate("PAYIDSUB", payIdSub);
      }
      if (orderId.Length > 0)
      {
        req.AddOrUpdate("ORDERID", orderId);
      }
      req.OperatingMode = mode;
      // Only Other takes the refunder's own URL; Live and Test use the fixed URL chosen by the
      // mode.
      if (mode == OgoneNvpBasicData.Mode.Other)
      {
        req.BaseUrl = baseURL;
      }
      req.LogFileName = logFile;
      req.LoggingEnabled = enableLogging;
      if (enableLogging)
      {
        req.AddLogLine("Refund Info Request prepared");
        req.LogData();
      }
      OgoneNvpCommunicator comm = new OgoneNvpCommunicator();
      comm.Request = req;
      // When the post fails nothing is recorded here: no error code or message is set.
      if (comm.Send())
      {
        refundInfo = comm.Response;
        if (enableLogging)
        {
          refundInfo.LogFileName = LogFile;
          refundInfo.LoggingEnabled = enableLogging;
          refundInfo.AddLogLine("Refund Information retrieved:");
          refundInfo.LogData();
        }
      }
    }


    public void PrepareRefund()
    {
      // A fresh request is built on each call, so fields from earlier requests do not carry over.
      req = new OgoneNvpRequest();
      req.Operation = OgoneNvpBasicData.TransactionOperation.MaintenanceRequest;
      req.LogFileName = logFile;
      req.LoggingEnabled = enableLogging;
      req.OperatingMode = mode;
      if (mode == OgoneNvpBasicData.Mode.Other)
      {
        req.BaseUrl = baseURL;
      }

      req.Password = password;
      req.PspId = pspId;
      req.UserId = userId;
      // OPERATION is fixed here; the Operation property does not affect the request. CURRENCY
      // is the Currency property, EUR unless set.
      req.AddOrUpdate("AMOUNT", OgoneHelper.AmountToString(amount));
      req.AddOrUpdate("OPERATION", "RFD");
      req.AddOrUpdate("CURRENCY", currency);
      // Empty or null identifiers are left out rather than sent empty, which also keeps them out
      // of the signature.
      if (payId != null && payId.Length > 0)
      {
        req.AddOrUpdate("PAYID", payId);
      }
      if (payIdSub != null && payIdSub.Length > 0)
      {
        req.AddOrUpdate("PAYIDSUB", payIdSub);
      }
      if (orderId != null && orderId.Length > 0)
      {
        req.AddOrUpdate("ORDERID", orderId);
      }

      // Signing must come after every field is added, because the signature covers all keys
      // present at this point, credentials included. DoSign returns the same request object with
      // SHASIGN added, so the cast holds.
      OgoneSigner signer = new OgoneSigner(req);
      signer.CryptoChoice = cryptoProv;
      req = (OgoneNvpRequest)signer.DoSign(presharedkey);
      if (enableLogging)
      {
        req.AddLogLine("Refund request prepared.");
        req.LogData();
      }
    }

    private bool Refund()
    {
      // The request is rebuilt and re-signed from the current properties on each attempt.
      PrepareRefund();
      OgoneNvpCommunicator comm = new OgoneNvpCommunicator();
      comm.Request = req;
      if (comm.Send())
      {
        response = comm.Response;
        response.LogFileName = logFile;
        response.LoggingEnabled = enableLogging;
        if (enableLogging)
        {
          response.AddLogLine("Response of refund:");
          response.LogData();
        }
      }
      else
      {
        // 101 marks a failed post; Handle later overwrites both this code and the message.
        lastErrorCode = 101;
        lastErrorMessage = comm.HtmlError;
        req.AddLogLine("Html error: " + lastErrorMessage);
        return false;
      }
      return true;
    }

    public bool Handle()
    {
      // Error state is reset first so that values from an earlier call do not leak into this one.
      lastErrorCode = 0;
      lastErrorMessage = string.Empty;
      // Sets logging on the request held before Refund replaces it, so the first log line goes to
      // the current log file.
      req.LogFileName = LogFile;
      req.LoggingEnabled = enableLogging;
      if (enableLogging)
      {
        req.AddLogLine("New refundrequested.");
      }
      if( Refund())
      {
        string val = response.GetValue("STATUS");
        // A missing or non-numeric STATUS, e.g. when the answer failed to parse, gives code 0.
        int.TryParse(val, out lastErrorCode);
        // Statuses 8, 9, 81 and 91 count as "Success" and make Handle return true.
        if( lastErrorCode == 9 
          || lastErrorCode == 8
          || lastErrorCode == 81
          || lastErrorCode == 91 )
        {
          lastErrorMessage = "Success";
        }
        else
        {
          // For any other status, the gateway's NCERROR text becomes the message, and it may be
          // empty.
          lastErrorMessage = response.GetValue("NCERROR");
        }
        // The reference is PAYID, plus "~" and PAYIDSUB when that is present: PAYID "123" with
        // PAYIDSUB "2" gives "123~2".
        notificationReference = response.GetValue("PAYID");
        // This local hides the field of the same name, so the PayIdSub property is not changed.
        string payIdSub = response.GetValue("PAYIDSUB");
        if( payIdSub.Length > 0)
        {
          notificationReference += ("~" + payIdSub);
        }
      }
      else
      {
        if (enableLogging && req != null)
        {
          req.AddLogLine("Transaction not refundable");
        }
        // A failed post ends here with code 99, replacing the 101 and the transport message that
        // Refund set.
        lastErrorMessage = "Error: Transaction not marked refundable.";
        lastErrorCode = 99;
      }          
      // The result depends on the message alone: it is true only when a success status set it to
      // "Success".
      if (lastErrorMessage == "Success")
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    public bool EnableLogging
    {
      get
      {
        return enableLogging;
      }
      set
      {
        enableLogging = value;
      }
    }
    public string LogFile
    {
      get
      {
        return logFile;
      }
      set
      {
        logFile = value;
      }
    }

    public OgoneNvpRequest Request
    {
      get { return req; }
    }
  } 
}
