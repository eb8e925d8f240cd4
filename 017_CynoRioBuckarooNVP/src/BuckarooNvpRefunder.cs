/*
 * Refunds an earlier transaction. It first fetches refund information for that transaction and
 * checks that the transaction is refundable for the requested amount. It then builds, signs and
 * sends a refund request whose payment method comes from that information. Handle drives the
 * order: RetrieveRefundInfo, then the amount and currency checks, then Refund, which calls
 * PrepareRefund and sends the request through a BuckarooNvpCommunicator. The refund-info reply,
 * the refund request and its response stay in fields for the string getters. The outcome is
 * reported through LastErrorCode and LastErrorMessage, where only 190 and 793 count as success.
 */
using System;
using System.Web;

namespace CynoRio.BuckarooNVP
{
	public class BuckarooNvpRefunder
	{
		string presharedkey;
		string websitekey;
		string currency;
		int version;
		string transactionid;
		double amount;
		string lastErrorMessage;
		int lastErrorCode;
		string invoiceNumber;
		string ordernumber;
		string description;
		bool enableLogging;
		string logFile;
		string notificationReference;
		/// <summary>
		/// Zero means no article VAT data is added. Any other value is written into the refund
		/// request, in a form chosen by version.
		/// </summary>
		int articleVatCategory;

		BuckarooNvpRequest req;
		/// <summary>
		/// Reply to the refund-info request. It stays null until RetrieveRefundInfo succeeds, and
		/// while it is null, PrepareRefund builds a test-mode refund.
		/// </summary>
		BuckarooNvpResponse refundInfo;
		BuckarooNvpResponse response;
		BuckarooNvpBasicData.Mode mode;
		string baseURL;

		public BuckarooNvpResponse Response
		{
			get { return response; }
		}

		public BuckarooNvpResponse RefundInfo
		{
			get { return refundInfo; }
		}

		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		public int Version
		{
			get
			{
				return this.version;
			}
			set
			{
				this.version = value;
			}
		}

		public string Ordernumber
		{
			get
			{
				return this.ordernumber;
			}
			set
			{
				this.ordernumber = value;
			}
		}

		public string InvoiceNumber
		{
			get
			{
				return this.invoiceNumber;
			}
			set
			{
				this.invoiceNumber = value;
			}
		}

		public string LastErrorMessage
		{
			get
			{
				return this.lastErrorMessage;
			}
		}

		public int LastErrorCode
		{
			get
			{
				return this.lastErrorCode;
			}
		}

		public BuckarooHashAlgorithmType BuckarooHashAlgorithm { get; set; }

		public string BuckarooHashAlgorithmString
		{
			get
			{
				switch (BuckarooHashAlgorithm)
				{
					case BuckarooHashAlgorithmType.SHA1:
						return "SHA1";
					case BuckarooHashAlgorithmType.SHA256:
						return "SHA256";
					case BuckarooHashAlgorithmType.SHA512:
						return "SHA512";
					default:
						return "unknown";
				}
			}
			// Uses the same mapping as BuckarooNvpInvoiceInfo: case is ignored and unrecognised
			// names give SHA1. In addition, the chosen name is logged on the current request
			// whenever req is not null.
			set
			{
				string value_up = value.ToUpper();
				BuckarooHashAlgorithm = BuckarooHashAlgorithmType.SHA1;
				if (value_up == "SHA256")
				{
					BuckarooHashAlgorithm = BuckarooHashAlgorithmType.SHA256;
				}
				else if (value_up == "SHA512")
				{
					BuckarooHashAlgorithm = BuckarooHashAlgorithmType.SHA512;
				}

				if (req != null)
				{
					req.AddLogLine(string.Format("Hash algorith set to {0}", value_up));
				}
			}
		}

		public string PreSharedKey
		{
			get
			{
				return this.presharedkey;
			}
			set
			{
				this.presharedkey = value;
			}
		}

		public string WebsiteKey
		{
			get
			{
				return this.websitekey;
			}
			set
			{
				this.websitekey = value;
			}
		}

		public double Amount
		{
			get
			{
				return this.amount;
			}
			set
			{
				this.amount = value;
			}
		}

		public string TransactionId
		{
			get
			{
				return this.transactionid;
			}
			set
			{
				this.transactionid = value;
			}
		}

		public BuckarooNvpBasicData.Mode OperatingMode
		{
			get
			{
				return this.mode;
			}
			set
			{
				mode = value;
			}
		}

		public string BaseURL
		{
			get
			{
				return this.baseURL;
			}
			set
			{
				this.baseURL = value;
			}
		}

		/// <summary>
		/// An empty request is created here because Handle writes logging settings to req before
		/// PrepareRefund builds the real one.
		/// </summary>
		public BuckarooNvpRefunder()
		{
			this.presharedkey = "";
			this.websitekey = "";
			this.transactionid = "";
			this.amount = 0;
			this.refundInfo = null;
			this.response = null;
			this.notificationReference = "";
			baseURL = "";
			this.req = new BuckarooNvpRequest();
			BuckarooHashAlgorithm = BuckarooHashAlgorithmType.SHA1;
		}

		public string GetRequestString()
		{
			if (req == null)
			{
				return "null";
			}
			return req.ToString();
		}

		public string GetRefundInfoString()
		{
			if (this.refundInfo == null)
			{
				return "null";
			}
			return this.refundInfo.ToString();
		}

		public string GetResponseString()
		{
			if (this.response == null)
			{
				return "null";
			}
			return this.response.ToString();
		}

		/// <summary>
		/// Write-only. Handle compares it with the refund currency reported in the refund
		/// information.
		/// </summary>
		public string Currency
		{
			set
			{
				currency = value;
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

		public int ArticleVatCategory
		{
			get
			{
				return articleVatCategory;
			}

			set
			{
				articleVatCategory = value;
			}
		}

		/// <summary>
		/// Leaves refundInfo null when sending fails, and Handle treats a null refundInfo as
		/// "could not retrieve".
		/// </summary>
		public void RetrieveRefundInfo()
		{
			// Cleared first so that a reply from an earlier call cannot be taken as this call's
			// result.
			refundInfo = null;
			BuckarooNvpRequest refundInfoReq = new BuckarooNvpRequest();
			refundInfoReq.brq_websitekey = websitekey;
			refundInfoReq.brq_channel = "BACKOFFICE";
			refundInfoReq.Operation = CynoRio.BuckarooNVP.BuckarooNvpBasicData.TransactionOperation.RefundInfo;
			// The refund-info request names only the transaction; the amount and invoice data are
			// not sent here.
			refundInfoReq.AddOrUpdate("brq_transaction", transactionid);
			refundInfoReq.OperatingMode = OperatingMode;
			if (OperatingMode == BuckarooNvpBasicData.Mode.Other)
			{
				refundInfoReq.BaseUrl = baseURL;
			}
			refundInfoReq.LogFileName = logFile;
			refundInfoReq.LoggingEnabled = enableLogging;
			BuckarooSigner signer = new BuckarooSigner(refundInfoReq);
			signer.BuckarooHashAlgorithm = BuckarooHashAlgorithm;
			// Signed with the selected algorithm and the pre-shared key, and then replaced by the
			// signed request that DoSign returns, before it is logged and sent.
			refundInfoReq = (BuckarooNvpRequest)signer.DoSign(presharedkey);
			if (enableLogging)
			{
				refundInfoReq.AddLogLine(string.Format("Using encryption: {0}", this.BuckarooHashAlgorithmString));
				refundInfoReq.AddLogLine("Refund Info Request prepared");
				refundInfoReq.LogData();
			}
			BuckarooNvpCommunicator comm = new BuckarooNvpCommunicator();
			comm.Request = refundInfoReq;
			bool commResult = comm.Send();
			if (commResult)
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

		/// <summary>
		/// Builds a fresh signed refund request from the current properties and the last refund
		/// information. Refund calls it. When it is called directly while refundInfo is still null,
		/// it produces a test-mode refund.
		/// </summary>
		public void PrepareRefund()
		{
			req = new BuckarooNvpRequest();

			req.brq_websitekey = this.websitekey;
			req.brq_channel = "BACKOFFICE";
			req.Operation = CynoRio.BuckarooNVP.BuckarooNvpBasicData.TransactionOperation.TransactionRequest;
			req.LogFileName = logFile;
			req.LoggingEnabled = enableLogging;
			req.OperatingMode = OperatingMode;
			if (OperatingMode == BuckarooNvpBasicData.Mode.Other)
			{
				req.BaseUrl = BaseURL;
			}
			// The credit amount is formatted by BuckarooHelper.AmountToString. The currency field
			// is the fixed text EUR, not the Currency property.
			req.AddOrUpdate("brq_amount_credit", BuckarooHelper.AmountToString(amount));
			req.AddOrUpdate("brq_currency", "EUR");
			req.AddOrUpdate("brq_invoicenumber", invoiceNumber);
			req.AddOrUpdate("brq_ordernumber", ordernumber);
			req.AddOrUpdate("brq_originalTransaction", transactionid);
			// A null or empty description is left out of the request entirely.
			if (description != null && description != "")
			{
				req.AddOrUpdate("brq_description", description);
			}

			// With no refund information there is no service code, so the test-mode method and
			// action are used.
			if (refundInfo == null)
			{
				req.AddOrUpdate("brq_payment_method", "testmode");
				req.AddOrUpdate("brq_service_testmode_action", "Refund");
			}
			else
			{
				// The service code names both the payment method and the action key. For example,
				// a code X gives brq_payment_method=X and brq_service_X_action=Refund.
				string brq_payment_method = refundInfo.GetValue("BRQ_REFUNDINFO_1_SERVICECODE");
				req.AddOrUpdate("brq_payment_method", brq_payment_method);
				req.AddOrUpdate(string.Format("brq_service_{0}_action", brq_payment_method), "Refund");

				if (articleVatCategory != 0)
				{
					// Below version 2, the VAT category goes in a single field. From version 2 on,
					// the request instead describes one refund article line: the full amount as
					// gross unit price, quantity 1, and the category as VAT percentage.
					if (version < 2)
					{
						req.AddOrUpdate("brq_service_AfterpayDigiAccept_ArticleVatcategory", articleVatCategory.ToString());
					}
					else
					{
						req.AddOrUpdate("brq_service_afterpay_article_refundtype_1", "Refund");
						req.AddOrUpdate("brq_service_afterpay_article_description_1", "Retourbetaling");
						req.AddOrUpdate("brq_service_afterpay_article_grossunitprice_1", BuckarooHelper.AmountToString(amount));
						req.AddOrUpdate("brq_service_afterpay_article_vatpercentage_1", articleVatCategory.ToString());
						req.AddOrUpdate("brq_service_afterpay_article_quantity_1", "1");
						req.AddOrUpdate("brq_service_afterpay_article_identifier_1", "RETOUR");
					}
				}
			}

			BuckarooSigner signer = new BuckarooSigner(req);
			signer.BuckarooHashAlgorithm = BuckarooHashAlgorithm;
			req = (BuckarooNvpRequest)signer.DoSign(presharedkey);

			if (enableLogging)
			{
				req.AddLogLine(string.Format("Using encryption: {0}", this.BuckarooHashAlgorithmString));
				req.AddLogLine("Refund request prepared.");
				req.LogData();
			}
		}

		/// <summary>
		/// Returns false with code 101 and the communicator's HTML error when the send fails.
		/// Otherwise it stores the response and returns true without checking its status; Handle
		/// reads the status afterwards.
		/// </summary>
		bool Refund()
		{
			PrepareRefund();

			BuckarooNvpCommunicator comm = new BuckarooNvpCommunicator();
			comm.Request = req;
			bool commResult = comm.Send();
			if (commResult)
			{
				response = comm.Response;
				// The logging settings are copied even when logging is off, so later log calls on
				// the response follow the same switch.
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
				lastErrorCode = 101;
				lastErrorMessage = comm.HtmlError;
				req.AddLogLine("Html error: " + lastErrorMessage);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Resets the error state, then runs the checks in turn. A failed check sets its own code
		/// and skips the refund: 30 for no refund information, 99 for not refundable, 70 for an
		/// amount that is too high.
		/// </summary>
		public bool Handle()
		{
			lastErrorCode = 0;
			lastErrorMessage = "";

			// req at this point is either the empty request from the constructor or the one from
			// an earlier PrepareRefund; these settings apply to its log lines until PrepareRefund
			// replaces it.
			req.LogFileName = LogFile;
			req.LoggingEnabled = enableLogging;

			if (enableLogging)
			{
				req.AddLogLine("New refundrequested.");
			}

			RetrieveRefundInfo();
			if (refundInfo != null)
			{
				if (refundInfo.GetValue("BRQ_REFUNDINFO_1_ISREFUNDABLE") == "True")
				{
					double refundable = BuckarooHelper.StringToAmount(refundInfo.GetValue("BRQ_REFUNDINFO_1_MAXIMUMREFUNDAMOUNT"));
					// Example: a maximum of 10.00 with an Amount of 12.50 gives code 70 and no
					// refund, while an equal amount passes.
					if (refundable < amount)
					{
						req.AddLogLine(string.Format("Amount to high. Can only refund {0} or {1}", refundable, amount));
						lastErrorMessage = string.Format("Error: The amount that can be returned on this transaction is {0} where {1} is requested.", refundable, amount);
						lastErrorCode = 70;
					}
					else
					{
						// A currency mismatch sets code 71 and a message but does not skip the
						// refund below. A sent refund replaces both with its status, and a failed
						// send replaces them with 101 and the HTML error.
						if (refundInfo.GetValue("BRQ_REFUNDINFO_1_REFUNDCURRENCY") != currency)
						{
							lastErrorCode = 71;
							lastErrorMessage = string.Format("Refundinfo indicated currency is {0}. A refund in {1} is not possible."
								, refundInfo.GetValue("BRQ_REFUNDINFO_1_REFUNDCURRENCY")
								, currency);
							req.AddLogLine(lastErrorMessage);
						}
						if (this.Refund() == true)
						{
							string statuscodestring = response.GetValue("BRQ_STATUSCODE");
							// int.Parse throws if the status text is not an integer. The reply's
							// transaction reference is kept as NotificationReference.
							lastErrorCode = int.Parse(statuscodestring);
							notificationReference = response.GetValue("BRQ_TRANSACTIONS");
							//OnHold is considdered a success
							if (lastErrorCode == 190 || LastErrorCode == 793)
							{
								// Status 190 is reported as Success and 793 as OnHold. Any other
								// status takes its message from the API result and the API error
								// message.
								if (lastErrorCode == 190)
								{
									lastErrorMessage = "Success";
								}
								else
								{
									if (enableLogging)
									{
										refundInfo.AddLogLine("Return status 793, OnHold handled as success.");
									}
									lastErrorMessage = "OnHold";
								}
							}
							else
							{
								lastErrorMessage = response.GetValue("BRQ_APIRESULT") + " " + response.GetValue("BRQ_APIERRORMESSAGE");
							}
						}
					}
				}
				else
				{
					if (enableLogging)
					{
						refundInfo.AddLogLine("Transaction not refundable");
					}
					lastErrorMessage = "Error: Transaction not marked refundable.";
					lastErrorCode = 99;
				}

			}
			else
			{
				lastErrorCode = 30;
				lastErrorMessage = "Refundinfo get failed";
				req.AddLogLine("RefundInfo get Failed");
			}

			// Success is judged only by the final code, so every error path above returns false.
			if (lastErrorCode == 190 || LastErrorCode == 793)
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
			get { return enableLogging; }
			set { enableLogging = value; }
		}

		public string LogFile
		{
			get { return logFile; }
			set { logFile = value; }
		}

		public BuckarooNvpRequest Request
		{
			get { return req; }
		}
	}
}
