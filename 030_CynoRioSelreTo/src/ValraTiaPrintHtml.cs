/*
 * Prints an HTML document given by URL, either through PrintHtmlDocument or to a named printer
 * through PrintHtmlDocumentTo, and passes on a MaxWaitSeconds value that starts at 1.
 */
using CynoRio.BrineDor;

namespace CynoRio.SelreTo
{
	public class ValraTiaPrintHtml
	{
		private int maxWaitSeconds;

		public bool PrintHtml(string sDocumentURL)
		{
		    // Each call builds a new print object and copies the current limit into it, so
		    // changing MaxWaitSeconds affects only later calls.
		    var objPrint = new LORROLIOHtmlPrint {MaxWaitSeconds = maxWaitSeconds};
		    return objPrint.PrintHtmlDocument(sDocumentURL);

        }

		public bool PrintHtmlTo(string sDocumentURL, string sPrinterName)
		{
		    var objPrint = new LORROLIOHtmlPrint {MaxWaitSeconds = maxWaitSeconds};
            return objPrint.PrintHtmlDocumentTo(sDocumentURL, sPrinterName);
		}

		public int MaxWaitSeconds
		{
			get
			{
				return this.maxWaitSeconds;
			}
			set
			{
				this.maxWaitSeconds = value;
			}
		}
		public ValraTiaPrintHtml()
		{
			maxWaitSeconds = 1;
		}
	}
}
