/*
 * Builds a void request for a shipment, sends it to the web service and exposes the answer. A
 * caller fills LORROLIOUpsIfVoidMain with credentials and identification numbers, may check them
 * with Validate, and passes it to LORROLIOUpsVoidCaller. InternalFireRequest then stores the
 * response on the caller, and LORROLIOVoidingResponse is built from that caller to read the stored
 * response without null checks. A failed call leaves a null response, sets ErrorFound and fills
 * LastError. The caller must fire the request before LORROLIOVoidingResponse is constructed,
 * because the constructor copies the response reference only once.
 */
using System;
using CynoRio.BrineDor.VoidWebReference;

namespace CynoRio.BrineDor
{
    /// <summary>
    /// Holds one void request: the access data and the shipment (and optionally one package) to
    /// void; Validate checks the fields before the request is built.
    /// </summary>
    public class LORROLIOUpsIfVoidMain
    {
        /// <summary>
        /// FireRequest copies these credentials into the UPSSecurity SOAP header: AccessToken
        /// becomes AccessLicenseNumber, and Username and Password go into the username token.
        /// </summary>
        public LORROLIOUpsIfShippingMain.AccessParm IFAccess;
        public IdentificationParm IFIdentification;
        /// <summary>
        /// Only a failing check writes this, so a later successful Validate leaves an older failure
        /// message in place.
        /// </summary>
        private string sLastError;

        /// <summary>
        /// Both nested objects are created here so that callers can set their fields at once.
        /// </summary>
        public LORROLIOUpsIfVoidMain()
        {
            IFAccess = new LORROLIOUpsIfShippingMain.AccessParm();
            IFIdentification = new IdentificationParm();
        }

        public string LastErrorMessage
        {
            get { return sLastError; }
            set { sLastError = value; }
        }

        /// <summary>
        /// The shipment number is required, the package tracking number optional; both are UPS
        /// numbers of 18 characters. Returns false at the first failure with its message in
        /// LastErrorMessage; the result is logged.
        /// </summary>
        public bool Validate()
        {
            LORROLIOUpsParameters params1 = LORROLIOUpsParameters.Instance;
            // A null shipment number fails because nullAllowed is false, and min and max are both
            // 18, so a 17-character number fails with "invalid length of 17".
            bool ok = StrLenValidate("Shipment Number", IFIdentification.ShipmentNumber, 18, 18, false);
            // The ternary skips the second check once the first has failed, so LastErrorMessage
            // keeps the first failure. A null tracking number passes, but an empty string fails
            // with length 0.
            ok = ok ? StrLenValidate("Package Tracking Number", IFIdentification.PackageTrackingNumber, 18, 18, true) : ok;
            if (!ok)
                params1.LogError(LORROLIOUpsParameters.LogLevel.error, "Validation failed: " + sLastError);
            else
                params1.LogError(LORROLIOUpsParameters.LogLevel.warning, "Validation succeeded.");
            return ok;
        }

        private bool StrLenValidate(string fieldname, string value, int minlen, int maxlen, bool nullAllowed)
        {
            // Returns nullAllowed, and writes a message only when null is not allowed.
            if (value == null)
            {
                if (!nullAllowed)
                    sLastError = String.Format("Field {0} cannot be unspecified", fieldname);
                return nullAllowed;
            }
            if (value.Length < minlen || value.Length > maxlen)
            {
                sLastError = String.Format("Field {0} has an invalid length of {1}. The length should be beween {2} and {3}", fieldname, value.Length, minlen, maxlen);
                return false;
            }
            return true;
        }

        public class IdentificationParm
        {
            public string ShipmentNumber { get; set; }

            public string PackageTrackingNumber { get; set; }
        }
    }

    /// <summary>Sends a void request in the manner of LORROLIOUpsShippingCaller.</summary>
    public class LORROLIOUpsVoidCaller
    {
        /// <summary>
        /// If this is left null or empty, the service keeps the default Url set in the VoidService
        /// constructor. Otherwise "/Void" is appended, so a base of "X" becomes "X/Void".
        /// </summary>
        private string baseUrl = string.Empty;
        internal string lastError;
        internal bool errorFound;
        /// <summary>
        /// Only InternalFireRequest sets this. LORROLIOVoidingResponse reads it.
        /// </summary>
        internal VoidShipmentResponse InternalResponse;
        public string BaseURL { get { return baseUrl; } set { baseUrl = value; } }
        public string LastError { get { return lastError; } }
        public bool ErrorFound { get { return errorFound; } }

        /// <summary>
        /// This method does not call Validate and sends whatever the record holds.
        /// </summary>
        public VoidShipmentResponse FireRequest(LORROLIOUpsIfVoidMain rec)
        {
            LORROLIOUpsParameters p = LORROLIOUpsParameters.Instance;
            p.LogError(LORROLIOUpsParameters.LogLevel.warning, "*************************************************************");
            p.LogError(LORROLIOUpsParameters.LogLevel.warning, "New Void Webservice Request for shipment " + rec.IFIdentification.ShipmentNumber);

            VoidService service = new VoidService();
            if (baseUrl != null && baseUrl.Length > 0)
            {
                service.Url = baseUrl + "/Void";
                p.LogError(LORROLIOUpsParameters.LogLevel.warning, string.Format("Webservice URL set to : {0}", baseUrl + "/Void"));
            }
            UPSSecurity upss = new UPSSecurity();
            upss.ServiceAccessToken = new UPSSecurityServiceAccessToken();
            upss.ServiceAccessToken.AccessLicenseNumber = rec.IFAccess.AccessToken;
            upss.UsernameToken = new UPSSecurityUsernameToken();
            upss.UsernameToken.Username = rec.IFAccess.Username;
            upss.UsernameToken.Password = rec.IFAccess.Password;
            service.UPSSecurityValue = upss;

            VoidShipmentRequest request = new VoidShipmentRequest();
            request.Request = new RequestType();
            request.VoidShipment = new VoidShipmentRequestVoidShipment();
            request.VoidShipment.ShipmentIdentificationNumber = rec.IFIdentification.ShipmentNumber;
            // When the tracking number is null, the TrackingNumber element is left out and the
            // request names the shipment only.
            if (rec.IFIdentification.PackageTrackingNumber != null)
            {
                request.VoidShipment.TrackingNumber = new string[] { rec.IFIdentification.PackageTrackingNumber };
            }

            // These are reset before each call so that an error from an earlier call on the same
            // caller does not carry over.
            lastError = string.Empty;
            errorFound = false;
            VoidShipmentResponse response;
            try
            {
                response = service.ProcessVoid(request);
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                p.LogError(LORROLIOUpsParameters.LogLevel.error, "Void Error during webcall");
                // The SOAP fault detail text is kept as LastError, so it takes the place of the
                // generic message set below.
                if (e.Detail != null && e.Detail.InnerText != null)
                {
                    p.LogError(LORROLIOUpsParameters.LogLevel.error, e.Detail.InnerText);
                    lastError = e.Detail.InnerText;
                }
                p.LogError(LORROLIOUpsParameters.LogLevel.error, e.Message);
                response = null;
            }
            catch (Exception e)
            {
                // Other exceptions are only logged. LastError then gets the generic text below.
                p.LogError(LORROLIOUpsParameters.LogLevel.error, "Void: " + e.Message);
                response = null;
            }
            // This branch also runs if the service returns null without throwing. Both cases mark
            // the call as failed.
            if (response == null)
            {
                errorFound = true;
                if (lastError == string.Empty) { lastError = "Webcall failed. See logfile for more detail"; }
            }
            return response;
        }

        public object InternalFireRequest(LORROLIOUpsIfVoidMain rec)
        {
            // FireRequest alone does not store its result. Only this path fills InternalResponse
            // for LORROLIOVoidingResponse. The result is returned typed as object.
            InternalResponse = FireRequest(rec);
            return InternalResponse;
        }
    }

    /// <summary>Read side of one void call; after a failed call every member gives an empty value.</summary>
    public class LORROLIOVoidingResponse
    {
        /// <summary>
        /// This is captured once in the constructor, so a later call on the same caller is not
        /// seen.
        /// </summary>
        private VoidShipmentResponse response;

        public LORROLIOVoidingResponse(LORROLIOUpsVoidCaller caller)
        {
            response = caller.InternalResponse;
        }

        private ResponseType Response
        {
            get { return response == null ? null : response.Response; }
        }

        private PackageLevelResult Package
        {
            // Only the first PackageLevelResult is read. A null or empty array gives null, so the
            // package members return empty strings.
            get { return response == null || response.PackageLevelResult == null || response.PackageLevelResult.Length == 0 ? null : response.PackageLevelResult[0]; }
        }

        /// <summary>True when the service answered with status code 1 (success).</summary>
        public bool ResponseStatus
        {
            // The code is compared as the string "1". A missing status or any other code gives
            // false.
            get { return Response != null && Response.ResponseStatus != null && Response.ResponseStatus.Code == "1"; }
        }

        public string ResponseStatusDescription
        {
            // The ?? operator turns a null Description into an empty string, so callers never get
            // null.
            get { return Response == null || Response.ResponseStatus == null ? string.Empty : Response.ResponseStatus.Description ?? string.Empty; }
        }

        public string CustomerContext
        {
            get { return Response == null || Response.TransactionReference == null ? string.Empty : Response.TransactionReference.CustomerContext ?? string.Empty; }
        }

        public string TransactionIdentifier
        {
            get { return Response == null || Response.TransactionReference == null ? string.Empty : Response.TransactionReference.TransactionIdentifier ?? string.Empty; }
        }

        /// <summary>True when the shipment summary says voided (code 1).</summary>
        public bool SummaryCode
        {
            get { return response != null && response.SummaryResult != null && response.SummaryResult.Status != null && response.SummaryResult.Status.Code == "1"; }
        }

        public string SummaryDescription
        {
            get { return response == null || response.SummaryResult == null || response.SummaryResult.Status == null ? string.Empty : response.SummaryResult.Status.Description ?? string.Empty; }
        }

        public string PackageStatusCode
        {
            // The raw package status code is returned as text, not tested against "1" as
            // SummaryCode does.
            get { return Package == null || Package.Status == null ? string.Empty : Package.Status.Code ?? string.Empty; }
        }

        public string PackageTrackingNumber
        {
            get { return Package == null ? string.Empty : Package.TrackingNumber ?? string.Empty; }
        }
    }
}
