/*
 * Converts an amount string and a currency code into the Mollie library's Amount, logging the
 * reason and returning null when the text does not parse. A new logger is built from the shared
 * settings on each call. SetApiKey stores the key in the shared settings, where Payment and Refund
 * read it when they create their API clients.
 */
using Mollie.Api.Models;
using System;

namespace CynoRio.QuaviLin
{
    public class MollieHelpers
    {
        public static Amount StringToAmount(string currency, string amount)
        {
            CommonData data = CommonData.Instance;

            // A fresh logger is made for each call, with its settings copied from the shared
            // instance.
            MollieFileLogging logging = new MollieFileLogging();

            logging.LogFileName = data.LogFileName;
            logging.LogLevel = data.LogLevel;
            // As in the shared settings, a log file name switches logging on.
            logging.LoggingEnabled = data.LogFileName != string.Empty;

            // Only a decimal point is allowed, with no sign, thousands separator or surrounding
            // spaces, so "12.50" parses to 12.50 while "-5", " 5" and "1,000.00" all fail and give
            // null.
            System.Globalization.NumberStyles style = System.Globalization.NumberStyles.AllowDecimalPoint;
            // The fixed en-US culture makes '.' the decimal separator whatever the machine's
            // culture is.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            decimal decValue = 0;

            try
            {
                decValue = decimal.Parse(amount, style, culture);
            }
            catch (FormatException ex)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Amount format exception, currency={0}, amount={1}: Exception={2}", currency, amount, ex.Message));
                return null;
            }
            catch (OverflowException ex)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Overflow exception, currency={0}, amount={1}: Exception={2}", currency, amount, ex.Message));
                return null;
            }
            catch (ArgumentNullException ex)
            {
                // A null amount ends up here; this catch must stay before the ArgumentException
                // one because ArgumentNullException derives from it.
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Argument Null Exception, currency={0}, amount={1}: Exception={2}", currency, amount, ex.Message));
                return null;
            }
            catch (ArgumentException ex)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Argument Exception, currency={0}, amount={1}: Exception={2}", currency, amount, ex.Message));
                return null;
            }

            // The currency code is passed through unchecked; only the amount text is validated.
            return new Amount(currency, decValue);
        }

        /// <summary>
        /// Writes the key to the shared settings; every Payment or Refund client created afterwards
        /// uses it.
        /// </summary>
        public void SetApiKey(string apiKey)
        {
            CommonData data = CommonData.Instance;
            data.ApiKey = apiKey;
        }
    }
}
