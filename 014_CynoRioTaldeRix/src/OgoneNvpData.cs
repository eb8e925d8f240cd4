/*
 * Keeps the fields of one gateway message as a dictionary of string keys and values, shared by
 * requests and responses. Writes go through AddOrUpdate, which upper-cases the key, while reads,
 * removes and the indexer getter look keys up exactly as given. The same dictionary feeds form
 * posting, signing, the list box, logging and the COM walk through GetDataDictionary, which hands
 * out the live object rather than a copy. Logging appends to LogFileName only when LoggingEnabled
 * is set.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms ;

namespace CynoRio.TaldeRix
{
  public abstract class OgoneNvpData
  {
    protected Dictionary<string, string> dataDict;
    protected string logFileName;
    protected bool loggingEnabled;

    public string this[string index]
    {
      get
      {
        return GetValue(index);
      }
      set
      {
        AddOrUpdate(index, value);
      }
    }

    public OgoneNvpData()
    {
      dataDict = new Dictionary<string, string>();
    }

    public bool AddOrUpdate(string sKey, string sValue)
    {
      // Keys are stored upper-cased, so "pspid" and "PSPID" share one entry. Returns true for a
      // new key and false when an existing value was replaced.
      sKey = sKey.ToUpper();
      bool result;
      // add or update
      if (dataDict.ContainsKey(sKey))
      {
        dataDict[sKey] = sValue;
        result = false;
      }
      else
      {
        dataDict.Add(sKey, sValue);
        result = true;
      }
      return result;
    }

    public string GetValue(string sKey)
    {
      // No case change here: GetValue("pspid") returns "" even after AddOrUpdate("pspid", ...)
      // stored PSPID.
      if (dataDict.ContainsKey(sKey))
      {
        return dataDict[sKey];
      }
      else
      {
        return "";
      }
    }

    public void Clear()
    {
      dataDict.Clear();
    }

    public bool Remove(string sKey)
    {
      if (dataDict.ContainsKey(sKey))
      {
        dataDict.Remove(sKey);
        return true;
      }
      else
      {
        return false;
      }
    }

    public void Combine(OgoneNvpData data)
    {
      // Values from data win over existing ones with the same key.
      foreach (string key in data.dataDict.Keys)
      {
        this.AddOrUpdate(key, data.dataDict[key]);
      }
    }

    override public string ToString()
    {
      StringBuilder result = new StringBuilder();
      foreach (string keys in dataDict.Keys)
      {
        result.AppendFormat(" {0} : {1} \n", keys, dataDict[keys]);
      }
      return result.ToString();
    }

    /// <summary>
    /// Entries come in dictionary order; the signer sorts them itself.
    /// </summary>
    public List<KeyValuePair<string, string>> ToSignatureList()
    {
      List<KeyValuePair<string, string>> outputlist = new List<KeyValuePair<string, string>>();
      foreach (string keys in dataDict.Keys)
      {
        outputlist.Add(new KeyValuePair<string, string>(keys, dataDict[keys]));
      }
      return outputlist;
    }

    public void AddDataToListbox(ListBox lb)
    {
      foreach (string keys in dataDict.Keys)
      {
        lb.Items.Add(keys + " -> " + dataDict[keys] );
      }
    }

    #region logging ability
    public string LogFileName
    {
      get
      {
        return logFileName;
      }
      set
      {
        logFileName = value;
      }
    }
    public bool LoggingEnabled
    {
      get
      {
        return loggingEnabled;
      }
      set
      {
        loggingEnabled = value;
      }
    }

    /// <summary>
    /// Write data to the log file, if the logging ability is enabled.
    /// </summary>
    public virtual void LogData()
    {
      if (loggingEnabled)
      {
        using (StreamWriter sw = new StreamWriter(logFileName, true))
        {
          sw.WriteLine("**************************** Data new for " + this.GetType().ToString());
          sw.WriteLine(DateTime.Now.ToString());
          sw.WriteLine("****************************");
          // The password value is written as *** so it does not reach the log file.
          foreach (string key in dataDict.Keys)
          {
            sw.WriteLine(key + " -> " + (key == "PSWD" ? "***" : dataDict[key]));
          }
          sw.WriteLine("***********END OF DATA******");
        }
      }
    }

    public void AddLogLine(string line)
    {
      if (loggingEnabled)
      {
        // The file is opened in append mode, so each line adds to it.
        using( StreamWriter sw = new StreamWriter( logFileName, true))
        {
          sw.WriteLine(string.Format("{0} : {1}", DateTime.Now.ToString(), line));
        }
      }
    }
    #endregion
    #region access to protected data
    public Dictionary<string, string> GetDataDictionary()
    {
      return dataDict;
    }
    #endregion
  } 
}
