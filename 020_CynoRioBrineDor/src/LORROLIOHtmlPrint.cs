/*
 * Prints an HTML document through a hidden WebBrowser control, optionally to a named printer by
 * temporarily making it the Windows default. PrintHtmlDocument navigates and pumps the message
 * loop until the page reports Complete or MaxWaitSeconds pass. It then calls Print and waits again
 * the same way, logging each step through the LORROLIOUpsParameters singleton. PrintHtmlDocumentTo
 * reads the current default printer and switches to the requested one. It then prints, pumps
 * messages for a further MaxWaitSeconds, and restores the old default in a finally block.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Drawing.Printing;

namespace CynoRio.BrineDor
{
    public class LORROLIOHtmlPrint
    {
        /// <summary>
        /// Stays 0 until a caller sets MaxWaitSeconds; with 0, a load or print that is not Complete
        /// on the first check aborts almost at once.
        /// </summary>
        private int maxWaitSeconds;

        /// <summary>
        /// One timeout shared by the load wait, the print wait and the pause in
        /// PrintHtmlDocumentTo; with 30, PrintHtmlDocumentTo can block the caller for about 90
        /// seconds.
        /// </summary>
        public int MaxWaitSeconds
        {
            get { return maxWaitSeconds; }
            set { maxWaitSeconds = value; }
        }

        /// <summary>
        /// C# Helper class for printing HTML file contents with the WebBrowser
        /// Control. IMPORTANT: This class only really works in COM via Navision
        ///                     if the Web Browser Control is referenced
        ///                     as a separate top-level reference which is
        ///                     not true for the current compiler, which imports
        ///                     an alternate library
        /// </summary>
        /// <param name="sHtmlDocument"></param>
        /// <returns></returns>
        public bool PrintHtmlDocument(string sHtmlDocument)
        {
            WebBrowser browser;
            DateTime startWait;
            bool bNoError = true;

            LORROLIOUpsParameters aLorrolioUpsParameters = LORROLIOUpsParameters.Instance;

            aLorrolioUpsParameters.LogError(LORROLIOUpsParameters.LogLevel.warning, "*************************************************************");
            aLorrolioUpsParameters.LogError(LORROLIOUpsParameters.LogLevel.warning, "HTML Printing started for " + sHtmlDocument);

            browser = new System.Windows.Forms.WebBrowser();
            // Script errors in the page then raise no dialogs during the wait loops.
            browser.ScriptErrorsSuppressed = true;

            bool bContinue = true;
            startWait = DateTime.Now;
            // Navigate only starts loading; ReadyState advances while the loop below pumps
            // messages.
            browser.Navigate(sHtmlDocument);
            bContinue = true;
            aLorrolioUpsParameters.LogError(LORROLIOUpsParameters.LogLevel.warning, "Waiting for navigation to complete");

            while (bContinue)
            {
                // DoEvents lets the control process its window messages on this thread; without it
                // ReadyState would not move toward Complete and the loop would run until the
                // timeout.
                Application.DoEvents();
                if (browser.ReadyState == WebBrowserReadyState.Complete)
                {
                    aLorrolioUpsParameters.LogError(LORROLIOUpsParameters.LogLevel.warning, "loading of html became complete");
                    bContinue = false;
                }
                else
                {
                    TimeSpan elapsed = DateTime.Now - startWait;

                    if (elapsed.TotalSeconds > MaxWaitSeconds)
                    {
                        aLorrolioUpsParameters.LogError(LORROLIOUpsParameters.LogLevel.error, "Load not completed in time. Aborting print.");
                        bNoError = false;
                        bContinue = false;
                    }
                }
            }

            if (bNoError)
            {
                bContinue = true;
                // The outer loop body runs once, because the inner loop only ends after clearing
                // bContinue.
                while (bContinue)
                {
                    aLorrolioUpsParameters.LogError(LORROLIOUpsParameters.LogLevel.warning, "Html load completed. Initiating Printing...");
                    // Print sends the loaded page to the current Windows default printer without a
                    // dialog, which is why PrintHtmlDocumentTo changes the default first.
                    browser.Print();

                    Application.DoEvents();

                    // The print wait gets its own full MaxWaitSeconds, counted from after Print
                    // returns.
                    startWait = DateTime.Now;
                    aLorrolioUpsParameters.LogError(
                        LORROLIOUpsParameters.LogLevel.warning,
                        "Waiting for printing to complete");

                    while (bContinue)
                    {
                        if (browser.ReadyState == WebBrowserReadyState.Complete)
                        {
                            aLorrolioUpsParameters.LogError(
                                LORROLIOUpsParameters.LogLevel.warning,
                                "Printing completed...");
                            bContinue = false;
                        }
                        else
                        {
                            Application.DoEvents();
                            TimeSpan elapsed = DateTime.Now - startWait;

                            if (elapsed.TotalSeconds > MaxWaitSeconds)
                            {
                                aLorrolioUpsParameters.LogError(
                                    LORROLIOUpsParameters.LogLevel.error,
                                    "Printing not completed in time. Aborting.");
                                bNoError = false;
                                bContinue = false;
                            }
                        }
                    }
                }
            } // loop while bcontinue / report printing occurs

            // Releases the browser's native window and COM resources after every print.
            browser.Dispose();
            // True only if both the load wait and the print wait reached Complete before the
            // timeout.
            return bNoError;
        }

        public bool PrintHtmlDocumentTo(string sHtmlDocument, string sPrinterName)
        {
            bool bReturn = true;
            // String of current printer
            string sOldPrinter;

            // Read current printer
            sOldPrinter = PrintSupport.GetDefaultPrinterManaged();
            // The old default is read before the try, so if reading it throws, no printer setting
            // has been changed.
            try
            {
                // False means winspool rejected the name; nothing is printed and false is
                // returned, while the finally block still writes the old default back.
                if (PrintSupport.SetDefaultPrinterNav(sPrinterName))
                {
                    Application.DoEvents();
                    bReturn = PrintHtmlDocument(sHtmlDocument);
                    DateTime startDate = DateTime.Now;
                    bool bContinue = true;
                    // After printing, the thread keeps pumping messages for a full MaxWaitSeconds,
                    // whether or not the print succeeded, sleeping 1 ms per pass before the
                    // default is restored.
                    while (bContinue)
                    {
                        Application.DoEvents();
                        Thread.Sleep(1);
                        if ((DateTime.Now - startDate).TotalSeconds > MaxWaitSeconds)
                        {
                            bContinue = false;
                        }
                    }
                }
                else
                {
                    bReturn = false;
                }

            }
            finally
            {
                Application.DoEvents();
                // Restores the previous default even when printing throws; the result of this call
                // is not checked.
                PrintSupport.SetDefaultPrinterNav(sOldPrinter);
            }
            return bReturn;
        }

        public static class PrintSupport
        {
            // Set the Printer name
            [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
            private static extern bool SetDefaultPrinter(String Name);

            // Get the Printer name
            [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
            private static extern bool GetDefaultPrinter(StringBuilder pszBuffer, ref int pcchBuffer);

            public static bool SetDefaultPrinterNav(string Name)
            {
                return SetDefaultPrinter(Name);
            }

            public static bool GetDefaultPrinterNav(StringBuilder psBuffer, ref int pccBuffer)
            {
                return GetDefaultPrinter(psBuffer, ref pccBuffer);
            }

            private const int ERROR_INSUFFICIENT_BUFFER = 122;
            private const int ERROR_FILE_NOT_FOUND = 2;

            /// <summary>
            /// Uses the two-call winspool pattern. A call with a null buffer and size 0 fails with
            /// ERROR_INSUFFICIENT_BUFFER and stores the required length in characters in
            /// bufferSize. The second call fills a StringBuilder of that capacity. Any error other
            /// than ERROR_FILE_NOT_FOUND becomes a Win32Exception.
            /// </summary>
            public static string GetDefaultPrinterManaged()
            {
                    int bufferSize = 0;
                    if (GetDefaultPrinter(null, ref bufferSize))
                    {
                        return null;
                    }
                    int lastWin32Error = Marshal.GetLastWin32Error();
                    if (lastWin32Error == ERROR_INSUFFICIENT_BUFFER)
                    {
                        var buffer = new StringBuilder(bufferSize);
                        if (GetDefaultPrinter(buffer, ref bufferSize))
                        {
                            return buffer.ToString();
                        }
                        lastWin32Error = Marshal.GetLastWin32Error();
                    }
                    if (lastWin32Error == ERROR_FILE_NOT_FOUND)
                    {
                        return null; // No printers are installed.
                    }
                    throw new Win32Exception(lastWin32Error);
            }
            
            public static void PrinterList()
            {
                foreach (String printer in PrinterSettings.InstalledPrinters)
                {
                    String printerName = printer;
                }
            }
        }
    }
}
