/*
 * Computes a hex hash signature over a data object's signable fields and either stores it in
 * brq_signature or compares it with the value found there. The fields from ToSignatureList are
 * sorted ordinally by key and joined as key=value with no separators, and the pre-shared key is
 * appended. The result is hashed as UTF-8 with the selected SHA algorithm and written as lowercase
 * hex. Data must be set through a constructor or SetData before DoSign or IsValidSignature is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows.Forms;
using System.Security.Cryptography;


using System.Text;

namespace CynoRio.BuckarooNVP
{
    public class BuckarooSigner
    {
        BuckarooNvpData data;
        string presharedkey;
        /// <summary>
        /// CalculateSignature handles only SHA1, SHA256 and SHA512.
        /// </summary>
        BuckarooHashAlgorithmType theAlgorithm;

        public BuckarooHashAlgorithmType BuckarooHashAlgorithm
        {
            get
            {
                return theAlgorithm;
            }
            set
            {
                theAlgorithm = value;
            }
        }



        public BuckarooSigner()
        {
            data = null;
            presharedkey = String.Empty;
        }

        public BuckarooSigner(BuckarooNvpData parm)
        {
            data = parm;
            presharedkey = String.Empty;
        }
        public BuckarooSigner(BuckarooNvpData parm , string PresharedKey)
        {
            data = parm;
            presharedkey = PresharedKey;
        }

        public string Presharedkey { get { return presharedkey; } set { presharedkey = value; } }

        public void SetData(BuckarooNvpData parm)
        {
            data = parm;
        }

        /// <summary>
        /// Uses the key passed in, not the Presharedkey property; with no data set it returns
        /// String.Empty without hashing.
        /// </summary>
        public string CalculateSignature(string PreSharedKey)
        {
            if (data == null)
            {
                return String.Empty;
            }

            List<KeyValuePair<string, string>> dataFields = data.ToSignatureList();

            // Ordinal, whatever the machine's culture; the order must match the server's or the
            // signature differs.
            dataFields.Sort(delegate(KeyValuePair<string, string> firstpair, KeyValuePair<string, string> nextpair)
            {
                return String.CompareOrdinal(firstpair.Key, nextpair.Key);
            }
            );

            // For example, fields brq_currency=EUR and brq_amount=10.00 with key ABC sort to give
            // "brq_amount=10.00brq_currency=EURABC", which is then hashed.
            StringBuilder hash = new StringBuilder();



            foreach (KeyValuePair<string, string> keypair in dataFields)
            {
                hash.Append(keypair.Key);
                hash.Append("=");
                hash.Append(keypair.Value);
            }
            hash.Append(PreSharedKey);
            
            HashAlgorithm hashProvider = null;
            switch(theAlgorithm)
            {
              case BuckarooHashAlgorithmType.SHA1:
                hashProvider = new SHA1CryptoServiceProvider();
                break;
              case BuckarooHashAlgorithmType.SHA256:
                hashProvider = new SHA256CryptoServiceProvider();
                break;
              case BuckarooHashAlgorithmType.SHA512:
                hashProvider = new SHA512CryptoServiceProvider();
                break;
            }

            byte[] utf8 = Encoding.UTF8.GetBytes(hash.ToString());
            byte[] hashMessage = hashProvider.ComputeHash(utf8);
            hashProvider.Dispose();
            var result = new StringBuilder();
            foreach (var b in hashMessage)
            {
                // "x2" writes each byte as two lowercase hex digits, so SHA256 gives 64 characters
                // and SHA512 gives 128.
                result.Append(b.ToString("x2"));
            }

            return result.ToString();
        }

        public BuckarooNvpData DoSign()
        {
            return DoSign(presharedkey);
        }

        /// <summary>
        /// Replaces any earlier brq_signature; because that field is left out of the signed list,
        /// signing the same data again gives the same value.
        /// </summary>
        public BuckarooNvpData DoSign(string PreSharedKey)
        {
            string signature = CalculateSignature(PreSharedKey);
            data.AddOrUpdate("brq_signature", signature);
            return data;
        }


        /// <summary>
        /// The comparison is exact and case-sensitive, so a received signature in uppercase hex
        /// does not match the lowercase hex computed here.
        /// </summary>
        public bool IsValidSignature(string PreSharedKey)
        {
            string signature = CalculateSignature(PreSharedKey);
            string buckarooSignature = data.GetValue("brq_signature");
            return (buckarooSignature == signature);
        }
    }


}
