/*
 * Builds one shipment request for the UPS Ship SOAP web service from a LORROLIOUpsIfShippingMain
 * record, sends it, and reports the outcome. FireRequest maps the record's sections (access
 * credentials, shipper, ship-to, optional alternate delivery address, service options, packages,
 * label settings) onto the generated ShipWebReference types, logging progress through the
 * LORROLIOUpsParameters singleton. Just before the call it sets process-wide ServicePointManager
 * options and resets lastError and errorFound, so those fields always describe the latest call.
 * Exceptions are caught and turned into a null response with errorFound set, rather than thrown to
 * the caller. InternalFireRequest wraps FireRequest and keeps the response and a return-shipment
 * flag on the instance.
 */
using System;
using System.Web.Services.Protocols;
using System.Net;
using System.Globalization;
using CynoRio.BrineDor;
using CynoRio.BrineDor.ShipWebReference;

namespace CynoRio.BrineDor
{
    /// <summary>
    /// Implements the legacy ICertificatePolicy interface with a single rule: a certificate passes
    /// only when the framework reports no problem for it.
    /// </summary>
    public class LORROLIOUpsTrustAllCertificatePolicy : System.Net.ICertificatePolicy
    {
        public LORROLIOUpsTrustAllCertificatePolicy() { }
        /// <summary>
        /// Returns true only when problem is 0, so any nonzero problem code passed in by the
        /// framework rejects the certificate.
        /// </summary>
        public bool CheckValidationResult(ServicePoint sp, System.Security.Cryptography.X509Certificates.X509Certificate cert, WebRequest req, int problem)
        {
            return problem == 0;
        }
    }
    /// <summary>
    /// One instance keeps the result state of its last call in the fields below, and each
    /// FireRequest overwrites the error fields.
    /// </summary>
    public class LORROLIOUpsShippingCaller
    {
        private string baseUrl = string.Empty;
        /// <summary>
        /// Reset to string.Empty right before the web call; filled from SOAP fault detail text or,
        /// failing that, a generic message pointing to the log file, and left empty after a
        /// successful call.
        /// </summary>
        internal string lastError;
        /// <summary>
        /// True after any caught exception or whenever the call yields a null response, false after
        /// a call that returned a response.
        /// </summary>
        internal bool errorFound;
        /// <summary>
        /// Only InternalFireRequest assigns this; a direct FireRequest call leaves it unchanged.
        /// </summary>
        internal CynoRio.BrineDor.ShipWebReference.ShipmentResponse InternalResponse;
        /// <summary>
        /// Set by InternalFireRequest to true when the record asked for any return service type
        /// other than NoReturnService.
        /// </summary>
        internal bool returnShipment;
        public string BaseURL { get { return baseUrl; } set { baseUrl = value; } }
        public string LastError { get { return lastError; } }
        public bool ErrorFound { get { return errorFound; } }
        
        /// <summary>
        /// Returns the service response, or null when the call failed; the sections of rec read
        /// below (IFReturnShipment, IFShipper, IFShipment, IFShipTo, IFParm, IFAccess,
        /// IFShipmentIndicationType, IFService, IFCod and others) are dereferenced without null
        /// checks, so each must be present.
        /// </summary>
        public CynoRio.BrineDor.ShipWebReference.ShipmentResponse FireRequest(LORROLIOUpsIfShippingMain rec)
        {
            LORROLIOUpsParameters p = LORROLIOUpsParameters.Instance;
            // The separator line marks the start of each request in the log; every progress
            // message in this method is written at warning level.
            p.LogError(LORROLIOUpsParameters.LogLevel.warning, "*************************************************************");
            // For return shipments the header is followed by the shipper name; regular shipments
            // log only the header here, and both then log description, ship-to name and customer
            // context when they are non-null.
            if (rec.IFReturnShipment.ReturnShipType != LORROLIOUpsIfShippingMain.ReturnShipmentParm.RetShipTypes.NoReturnService)
            {
                p.LogError(LORROLIOUpsParameters.LogLevel.warning, "New Return Shipment Request");
                if (rec.IFShipper.Name != null) { p.LogError(LORROLIOUpsParameters.LogLevel.warning, rec.IFShipper.Name); }
            }
            else
            {
                p.LogError(LORROLIOUpsParameters.LogLevel.warning, "New Shipping Webservice Request");
            }
            if (rec.IFShipment.Description != null) { p.LogError(LORROLIOUpsParameters.LogLevel.warning, rec.IFShipment.Description); }
            if (rec.IFShipTo.Name != null) { p.LogError(LORROLIOUpsParameters.LogLevel.warning, rec.IFShipTo.Name); }
            if (rec.IFParm.Customercontext != null) { p.LogError(LORROLIOUpsParameters.LogLevel.warning, rec.IFParm.Customercontext); }
            
            // A new proxy is created per call, so the Url and security header set below apply to
            // this request only.
            ShipService service = new ShipService();
            
            // A null or empty baseUrl keeps the proxy's default endpoint.
            if (baseUrl != null && baseUrl.Length > 0) 
            {
                service.Url = baseUrl + "/Ship";
                p.LogError(LORROLIOUpsParameters.LogLevel.warning, string.Format("Webservice URL set to : {0}", baseUrl + "/Ship"));
            }
            // The security header carries the access license number plus username and password
            // from rec.IFAccess; assigning it to UPSSecurityValue attaches it to the
            // ProcessShipment call.
            UPSSecurity upss = new UPSSecurity();
            UPSSecurityServiceAccessToken upssSvcAccessToken = new UPSSecurityServiceAccessToken();
            upssSvcAccessToken.AccessLicenseNumber = rec.IFAccess.AccessToken;
            upss.ServiceAccessToken = upssSvcAccessToken;
            UPSSecurityUsernameToken upssUsrNameToken = new UPSSecurityUsernameToken();
            upssUsrNameToken.Username = rec.IFAccess.Username;
            upssUsrNameToken.Password = rec.IFAccess.Password;
            upss.UsernameToken = upssUsrNameToken;
            service.UPSSecurityValue = upss;

            ShipmentRequest request = new ShipmentRequest();
            ShipmentResponse response;

            RequestType requestType = new RequestType();
            // The request option and subversion are the same for every request; a transaction
            // reference is attached only when a customer context is given.
            string[] requestOption = { "nonvalidate" };
            requestType.RequestOption = requestOption;
            requestType.SubVersion = "1801";
            if (rec.IFParm.Customercontext != null)
            {
                CynoRio.BrineDor.ShipWebReference.TransactionReferenceType TransactionRef = new CynoRio.BrineDor.ShipWebReference.TransactionReferenceType();
                TransactionRef.CustomerContext = rec.IFParm.Customercontext;
                requestType.TransactionReference = TransactionRef;
            }
            request.Request = requestType; 
            
            ShipmentType shipment = new ShipmentType();
            shipment.Description=rec.IFShipment.Description;
            // A second reference number is considered only when the first exists, so the array
            // holds one or two entries in order; codes are optional per entry. Example:
            // Referenenumber "A" with Referenenumber2 null gives one entry, both set gives ["A",
            // second]; Referenenumber2 alone sends no references.
            if (rec.IFShipment.Referenenumber != null)
            {
                ReferenceNumberType referenceNumberType = new ReferenceNumberType();
                ReferenceNumberType referenceNumberType2 = null;
                if (rec.IFShipment.Referencecode != null)
                {
                    referenceNumberType.Code = rec.IFShipment.Referencecode;
                }
                referenceNumberType.Value = rec.IFShipment.Referenenumber;
                if (rec.IFShipment.Referenenumber2 != null)
                {
                    referenceNumberType2 = new ReferenceNumberType();
                    if (rec.IFShipment.Referencecode2 != null)
                    {
                        referenceNumberType2.Code = rec.IFShipment.Referencecode2;
                    }
                    referenceNumberType2.Value = rec.IFShipment.Referenenumber2;
                }
                ReferenceNumberType[] referenceNumberTypes;
                if (referenceNumberType2 == null)
                {
                    referenceNumberTypes = new ReferenceNumberType[1];
                    referenceNumberTypes[0] = referenceNumberType;
                }
                else
                {
                    referenceNumberTypes = new ReferenceNumberType[2];
                    referenceNumberTypes[0] = referenceNumberType;
                    referenceNumberTypes[1] = referenceNumberType2;
                }

                shipment.ReferenceNumber = referenceNumberTypes;
            }

            // Any return type other than NoReturnService adds a ReturnService whose code comes
            // from RetShipTypesUPS.
            if (rec.IFReturnShipment.ReturnShipType != LORROLIOUpsIfShippingMain.ReturnShipmentParm.RetShipTypes.NoReturnService)
            {
                p.LogError(LORROLIOUpsParameters.LogLevel.warning, string.Format("This is a returnservice request: {0}", rec.IFReturnShipment.ReturnShipType.ToString()));
                ReturnServiceType returnServiceType = new ReturnServiceType();
                returnServiceType.Code = rec.IFReturnShipment.RetShipTypesUPS;
                shipment.ReturnService = returnServiceType;
            }
            else
            {
                p.LogError(LORROLIOUpsParameters.LogLevel.warning, "This is a regular shipment");
            }

            // Charges are billed to the shipper's own account: one ShipmentCharge of fixed type
            // "01" with BillShipper using UpsAccountNumber, the same number used as ShipperNumber
            // below.
            PaymentInfoType paymentInfoType = new PaymentInfoType();
            ShipmentChargeType shipmentChargeType = new ShipmentChargeType();
            BillShipperType billShipperType = new BillShipperType();
            billShipperType.AccountNumber = rec.IFAccess.UpsAccountNumber;
            shipmentChargeType.BillShipper = billShipperType;
            shipmentChargeType.Type = "01";
            ShipmentChargeType[] shipmentChargeTypes = {shipmentChargeType};
            paymentInfoType.ShipmentCharge = shipmentChargeTypes;
            shipment.PaymentInformation = paymentInfoType;

            
            ShipperType shipperType = new ShipperType();
            shipperType.ShipperNumber = rec.IFAccess.UpsAccountNumber;
            ShipAddressType shipAddressType = new ShipAddressType();
            string[] addressLines;
            // The address array has one or two slots depending on whether Addressline2 is null;
            // Addressline1 always goes into slot 0 as given. Example: line2 null gives [line1],
            // line2 "Suite 4" gives [line1, "Suite 4"].
            int linecount=0;
            if (rec.IFShipper.Addressline2 == null) {
                linecount = 1;
            } else {
                linecount = 2;
            }
            addressLines = new string[linecount];
            addressLines[0] = rec.IFShipper.Addressline1;
            if (linecount == 2){
                addressLines[1] = rec.IFShipper.Addressline2; 
            }
            shipAddressType.AddressLine = addressLines;
            shipAddressType.City = rec.IFShipper.City;
            shipAddressType.CountryCode = rec.IFShipper.CountryCode;
            shipAddressType.PostalCode = rec.IFShipper.PostalCode;
            shipAddressType.StateProvinceCode = rec.IFShipper.StateProvinceCode;
            shipperType.Address = shipAddressType;
            shipperType.Name = rec.IFShipper.Name;
            // Attention name is sent only when non-empty, while the phone is sent whenever it is
            // non-null, so an empty phone string still produces a Phone element.
            if (rec.IFShipper.AttentionName != null && rec.IFShipper.AttentionName.Length > 0) {
                shipperType.AttentionName = rec.IFShipper.AttentionName;
            } 

            if (rec.IFShipper.PhoneNumber != null) 
            {
                ShipPhoneType shipPhoneType;
                shipPhoneType = new ShipPhoneType();
                shipPhoneType.Number = rec.IFShipper.PhoneNumber;
                shipperType.Phone = shipPhoneType;
            }

            shipment.Shipper = shipperType;

            // Ship-from is filled from the same IFShipper fields as the shipper block above, so
            // both always carry identical name, address, attention and phone; a change to one
            // block has to be mirrored in the other.
            ShipFromType shipFromType = new ShipFromType();
            ShipAddressType shipFromAddressType = new ShipAddressType();
            string[] shipFromAddressLines;
            int linecount2;
            if (rec.IFShipper.Addressline2 == null) {
                linecount2 = 1;
            } else {
                linecount2 = 2;
            }
            shipFromAddressLines = new string[linecount2];
            shipFromAddressLines[0] = rec.IFShipper.Addressline1;
            if (linecount2 == 2) {
                shipFromAddressLines[1] = rec.IFShipper.Addressline2; 
            }
            shipFromAddressType.AddressLine = shipFromAddressLines;
            shipFromAddressType.City = rec.IFShipper.City;
            shipFromAddressType.CountryCode = rec.IFShipper.CountryCode;
            shipFromAddressType.PostalCode = rec.IFShipper.PostalCode;
            shipFromAddressType.StateProvinceCode = rec.IFShipper.StateProvinceCode;
            shipFromType.Address = shipFromAddressType;
            shipFromType.Name = rec.IFShipper.Name;
            p.LogError(LORROLIOUpsParameters.LogLevel.warning, string.Format("Shipper: {0}",rec.IFShipper.Name));
            if (rec.IFShipper.AttentionName != null && rec.IFShipper.AttentionName.Length > 0) {
                shipFromType.AttentionName = rec.IFShipper.AttentionName;
            }
            
            if (rec.IFShipper.PhoneNumber != null) {
                ShipPhoneType shipPhoneType;
                shipPhoneType = new ShipPhoneType();
                shipPhoneType.Number = rec.IFShipper.PhoneNumber;
                shipFromType.Phone = shipPhoneType;
            }
            shipment.ShipFrom = shipFromType;

           
            // Ship-to follows the same one-or-two-line address rule using IFShipTo; unlike the
            // shipper blocks it also copies EMailAddress, unconditionally, so it may be null.
            ShipToType shipToType = new ShipToType();
            ShipToAddressType shipToAddressType = new ShipToAddressType();
            string[] shipToAddressLines;
            int linecount3;
            if (rec.IFShipTo.Addressline2 == null) {
                linecount3 = 1;
            } else {
                linecount3 = 2;
            }
            shipToAddressLines = new string[linecount3];
            shipToAddressLines[0] = rec.IFShipTo.Addressline1;
            if (linecount3 == 2) {
                shipToAddressLines[1] = rec.IFShipTo.Addressline2; 
            }
            shipToAddressType.AddressLine = shipToAddressLines;
            shipToAddressType.City = rec.IFShipTo.City;
            shipToAddressType.CountryCode = rec.IFShipTo.CountryCode;
            shipToAddressType.PostalCode = rec.IFShipTo.PostalCode;
            shipToAddressType.StateProvinceCode = rec.IFShipTo.StateProvinceCode;
            shipToType.Address = shipToAddressType;
            shipToType.Name = rec.IFShipTo.Name;
            p.LogError(LORROLIOUpsParameters.LogLevel.warning, string.Format("To: {0}",rec.IFShipTo.Name));
            if (rec.IFShipTo.AttentionName != null && rec.IFShipTo.AttentionName.Length>0) {
                shipToType.AttentionName = rec.IFShipTo.AttentionName;
            }
            shipToType.EMailAddress = rec.IFShipTo.EMailAddress;
            if (rec.IFShipTo.PhoneNumber!=null) {
                ShipPhoneType shipPhoneType;
                shipPhoneType = new ShipPhoneType();
                shipPhoneType.Number = rec.IFShipTo.PhoneNumber;
                shipToType.Phone = shipPhoneType;
            }
            shipment.ShipTo = shipToType;

            // A non-empty indication code turns on access-point delivery: one indication entry is
            // sent and an alternate delivery address is built, which requires
            // IFAlternateDeliveryAddress.Address to be non-null.
            if (!string.IsNullOrEmpty(rec.IFShipmentIndicationType.Code)){
                IndicationType shipmentIndicationType = new IndicationType();
                shipmentIndicationType.Code = rec.IFShipmentIndicationType.Code;
                shipmentIndicationType.Description = rec.IFShipmentIndicationType.Description;
                IndicationType[] shipmentIndicationTypes = { shipmentIndicationType };                
                shipment.ShipmentIndicationType = shipmentIndicationTypes;

                shipment.AlternateDeliveryAddress = new AlternateDeliveryAddressType();
                shipment.AlternateDeliveryAddress.Address = new ADLAddressType();
                int LinesInUse = 1;
                if (rec.IFAlternateDeliveryAddress.Address.Addressline2 != null)
                {
                    LinesInUse ++;
                }
                if (rec.IFAlternateDeliveryAddress.Address.Addressline3 != null)
                {
                    LinesInUse ++;
                }
                string[] shipAltAddressLines = new string[LinesInUse];
                int mapindex = 0;

                shipAltAddressLines[mapindex] = rec.IFAlternateDeliveryAddress.Address.Addressline1;
                mapindex ++;
                if (rec.IFAlternateDeliveryAddress.Address.Addressline2 != null)
                {
                    shipAltAddressLines[mapindex] = rec.IFAlternateDeliveryAddress.Address.Addressline2;
                    mapindex ++;
                }
                if (rec.IFAlternateDeliveryAddress.Address.Addressline3 != null)
                {
                    shipAltAddressLines[mapindex] = rec.IFAlternateDeliveryAddress.Address.Addressline3;
                }
                shipment.AlternateDeliveryAddress.Address.AddressLine = shipAltAddressLines;
                shipment.AlternateDeliveryAddress.Address.City = rec.IFAlternateDeliveryAddress.Address.City;
                shipment.AlternateDeliveryAddress.Address.CountryCode = rec.IFAlternateDeliveryAddress.Address.CountryCode;
                shipment.AlternateDeliveryAddress.Address.PostalCode = rec.IFAlternateDeliveryAddress.Address.PostalCode;
                shipment.AlternateDeliveryAddress.Address.StateProvinceCode = rec.IFAlternateDeliveryAddress.Address.StateProvinceCode;
                shipment.AlternateDeliveryAddress.AttentionName = rec.IFAlternateDeliveryAddress.AttentionName;
                shipment.AlternateDeliveryAddress.Name = rec.IFAlternateDeliveryAddress.Name;
                shipment.AlternateDeliveryAddress.UPSAccessPointID = rec.IFAlternateDeliveryAddress.UPSAccessPointID;
            }

            // A service code is always sent, taken from ServiceTypeUPS.
            ServiceType serviceType = new ServiceType();
            serviceType.Code = rec.IFService.ServiceTypeUPS;
            shipment.Service = serviceType;

            // Each option that is set also raises this flag; the options object is attached to the
            // shipment only when the flag is true, so no empty options element is sent.
            bool ShipmentServiceOptionsPresent = false;
            ShipmentTypeShipmentServiceOptions shipmentServiceOptionsType = new ShipmentTypeShipmentServiceOptions();
            if (rec.IFDeliverToAddresseeOnly.DeliverToAddresseeOnlyIndicator)
            {
                shipmentServiceOptionsType.DeliverToAddresseeOnlyIndicator = "OK";
                ShipmentServiceOptionsPresent = true;
            }

            if (rec.IFDirectDeliveryOnlyIndicator.DirectDeliveryOnlyIndicator)
            {
                // The indicator is given string.Empty rather than left null, so the property
                // carries a value whenever the record asks for direct delivery only.
                shipmentServiceOptionsType.DirectDeliveryOnlyIndicator = string.Empty;
                ShipmentServiceOptionsPresent = true;
            }

            // Only the ElectronicReturnLabel type adds label delivery by e-mail, with a single
            // recipient from IFEmailNotificationReturn; other return types carry just the
            // ReturnService code.
            if (rec.IFReturnShipment.ReturnShipType == LORROLIOUpsIfShippingMain.ReturnShipmentParm.RetShipTypes.ElectronicReturnLabel)
            {
                p.LogError(LORROLIOUpsParameters.LogLevel.warning, "Electronic return label requested.");
                LabelDeliveryType labelDeliveryType = new LabelDeliveryType();
                EmailDetailsType emailDetailsType = new EmailDetailsType();
                emailDetailsType.EMailAddress= new string[1] {rec.IFEmailNotificationReturn.EMailAddress};
                emailDetailsType.FromEMailAddress=rec.IFEmailNotificationReturn.FromEmailAddress;
                emailDetailsType.FromName=rec.IFEmailNotificationReturn.FromName;
                emailDetailsType.Memo = rec.IFEmailNotificationReturn.Memo;
                emailDetailsType.Subject=rec.IFEmailNotificationReturn.Subject;
                emailDetailsType.SubjectCode=rec.IFEmailNotificationReturn.SubjectCodeUPS;
                emailDetailsType.UndeliverableEMailAddress=rec.IFEmailNotificationReturn.UndeliverableEMailAddres;
                labelDeliveryType.EMail=emailDetailsType;

                labelDeliveryType.EMail=emailDetailsType;
                // LabelLinksIndicator gets string.Empty when requested and stays null otherwise.
                if (rec.IFEmailNotificationReturn.LabelLinkIndicator)
                {
                    labelDeliveryType.LabelLinksIndicator = string.Empty;
                }
                shipmentServiceOptionsType.LabelDelivery=labelDeliveryType;
                ShipmentServiceOptionsPresent = true; 
                
            }
            // Any notification type except QVNoNotification adds exactly one notification, coded
            // from NotificationTypeUPS and addressed to a single recipient from
            // IFEmailNotificationShipment.
            if (rec.IFService.NotificationType != LORROLIOUpsIfShippingMain.ServiceParm.NotificationTypes.QVNoNotification)
            {
                p.LogError(LORROLIOUpsParameters.LogLevel.warning, string.Format("Quantum View notification requested: {0}", rec.IFService.NotificationType.ToString()));
                NotificationType notificationType = new NotificationType();
                notificationType.NotificationCode = rec.IFService.NotificationTypeUPS;
                EmailDetailsType emailDetailsType = new EmailDetailsType();
                emailDetailsType.EMailAddress= new string[1] {rec.IFEmailNotificationShipment.EMailAddress};
                emailDetailsType.FromEMailAddress=rec.IFEmailNotificationShipment.FromEmailAddress;
                emailDetailsType.FromName=rec.IFEmailNotificationShipment.FromName;
                emailDetailsType.Memo = rec.IFEmailNotificationShipment.Memo;
                emailDetailsType.Subject = rec.IFEmailNotificationShipment.Subject;
                emailDetailsType.SubjectCode = rec.IFEmailNotificationShipment.SubjectCodeUPS;
                emailDetailsType.UndeliverableEMailAddress=rec.IFEmailNotificationShipment.UndeliverableEMailAddres;
                notificationType.EMail=emailDetailsType;
                NotificationType[] notificationTypes = { notificationType };
                shipmentServiceOptionsType.Notification=notificationTypes;
                ShipmentServiceOptionsPresent = true;
            }
            // Any funds code except NoCOD adds a COD amount; formatting with the invariant culture
            // keeps "." as the decimal separator for a numeric amount whatever the machine
            // culture, so 12.5 is sent as "12.5".
            if (rec.IFCod.CodFundsCode != LORROLIOUpsIfShippingMain.CODParm.CodFundsType.NoCOD)
            {
                p.LogError(LORROLIOUpsParameters.LogLevel.warning, string.Format("Cach On Delevery requested: {0} ", rec.IFCod.CodFundsCode.ToString()));
                CODType codType = new CODType();
                codType.CODFundsCode = rec.IFCod.CodFundsCodeUPS;
                
                CurrencyMonetaryType codAmount = new CurrencyMonetaryType();
                codAmount.CurrencyCode = rec.IFCod.CodAmountCurrencyCode;
                codAmount.MonetaryValue = rec.IFCod.CodAmount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                codType.CODAmount = codAmount;
                shipmentServiceOptionsType.COD = codType;
                ShipmentServiceOptionsPresent = true;
            }

            // The access-point test repeats the one above; its COD part is added only with a
            // non-empty currency code and the release code only when non-empty.
            if (!string.IsNullOrEmpty(rec.IFShipmentIndicationType.Code))
            {
                p.LogError(LORROLIOUpsParameters.LogLevel.warning, string.Format("Accesspoint deleviry requested. Type : {0} ", rec.IFShipmentIndicationType.Code.ToString()));
                if (!string.IsNullOrEmpty(rec.IFAccessPointCOD.CodAmountCurrencyCode))
                {
                    ShipmentServiceOptionsAccessPointCODType accessPointCOD = new ShipmentServiceOptionsAccessPointCODType();
                    accessPointCOD.CurrencyCode = rec.IFAccessPointCOD.CodAmountCurrencyCode;
                    accessPointCOD.MonetaryValue = rec.IFAccessPointCOD.MonetaryValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    shipmentServiceOptionsType.AccessPointCOD = accessPointCOD;
                    ShipmentServiceOptionsPresent = true;
                }
                if (!string.IsNullOrEmpty(rec.IFEPRAReleaseCode.EPRAReleaseCode))
                {
                    shipmentServiceOptionsType.EPRAReleaseCode = rec.IFEPRAReleaseCode.EPRAReleaseCode;
                    ShipmentServiceOptionsPresent = true;
                }
            }
            else if (rec.IFDeliverToAddresseeOnly.DeliverToAddresseeOnlyIndicator)
            {
                shipmentServiceOptionsType.DeliverToAddresseeOnlyIndicator = string.Empty;
            }


            if (ShipmentServiceOptionsPresent)
            {
                shipment.ShipmentServiceOptions = shipmentServiceOptionsType;
            }

            // The package array length equals IFPackage.Count, so a count of zero sends an empty
            // Package array.
            p.LogError(LORROLIOUpsParameters.LogLevel.warning, string.Format("Number of packages in shipment: {0}", rec.IFPackage.Count));
            
            PackageType[] packageTypes = new PackageType[rec.IFPackage.Count];

            for (int i = 0; i < rec.IFPackage.Count; i++)
            {
                p.LogError(LORROLIOUpsParameters.LogLevel.warning, string.Format("Handling package {0}",i+1));
                // Selects package i on IFPackage; every per-package read below in this pass
                // happens after this assignment.
                rec.IFPackage.CurrentPackage = i;
                PackageType packageType = new PackageType();
                if (rec.IFPackage.Referencenumber != null)
                {
                    ReferenceNumberType referenceNumberType = new ReferenceNumberType();
                    if (rec.IFPackage.Referencecode != null)
                    {
                        referenceNumberType.Code = rec.IFPackage.Referencecode;
                    }
                    referenceNumberType.Value = rec.IFPackage.Referencenumber;
                    ReferenceNumberType[] referenceNumberTypes = { referenceNumberType };
                    packageType.ReferenceNumber = referenceNumberTypes;
                }
                
                PackageWeightType packageWeight=new PackageWeightType();
                // A weight of 0 omits PackageWeight entirely; any other weight is sent as an
                // invariant-culture string with unit code "KGS".
                if (rec.IFPackage.Weight != 0)
                {
                    packageWeight.Weight = rec.IFPackage.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    ShipUnitOfMeasurementType packageWeightUOM = new ShipUnitOfMeasurementType();
                    packageWeightUOM.Code = "KGS";
                    packageWeight.UnitOfMeasurement = packageWeightUOM;
                    packageType.PackageWeight = packageWeight;
                }
                
                PackagingType packageTypeUPS = new PackagingType();
                packageTypeUPS.Code = rec.IFPackage.PackageTypeUPS;
                packageType.Packaging = packageTypeUPS;
                packageType.Description = rec.IFPackage.Description;
                // When value declaration is on, the package gets service options holding the
                // declared value type code, currency and an invariant-culture amount; otherwise no
                // package service options are sent.
                if (rec.IFPackage.UseValueDeclaration)
                {
                    p.LogError(LORROLIOUpsParameters.LogLevel.warning, "Using package value declaration");
                    PackageServiceOptionsType portugal = new PackageServiceOptionsType();
                    PackageDeclaredValueType packageDeclaredValueType = new PackageDeclaredValueType();
                    DeclaredValueType packageDeclaredValueTypeType = new DeclaredValueType();
                    packageDeclaredValueTypeType.Code = rec.IFPackage.DeclaredValueTypeUPS;
                    packageDeclaredValueTypeType.Description = "Declared value";
                    packageDeclaredValueType.Type = packageDeclaredValueTypeType;
                    packageDeclaredValueType.CurrencyCode=rec.IFPackage.DeclaredValueCurrency;
                    packageDeclaredValueType.MonetaryValue = rec.IFPackage.DeclaredValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    portugal.DeclaredValue = packageDeclaredValueType;
                    packageType.PackageServiceOptions = portugal;
                }
                packageTypes[i] = packageType;
            }

            shipment.Package = packageTypes;
            // Label settings are the same for every request: 6 high by 4 wide stock and a GIF
            // image.
            LabelSpecificationType labelSpecificationType = new LabelSpecificationType();
            LabelStockSizeType labelStockSizeType = new LabelStockSizeType();
            labelStockSizeType.Height = "6";
            labelStockSizeType.Width = "4";
            labelSpecificationType.LabelStockSize = labelStockSizeType;
            LabelImageFormatType labelImageFormatType = new LabelImageFormatType();
            labelImageFormatType.Code = "GIF";
            labelSpecificationType.LabelImageFormat = labelImageFormatType;

            request.LabelSpecification = labelSpecificationType;
            request.Shipment = shipment;

            // ServicePointManager settings are process-wide, so this validation callback and the
            // TLS 1.0/1.1/1.2 set replace earlier values for every later HTTPS connection in the
            // process, not only this proxy.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = myValidation;
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            // Resetting here lets the catch blocks and the final null check tell whether an error
            // text was already stored during this call.
            lastError = string.Empty;
            errorFound = false;
            try
            {
                response = service.ProcessShipment(request);
            }
            catch (System.Web.Services.Protocols.SoapHeaderException e)
            {
                p.LogError(LORROLIOUpsParameters.LogLevel.error, "Shipment: Error Soapheader");
                if (e.Detail != null) { p.LogError(LORROLIOUpsParameters.LogLevel.error, e.Detail.InnerText); }
                p.LogError(LORROLIOUpsParameters.LogLevel.error, e.Message);
                response = null;
                errorFound = true;
                if (e.Detail != null) { lastError = e.Detail.InnerText; }
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                p.LogError(LORROLIOUpsParameters.LogLevel.error, "Shipment Error during webcall");
                if (e.Code != null) { p.LogError(LORROLIOUpsParameters.LogLevel.error, e.Code.Name); }
                if (e.Code != null && e.Code.Namespace != null) { p.LogError(LORROLIOUpsParameters.LogLevel.error, e.Code.Namespace); }
                if (e.Detail != null)
                {
                    if (e.Detail.InnerText != null)
                    {
                        p.LogError(LORROLIOUpsParameters.LogLevel.error, e.Detail.InnerText);
                        lastError = e.Detail.InnerText;
                    }
                }
                p.LogError(LORROLIOUpsParameters.LogLevel.error, e.Message);
                errorFound = true;
                if (lastError == string.Empty) { lastError = "Webcall failed. See logfile for more detail"; }
                response = null;
            }
            catch (System.Exception e)
            {
                p.LogError(LORROLIOUpsParameters.LogLevel.error, "Shipment: " + e.Message);
                if (e.InnerException != null)
                {
                    p.LogError(LORROLIOUpsParameters.LogLevel.error, e.InnerException.Message);
                }
                errorFound = true;
                if (lastError == string.Empty) { lastError = "Webcall failed. See logfile for more detail"; }
                response = null;
            }
            // On success the status description and shipment identification number are logged when
            // present; a null response, from any catch or from the service itself, sets errorFound
            // and the generic message if no text was stored.
            if (response != null)
            {
                if (response.Response != null)
                {
                    if (response.Response.ResponseStatus!=null)
                    {
                        if (response.Response.ResponseStatus.Description != null)
                        {
                            p.LogError(LORROLIOUpsParameters.LogLevel.warning, "Shipment Response: "+response.Response.ResponseStatus.Description);
                        }
                    }
                }
                if (response.ShipmentResults != null)
                {
                    if (response.ShipmentResults.ShipmentIdentificationNumber != null)
                    {
                        p.LogError(LORROLIOUpsParameters.LogLevel.warning, "Shipment number: " + response.ShipmentResults.ShipmentIdentificationNumber);
                    }
                }
            } 
            else 
            {
                errorFound = true;
                if (lastError == string.Empty) { lastError = "Webcall failed. See logfile for more detail"; }
            }

            return response;
        }

        /// <summary>
        /// Runs FireRequest, keeps its response in InternalResponse and records whether a return
        /// service was requested; returns the response as object, null on failure.
        /// </summary>
        public object InternalFireRequest(LORROLIOUpsIfShippingMain rec)
        {
            InternalResponse = FireRequest(rec);
            returnShipment = rec.IFReturnShipment.ReturnShipType != LORROLIOUpsIfShippingMain.ReturnShipmentParm.RetShipTypes.NoReturnService;
            return InternalResponse;
        }

         /// <summary>
         /// Used as the process-wide callback set in FireRequest; accepts the server certificate
         /// only when SslPolicyErrors is None, so a name mismatch or chain error makes the call
         /// fail into one of the catch blocks.
         /// </summary>
         public bool myValidation(Object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain X509Chain, System.Net.Security.SslPolicyErrors SslPolicyErrors)
        {
            return SslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
    }
}
