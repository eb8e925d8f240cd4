/*
 * Computes the hex signature of a message's fields with a pre-shared key and stores it as SHASIGN,
 * or checks an existing one. The fields are sorted by key, each is written as KEY=value followed
 * by the key, and the whole string is hashed as UTF-8 with SHA1, SHA256 or SHA512. The signer
 * works on the message object it was given, so DoSign changes the caller's data. SHA1 is the
 * default whichever constructor is used.
 */
using System.Text;
using System.Security.Cryptography ;
using System.Collections.Generic ;

namespace CynoRio.TaldeRix
{
  public class OgoneSigner
  {
    public enum CryptoProv
    {
      SHA1,
      SHA256,
      SHA512
    }
    private OgoneNvpData data;
    private string presharedkey;
    private CryptoProv cryptoChoice;

    public CryptoProv CryptoChoice
    {
      get
      {
        return cryptoChoice;
      }
      set
      {
        cryptoChoice = value;
      }
    }

    public OgoneSigner()
    {
      data = null;
      presharedkey = string.Empty;
      cryptoChoice = CryptoProv.SHA1;
    }

    public OgoneSigner(OgoneNvpData parm)
    {
      data = parm;
      presharedkey = string.Empty;
      cryptoChoice = CryptoProv.SHA1;
    }

    public OgoneSigner(OgoneNvpData parm, string PresharedKey)
    {
      data = parm;
      presharedkey = PresharedKey;
      cryptoChoice = CryptoProv.SHA1;
    }

    public string Presharedkey
    {
      get
      {
        return presharedkey;
      }
      set
      {
        presharedkey = value;
      }
    }

    public void SetData(OgoneNvpData parm)
    {
      data = parm;
    }

    public string CalculateSignature(string PreSharedKey)
    {
      // Without data there is nothing to sign, and an empty string comes back.
      if (data == null)
      {
        return string.Empty;
      }
      // Keys are sorted ordinally, whatever the machine's culture, so the order matches the
      // gateway's key order.
      List<KeyValuePair<string, string>> signatureList = data.ToSignatureList();
      signatureList.Sort((firstpair, nextpair) =>
      {
        return string.CompareOrdinal(firstpair.Key, nextpair.Key);
      });

      // Example: AMOUNT=100 and CURRENCY=EUR with key K give "AMOUNT=100KCURRENCY=EURK".
      System.Text.StringBuilder datastring = new StringBuilder();
      foreach (KeyValuePair<string, string> item in signatureList)
      {
        datastring.Append(item.Key);
        datastring.Append("=");
        datastring.Append(item.Value);
        datastring.Append(PreSharedKey);
      }
      if (data.LoggingEnabled)
      {
        string logDatastring = datastring.ToString();
        // Each occurrence of the key is masked before the string is logged. An empty key is
        // skipped because Replace throws on an empty search string.
        if (!string.IsNullOrEmpty(PreSharedKey))
        {
          logDatastring = logDatastring.Replace(PreSharedKey, "***");
        }
        data.AddLogLine("Signature information:" );
        data.AddLogLine(string.Format("Datastring for Signature: {0}", logDatastring));
      }
      SHA1CryptoServiceProvider sha1 = null;
      SHA256CryptoServiceProvider sha256 = null;
      SHA512CryptoServiceProvider sha512 = null;
      switch (cryptoChoice)
      {
        case CryptoProv.SHA1:
          sha1 = new SHA1CryptoServiceProvider();
          break;
        case CryptoProv.SHA256:
          sha256 = new SHA256CryptoServiceProvider();
          break;
        case CryptoProv.SHA512:
          sha512 = new SHA512CryptoServiceProvider();
          break;
      }

      byte[] dat = System.Text.Encoding.UTF8.GetBytes(datastring.ToString());
      byte[] hash = null;
      switch (cryptoChoice)
      {
        case CryptoProv.SHA1:
          hash = sha1.ComputeHash(dat);
          sha1.Dispose();
          break;
        case CryptoProv.SHA256:
          hash = sha256.ComputeHash(dat);
          sha256.Dispose();
          break;
        case CryptoProv.SHA512:
          hash = sha512.ComputeHash(dat);
          sha512.Dispose();
          break;
      }


      StringBuilder hashstring = new StringBuilder();
      // Two upper-case hex digits are written per byte: 40 characters for SHA1, 64 for SHA256 and
      // 128 for SHA512.
      foreach (byte b in hash)
      {
        hashstring.Append(b.ToString("X2"));
      }
      if (data.LoggingEnabled)
      {
        data.AddLogLine(string.Format("Signature calculated: {0}", hashstring.ToString()));
      }
      return hashstring.ToString();
    }

    public OgoneNvpData DoSign()
    {
      return DoSign(presharedkey);
    }

    public OgoneNvpData DoSign(string PreSharedKey)
    {
      string sig = CalculateSignature(PreSharedKey);
      // AddOrUpdate replaces any SHASIGN left from an earlier signing.
      data.AddOrUpdate("SHASIGN", sig);
      return data;
    }

    public bool IsValidSignature(string PreSharedKey)
    {
      // The signature is recomputed over the fields as they stand and compared exactly, upper-case
      // hex included.
      string sig = CalculateSignature(PreSharedKey);
      return (data.GetValue("SHASIGN") == sig);
    }
  } 
}
