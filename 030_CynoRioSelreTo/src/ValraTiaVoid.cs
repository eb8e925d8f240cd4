/*
 * Builds and sends a void request. The Pack* and Req* properties fill a LORROLIOUpsIfVoidMain,
 * FireRequest hands it to a LORROLIOUpsVoidCaller, and the Resp* properties read a
 * LORROLIOVoidingResponse built from that caller afterwards. The Parm* and MinimalLogLevel
 * properties read and write the LORROLIOUpsParameters object taken from its Instance property at
 * construction. BaseURL lives on the caller, so it must be set before FireRequest to take effect.
 * The response field stays null until FireRequest has run, so reading any response property
 * earlier throws a NullReferenceException.
 */
using CynoRio.BrineDor;

namespace CynoRio.SelreTo
{
	public class ValraTiaVoid
	{
		private LORROLIOUpsIfVoidMain voidPack;
		private LORROLIOUpsVoidCaller caller;
		private LORROLIOVoidingResponse response;
        private LORROLIOUpsParameters parm;

        public string ParmShippingLabelFolder
        {
            get { return parm.ShippingLabelFolder; }
            set { parm.ShippingLabelFolder = value; }
        }

        public string ParmHtmlDocumentFolder
        {
            get { return parm.HtmlDocumentFolder; }
            set { parm.HtmlDocumentFolder = value; }
        }

        public string ParmReturnLabelFolder
        {
            get { return parm.ReturnLabelFolder; }
            set { parm.ReturnLabelFolder = value; }
        }

        public string ParmLogFileName
        {
            get { return parm.LogFileName; }
            set { parm.LogFileName = value; }
        }

        /// <summary>
        /// Maps the LogLevel enum to the integers 1 (None), 2 (Normal) and 3 (Diagnostic). Any
        /// other stored level reads as 2.
        /// </summary>
        public int MinimalLogLevel
        {
            get
            {
                if (parm.MinimalLogLevel == LORROLIOUpsParameters.LogLevel.None) return 1;
                if (parm.MinimalLogLevel == LORROLIOUpsParameters.LogLevel.Normal) return 2;
                if (parm.MinimalLogLevel == LORROLIOUpsParameters.LogLevel.Diagnostic) return 3;
                return 2;
            }
            set
            {
                switch (value)
                {
                        case(1):
                        parm.MinimalLogLevel = LORROLIOUpsParameters.LogLevel.None;
                        break;
                    case (2):
                        parm.MinimalLogLevel = LORROLIOUpsParameters.LogLevel.Normal;
                        break;
                    case (3):
                        parm.MinimalLogLevel = LORROLIOUpsParameters.LogLevel.Diagnostic;
                        break;
                    // Numbers other than 1 to 3 fall back to Normal, so setting 0 or 7 and reading
                    // back gives 2.
                    default:
                        parm.MinimalLogLevel = LORROLIOUpsParameters.LogLevel.Normal;
                        break;

                }
            }
        }

        public string PackAccessToken
		{
			get { return voidPack.IFAccess.AccessToken; }
			set { voidPack.IFAccess.AccessToken = value; }
		}
		public string PackAccessUsername
		{
			get { return voidPack.IFAccess.Username; }
			set { voidPack.IFAccess.Username = value; }
		}
		public string PackAccessPassword
		{
			get { return voidPack.IFAccess.Password; }
			set { voidPack.IFAccess.Password = value; }
		}
		public string PackAccessUpsAccountNumber
		{
			get { return voidPack.IFAccess.UpsAccountNumber; }
			set { voidPack.IFAccess.UpsAccountNumber = value; }
		}
		/// <summary>
		/// An empty string is stored as null, just as null is, so setting "" and reading back
		/// returns null rather than an empty string.
		/// </summary>
		public string ReqPackageTrackingNumber
		{
			get { return voidPack.IFIdentification.PackageTrackingNumber; }
			set
			{
				if (value == null)
				{
					voidPack.IFIdentification.PackageTrackingNumber = value;
				}
				else if (value == string.Empty)
				{
					voidPack.IFIdentification.PackageTrackingNumber = null;
				}
				else
				{
					voidPack.IFIdentification.PackageTrackingNumber = value;
				}
			}
		}

		/// <summary>
		/// Same rule as the tracking number: both null and the empty string leave the shipment
		/// number null.
		/// </summary>
		public string ReqShipmentNumber
		{
			get { return voidPack.IFIdentification.ShipmentNumber; }
			set
			{
				if (value == null)
				{
					voidPack.IFIdentification.ShipmentNumber = null;
				}
				else if (value == string.Empty)
				{
					voidPack.IFIdentification.ShipmentNumber = null;
				}
				else
				{
					voidPack.IFIdentification.ShipmentNumber = value;
				}
			}
		}

		/// <summary>
		/// FireRequest overwrites this with the caller's LastError when a request fails. A
		/// successful request leaves any earlier message in place.
		/// </summary>
		public string ReqLastErrorMessage
		{
			get { return voidPack.LastErrorMessage; }
			set { voidPack.LastErrorMessage = value; }
		}

		public bool Validate()
		{
			return voidPack.Validate();
		}

		public bool ReponseStatus
		{
			get { return response.ResponseStatus; }
		}
		public string ResponseStatusDescription
		{
			get { return response.ResponseStatusDescription; }
		}
		public string RespCustomerContext
		{
			get { return response.CustomerContext; }
		}
		public string RespTransactionIdentififer
		{
			get { return response.TransactionIdentifier; }
		}
		public bool RespSummaryCode
		{
			get { return response.SummaryCode; }
		}
		public string RespSummaryDescription
		{
			get { return response.SummaryDescription; }
		}
		public string RespPackageStatusCode
		{
			get { return response.PackageStatusCode; }
		}
		public string RespPackageTrackingNumber
		{
			get { return response.PackageTrackingNumber; }
		}

		/// <summary>
		/// Returns false when the caller reports ErrorFound, after copying its LastError into
		/// ReqLastErrorMessage. The response is rebuilt from the caller in both cases, so the
		/// response properties describe the latest call even when it failed.
		/// </summary>
		public bool FireRequest()
		{
			bool retVal = true;
			caller.InternalFireRequest(voidPack);
			if (caller.ErrorFound)
			{
				this.ReqLastErrorMessage = caller.LastError;
				retVal = false;
			}

			response = new LORROLIOVoidingResponse(caller);
			return retVal;
		}
		public string BaseURL
		{
			get { return caller.BaseURL; }
			set { caller.BaseURL = value; }
		}
		/// <summary>
		/// Each instance gets its own package and caller, while the parameters object comes from
		/// LORROLIOUpsParameters.Instance rather than being created here.
		/// </summary>
		public ValraTiaVoid()
		{
			voidPack = new LORROLIOUpsIfVoidMain();
			caller = new LORROLIOUpsVoidCaller();
            parm = LORROLIOUpsParameters.Instance;
			response = null;
		}
	}

}
