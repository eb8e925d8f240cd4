/*
 * Adds to the key/value store the settings that gateway calls need. The credentials are kept in
 * the store under PSPID, USERID and PSWD, so they are posted and signed with the other fields. The
 * base URL and the operation are kept in fields, so they are not posted. GetTransactionUrl joins
 * those two into the address the communicator posts to. Setting the mode to Live or Test picks a
 * fixed base URL, while Other keeps the current one for the caller to overwrite through BaseUrl. A
 * new object starts as a new order in test mode.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms ;

namespace CynoRio.TaldeRix
{
  public class OgoneNvpBasicData : OgoneNvpData
  {
    public enum TransactionOperation
    {
      NewOrder,
      MaintenanceRequest,
      DirectQuery
    }

    public enum Mode
    {
      Live,
      Test,
      Other
    }
    private TransactionOperation operation;
    private string baseUrl;
    private Mode operatingMode;

    public Mode OperatingMode
    {
      get
      {
        return operatingMode;
      }
      set
      {
        operatingMode = value;
        // Other leaves baseUrl as it was, so after the constructor it still holds the test URL
        // until BaseUrl is set.
        if (operatingMode == Mode.Live)
        {
          baseUrl = "https://secure.ogone.com/ncol/prod/";
        }
        else if (operatingMode == Mode.Test)
        {
          baseUrl = "https://secure.ogone.com/ncol/test/";
        }
      }
    }

    public OgoneNvpBasicData()
    {
      operation = TransactionOperation.NewOrder;
      // Set through the property, not the field, so that baseUrl gets the test URL.
      OperatingMode = Mode.Test;
    }

    public string BaseUrl
    {
      get
      {
        return baseUrl;
      }
      set
      {
        baseUrl = value;
      }
    }

    public string PspId
    {
      set
      {
        AddOrUpdate("PSPID", value);
      }
      get
      {
        return GetValue("PSPID");
      }
    }

    public string UserId
    {
      set
      {
        AddOrUpdate("USERID", value);
      }
      get
      {
        return GetValue("USERID");
      }
    }

    public string Password
    {
      set
      {
        AddOrUpdate("PSWD", value);
      }
      get
      {
        return GetValue("PSWD");
      }
    }

    public TransactionOperation Operation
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

    /// <summary>
    /// Create the complete url for the transaction.
    /// </summary>
    public string GetTransactionUrl()
    {
      StringBuilder result = new StringBuilder();
      result.Append(baseUrl);
      // The slash is added only when missing, so a base with or without a trailing slash gives the
      // same address, e.g. one ending in "maintenancedirect.asp" for a maintenance request.
      if( !baseUrl.EndsWith("/") )
      {
        result.Append("/");
      }
      string sTrans = string.Empty;
      switch (operation)
      {
        case TransactionOperation.NewOrder:
          sTrans = "orderdirect.asp";
          break;
        case TransactionOperation.DirectQuery:
          sTrans = "querydirect.asp";
          break;
        case TransactionOperation.MaintenanceRequest:
          sTrans = "maintenancedirect.asp";
          break;
      }
      result.Append(sTrans);
      return result.ToString();
    }

    /// <summary>
    /// Writes the same as the base log and adds the transaction URL; the password value is masked
    /// here too.
    /// </summary>
    override public void LogData()
    {
      if (loggingEnabled)
      {
        using (StreamWriter sw = new StreamWriter(logFileName, true))
        {
          sw.WriteLine("**************************** Data new for " + this.GetType().ToString());
          sw.WriteLine(DateTime.Now.ToString());
          sw.WriteLine(string.Format("Transaction URL {0}", GetTransactionUrl()));
          sw.WriteLine("****************************");
          foreach (string key in dataDict.Keys)
          {
            sw.WriteLine(key + " -> " + (key == "PSWD" ? "***" : dataDict[key]));
          }
          sw.WriteLine("***********END OF DATA******");
        }
      }
    }
  } 
}
