/*
 * Converts amounts to and from text using the en-US culture, so the decimal separator is a dot;
 * AmountToString keeps two decimals, so 12.5 becomes "12.50".
 */
using System;
using System.Globalization;


namespace CynoRio.BuckarooNVP
{
    public class BuckarooHelper
    {
        public static string AmountToString(double Amount)
        {
            return Amount.ToString("F", CultureInfo.CreateSpecificCulture("en-US"));
        }

        public static double StringToAmount(string strAmount)
        {
            // Parsing with en-US reads "1,234.50" as 1234.5 whatever the machine's culture is;
            // text that is not a number throws.
            return Double.Parse(strAmount, CultureInfo.CreateSpecificCulture("en-US"));
        }
    }
}
