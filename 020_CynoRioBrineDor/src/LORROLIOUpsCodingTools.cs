using System;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Text;

namespace CynoRio.BrineDor
{
    public class LORROLIOUpsCodingTools
    {
        /// <summary>
        /// This method return a Image from a string. 
        /// </summary>
        /// <param name="imageString">Needs to be in appropriate Base64 Format to return correct image.</param>
        /// <returns></returns>
        static public Image GetImageOfString(string imageString)
        {
            byte[] codeBytes = System.Convert.FromBase64String(imageString);
            var memStream = new MemoryStream(codeBytes);

            // convert bytearray to image
            return Image.FromStream(memStream);
        }

        /// <summary>
        /// From a given Base File 64 String to a HTML Text Content. (To be used for POC Document Printing HTML)
        /// </summary>
        /// <param name="imagestring">Content of POC HTML in Base64 encoded format</param>
        /// <returns></returns>
        static public string CreateHtmlFromBase64(string imagestring)
        {
            byte[] codeBytes = System.Convert.FromBase64String(imagestring);
            // return the decoded text to NAV
            return System.Text.Encoding.UTF8.GetString(codeBytes, 0, codeBytes.Length);
        }

        /// <summary>
        /// Weighted sum over the characters: odd positions (1-based) count once, even positions
        /// twice; the result is the digit that brings the sum up to a multiple of ten.
        /// </summary>
        static int CalculateCheckDigit(string trk)
        {
            int returnnumber = 0;
            char[] trackChars = trk.ToUpper().ToCharArray();
            int iStart_Weight = 1;
            int iSum = 0;
            int i = 0;

            // Accumulate
            foreach (char trackChar in trackChars)
            {
                if (iStart_Weight % 2 == 0)
                {
                    if (int.TryParse(trackChar.ToString(), out i))
                    {
                        iSum += 2 * i;
                    }
                    else
                    {
                        // Letters map to a digit by (char code - 63) mod 10, e.g. 'A' is 65, so
                        // (65 - 63) % 10 = 2; input is upper-cased first so lower-case letters map
                        // the same way.
                        int k = ((Convert.ToInt32(trackChar) - 63) % 10);
                        iSum += k * 2;
                    }
                }
                else
                {
                    if (int.TryParse(trackChar.ToString(), out i))
                    {
                        iSum += i;
                    }
                    else
                    {
                        int k = ((Convert.ToInt32(trackChar) - 63) % 10);
                        iSum += k;
                    }
                }

                // new weight
                iStart_Weight++;
            }

            // Example: a sum of 47 gives iMod 7 and check digit 3; a sum of 40 gives 0, never 10.
            int iMod = (iSum % 10);
            if (iMod == 0)
                returnnumber = iMod;

            if (iMod > 0)
                returnnumber = 10 - iMod;

            return returnnumber;
        }

        /// <summary>
        /// Expects exactly 18 characters; null or any other length returns false without throwing.
        /// </summary>
        static public bool IsValid(string sCode)
        {
            if (sCode != null)
            {
                if (sCode.Length == 18)
                {
                    // Characters 2 to 16 (15 of them) feed the check digit, so the first two
                    // characters are skipped and character 17 is the stored check digit.
                    int checkdigit = LORROLIOUpsCodingTools.CalculateCheckDigit(sCode.Substring(2, 15));
                    if (sCode.Substring(17, 1) == checkdigit.ToString())
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

    }
}
