/*
 * Collects the parameters of one shipment request for the UPS shipping interface and checks them
 * before use. The outer class keeps one instance of each nested parameter class in public fields,
 * and its constructor builds every one of them, so callers fill them in place. Several nested
 * classes keep an enum value and expose a matching property ending in UPS that turns it into the
 * short code string for the request. Packages live in a list reached through a movable cursor, and
 * the package properties of PackagesParm act on whichever package the cursor selects. Validate
 * reads the fields as they stand, so it runs after they are filled: it checks them in a fixed
 * order, stops checking after the first failure, keeps that failure's text as the last error and
 * logs the result through the shared LORROLIOUpsParameters instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CynoRio.BrineDor
{
    /// <summary>
    /// Root object for one shipment. The public fields are the only way in, and Validate reads them
    /// directly. All of them are assigned in the constructor, so no field starts out null.
    /// </summary>
    public class LORROLIOUpsIfShippingMain
    {
        /// <summary>
        /// Holds the account name, password, access token and account number. Validate reads none
        /// of these.
        /// </summary>
        public AccessParm IFAccess;
        /// <summary>
        /// Only Customercontext is stored here. Validate allows it to be null but requires 1 to 512
        /// characters once it is set.
        /// </summary>
        public RequestOptionParm IFParm;
        /// <summary>
        /// Validate checks the description and the first reference code and number. The second
        /// reference pair is stored but never read by Validate.
        /// </summary>
        public ShipmentParm IFShipment;
        public ShipperParm IFShipper;
        public ShiptoParm IFShipTo;
        /// <summary>
        /// A cursor-based package list. Validate moves its cursor while checking, so the cursor
        /// that callers set before the call does not survive it.
        /// </summary>
        public PackagesParm IFPackage;
        public ReturnShipmentParm IFReturnShipment;
        public ServiceParm IFService;
        /// <summary>
        /// Used for the electronic return label. Validate checks it only when
        /// IFReturnShipment.ReturnShipType is ElectronicReturnLabel.
        /// </summary>
        public EMailNotificationParm IFEmailNotificationReturn;
        /// <summary>
        /// Used for shipment notifications. Validate checks it only when IFService.NotificationType
        /// is anything other than QVNoNotification.
        /// </summary>
        public EMailNotificationParm IFEmailNotificationShipment;
        /// <summary>
        /// Ordinary cash-on-delivery data. Its currency and amount are checked only when
        /// CodFundsCode is not NoCOD.
        /// </summary>
        public CODParm IFCod;
        /// <summary>
        /// Access-point cash-on-delivery data. Validate looks at it only inside the access-point
        /// block, and only at the currency code.
        /// </summary>
        public AccessPointCODParm IFAccessPointCOD;
        /// <summary>
        /// Validate checks this address only when IFShipmentIndicationType.Code is non-empty. It is
        /// the one field group that carries a third address line.
        /// </summary>
        public AlternateDeliveryAddress IFAlternateDeliveryAddress;
        public DirectDeliveryOnlyIndicatorParm IFDirectDeliveryOnlyIndicator;
        /// <summary>
        /// Its Code decides whether the access-point part of Validate runs. It starts as an empty
        /// string, so that part is skipped by default.
        /// </summary>
        public ShipmentIndicationTypeParm IFShipmentIndicationType;
        public DeliverToAddresseeOnlyParm IFDeliverToAddresseeOnly;
        public EPRAReleaseCodeParm IFEPRAReleaseCode;
        
        /// <summary>
        /// Text of the most recent null or length failure. StrLenValidate writes it, the
        /// no-packages branch of Validate writes it, and it can also be set through
        /// LastErrorMessage. Nothing clears it at the start of Validate, so after a successful run
        /// it still holds the message from an earlier failure.
        /// </summary>
        private string sLastError;

        /// <summary>
        /// Creates every parameter object up front so that callers can write, for example,
        /// IFShipper.City without a null check first. Validate relies on this, because it
        /// dereferences each of these fields.
        /// </summary>
        public LORROLIOUpsIfShippingMain()
        {
            IFAccess = new AccessParm();

            IFShipment = new ShipmentParm();

            IFShipper = new ShipperParm();

            IFShipTo = new ShiptoParm();

            IFPackage = new PackagesParm();

            IFParm = new RequestOptionParm();

            IFReturnShipment = new ReturnShipmentParm();

            IFService = new ServiceParm();

            IFEmailNotificationReturn = new EMailNotificationParm();
            IFEmailNotificationShipment = new EMailNotificationParm();

            IFCod = new CODParm();

            IFAlternateDeliveryAddress = new AlternateDeliveryAddress();
            
            // AlternateDeliveryAddress declares Address as an auto-property that starts null, so
            // it is filled here. Without this, Validate would hit a null reference the first time
            // it reads Address.Addressline1 in the access-point block.
            IFAlternateDeliveryAddress.Address = new EmbeddedAddress();

            IFAccessPointCOD = new AccessPointCODParm();

            IFDirectDeliveryOnlyIndicator = new DirectDeliveryOnlyIndicatorParm();

            IFShipmentIndicationType = new ShipmentIndicationTypeParm();

            IFDeliverToAddresseeOnly = new DeliverToAddresseeOnlyParm();

            IFEPRAReleaseCode = new EPRAReleaseCodeParm();
        }

        /// <summary>
        /// Read and write access to sLastError. After Validate returns false it normally holds the
        /// first failing field's message, which a caller can show or log.
        /// </summary>
        public string LastErrorMessage
        {
            get
            {
                return sLastError;
            }
            set
            {
                sLastError = value;
            }
        }

        /// <summary>
        /// Returns true only if every applicable rule passes. The pattern ok = ok ? Check(...) : ok
        /// stops calling StrLenValidate once one check has failed, so sLastError keeps the first
        /// failure and later fields are not examined. Blocks of rules switch on by state: return
        /// type, notification type, COD type and access-point indication. The method changes
        /// IFPackage.CurrentPackage as a side effect.
        /// </summary>
        public bool Validate()
        {

            // The shared parameters object is used here only for logging, both in the access-point
            // code check and in the final success or failure message.
            LORROLIOUpsParameters params1 = LORROLIOUpsParameters.Instance;
            // Starts true. Each checking line afterwards can only turn it false, never back to
            // true.
            bool ok = true;

            // The last argument allows null: a null context passes, but an empty string fails
            // because the minimum length is 1.
            ok = ok ? StrLenValidate("CustomerContext", IFParm.Customercontext, 1, 512, true) : ok;
            ok = ok ? StrLenValidate("Shipment Description", IFShipment.Description, 1, 35, true) : ok;
            ok = ok ? StrLenValidate("Shipper Addressline1", IFShipper.Addressline1, 1, 35, false) : ok;
            ok = ok ? StrLenValidate("Shipper Addressline2", IFShipper.Addressline2, 1, 35, true) : ok;
            ok = ok ? StrLenValidate("Shipper City", IFShipper.City, 1, 30, false) : ok;
            // This first pass lets the state code be null for any country. A value that is present
            // must still have 2 to 5 characters.
            ok = ok ? StrLenValidate("Shipper StateProvinceCode", IFShipper.StateProvinceCode, 2, 5, true) : ok;
            // Required, with exactly 2 characters. The CountryCode setter stores the value in
            // upper case, so "us" arrives here as "US".
            ok = ok ? StrLenValidate("Shipper Countrycode", IFShipper.CountryCode, 2, 2, false) : ok;
            // Reference codes are 1 or 2 characters and may be null. "ABC" would fail with length
            // 3.
            ok = ok ? StrLenValidate("Shiment Referencecode", IFShipment.Referencecode, 1, 2, true) : ok;
            ok = ok ? StrLenValidate("Shiment Referencenumber", IFShipment.Referenenumber, 1, 35, true) : ok;
            // Exact, case-sensitive comparison. It matches lower-case input only because
            // ShipperParm.CountryCode stores upper case. For US or CA the state code is checked
            // again, this time as required.
            if (IFShipper.CountryCode == "US" || IFShipper.CountryCode == "CA")
            {
                // Example: CountryCode "US" with StateProvinceCode null passed the earlier check
                // but fails here with "Field Shipper StateProvinceCode cannot be unspecified".
                // With CountryCode "NL" this line does not run and null is accepted.
                ok = ok ? StrLenValidate("Shipper StateProvinceCode", IFShipper.StateProvinceCode, 2, 5, false) : ok;
            }
            // A postal code may be null. When present it has 1 to 9 characters, so "1234 AB" (7
            // characters) passes.
            ok = ok ? StrLenValidate("Shipper PostalCode", IFShipper.PostalCode, 1, 9, true) : ok;
            ok = ok ? StrLenValidate("Shipper Name", IFShipper.Name, 1, 35, false) : ok;
            // Minimum 0, so an empty attention name passes, while null passes because nulls are
            // allowed.
            ok = ok ? StrLenValidate("Shipper Attention Name", IFShipper.AttentionName, 0, 35, true) : ok;
            ok = ok ? StrLenValidate("Shipper Phone Number", IFShipper.PhoneNumber, 1, 15, true) : ok;
            ok = ok ? StrLenValidate("Ship To Addressline1", IFShipTo.Addressline1, 1, 35, false) : ok;
            ok = ok ? StrLenValidate("Ship To Addressline2", IFShipTo.Addressline2, 1, 35, true) : ok;
            ok = ok ? StrLenValidate("Ship To City", IFShipTo.City, 1, 30, false) : ok;
            ok = ok ? StrLenValidate("Ship To StateProvinceCode", IFShipTo.StateProvinceCode, 2, 5, true) : ok;
            // ShiptoParm.CountryCode also stores upper case, so the US and CA test that follows
            // sees normalised text.
            ok = ok ? StrLenValidate("Ship To Countrycode", IFShipTo.CountryCode, 2, 2, false) : ok;
            // Same rule for the recipient.
            if (IFShipTo.CountryCode == "US" || IFShipTo.CountryCode == "CA")
            {
                ok = ok ? StrLenValidate("Ship To StateProvinceCode", IFShipTo.StateProvinceCode, 2, 5, false) : ok;
            }
            // Recipient phone number and e-mail address below may be null, but once set they must
            // stay within 15 and 50 characters.
            ok = ok ? StrLenValidate("Ship To PostalCode", IFShipTo.PostalCode, 1, 9, true) : ok;
            ok = ok ? StrLenValidate("Ship To Name", IFShipTo.Name, 1, 35, false) : ok;
            ok = ok ? StrLenValidate("Ship To Attention Name", IFShipTo.AttentionName, 0, 35, true) : ok;
            ok = ok ? StrLenValidate("Ship To Phone Number", IFShipTo.PhoneNumber, 1, 15, true) : ok;
            ok = ok ? StrLenValidate("Ship To E-Mail Address", IFShipTo.EMailAddress, 1, 50, true) : ok;
            
            // A shipment without packages fails.
            if (IFPackage.Count == 0 && ok)
            {
                // Set only while ok is still true, so an earlier field failure keeps its own
                // message instead of this one.
                sLastError = "Shipment has no packages";
                ok = false;
            }

            // The loop runs for every package even after a failure, but each check is skipped once
            // ok is false. Each pass moves the shared cursor so that the forwarding properties
            // read package i.
            for (int i = 0; i < IFPackage.Count; i++)
            {
                // The CurrentPackage setter clamps the value. Here i is always between 0 and Count
                // - 1, so it is stored unchanged.
                IFPackage.CurrentPackage = i;
                // The weight is checked through its text form in the invariant culture. The
                // default weight 0 gives "0" (length 1, passes), 12.5 gives "12.5" (length 4,
                // passes), and 100000 gives "100000" (length 6, fails).
                ok = ok ? StrLenValidate("Package Weigth", IFPackage.Weight.ToString(CultureInfo.InvariantCulture), 1, 5, false) : ok;
                // On this first pass the description may be null. The return-service pass below
                // may make it required.
                ok = ok ? StrLenValidate("Package Description", IFPackage.Description, 1, 35, true) : ok;
                ok = ok ? StrLenValidate("Package reference code", IFPackage.Referencecode, 1, 2, true) : ok;
                ok = ok ? StrLenValidate("Package referencenumber", IFPackage.Referencenumber, 1, 35, true) : ok;
            }
            // With any return service the package description becomes required on every package.
            // After this loop too the cursor stays on the last package.
            if (IFReturnShipment.ReturnShipType != ReturnShipmentParm.RetShipTypes.NoReturnService)
                for (int i = 0; i < IFPackage.Count; i++)
                {
                    IFPackage.CurrentPackage = i;
                    // Example: with ReturnShipType PrintAndMail, a package with a null description
                    // passed the first loop but fails here with "Field Package Description cannot
                    // be unspecified".
                    ok = ok ? StrLenValidate("Package Description", IFPackage.Description, 1, 35, false) : ok;
                }

            // Only the electronic return label uses the return notification block. Other return
            // types leave its fields unchecked.
            if (IFReturnShipment.ReturnShipType == ReturnShipmentParm.RetShipTypes.ElectronicReturnLabel)
            {
                // The notification and sender addresses are required here. A fresh
                // EMailNotificationParm has both set to null, so they must be filled before
                // Validate is called.
                ok = ok ? StrLenValidate("Email Notification Address", IFEmailNotificationReturn.EMailAddress, 1, 50, false) : ok;
                ok = ok ? StrLenValidate("From EMail Address", IFEmailNotificationReturn.FromEmailAddress, 1, 50, false) : ok;
                // Undeliverable address, sender name and memo are optional, with limits of 50, 35
                // and 150 characters.
                ok = ok ? StrLenValidate("Undeliverable EMail Address", IFEmailNotificationReturn.UndeliverableEMailAddres, 1, 50, true) : ok;
                ok = ok ? StrLenValidate("Email From Name", IFEmailNotificationReturn.FromName, 1, 35, true) : ok;
                ok = ok ? StrLenValidate("Email From Memo", IFEmailNotificationReturn.Memo, 1, 150, true) : ok;
                // The subject text is checked only when SubjectCode selects free text. For the
                // other codes the Subject setter keeps subject at null.
                if (IFEmailNotificationReturn.SubjectCode == EMailNotificationParm.SubjectCodeType.SubjectText)
                    ok = ok ? StrLenValidate("Subject", IFEmailNotificationReturn.Subject, 1, 75, true) : ok;
            }
            // Applies the same rules as the return block to the shipment notification object
            // whenever any notification type is chosen.
            if (IFService.NotificationType != ServiceParm.NotificationTypes.QVNoNotification)
            {
                ok = ok ? StrLenValidate("Email Notification Address", IFEmailNotificationShipment.EMailAddress, 1, 50, false) : ok;
                ok = ok ? StrLenValidate("From EMail Address", IFEmailNotificationShipment.FromEmailAddress, 1, 50, false) : ok;
                ok = ok ? StrLenValidate("Undeliverable EMail Address", IFEmailNotificationShipment.UndeliverableEMailAddres, 1, 50, true) : ok;
                ok = ok ? StrLenValidate("Email From Name", IFEmailNotificationShipment.FromName, 1, 35, true) : ok;
                ok = ok ? StrLenValidate("Email From Memo", IFEmailNotificationShipment.Memo, 1, 150, true) : ok;
                if (IFEmailNotificationShipment.SubjectCode == EMailNotificationParm.SubjectCodeType.SubjectText)
                    ok = ok ? StrLenValidate("Subject", IFEmailNotificationShipment.Subject, 1, 75, true) : ok;
            }
            // CashNoCOD? No: the COD checks run for Cash or CheckNoCash and are skipped for NoCOD.
            if (IFCod.CodFundsCode != CODParm.CodFundsType.NoCOD)
            {
                // A currency code of 1 to 3 characters is required. The CODParm constructor sets
                // "EUR", so this passes unless a caller clears it.
                ok = ok ? StrLenValidate("COD currency code", IFCod.CodAmountCurrencyCode, 1, 3, false) : ok;
                // The amount is checked by the length of its invariant text, as for weight: 150
                // gives "150" and passes, while any text longer than 8 characters fails.
                ok = ok ? StrLenValidate("COD Amount", IFCod.CodAmount.ToString(CultureInfo.InvariantCulture), 1, 8, false) : ok;
            }

            // An empty or null code skips the whole access-point block. ShipmentIndicationTypeParm
            // starts with an empty string.
            if (!String.IsNullOrEmpty(IFShipmentIndicationType.Code))
            {
                // The code must be exactly 2 characters, so "1" fails here with a length message.
                ok = ok ? StrLenValidate("Shipment Idication Type (access point)", IFShipmentIndicationType.Code, 2, 2, false) : ok;
                // A 2-character code other than "01" or "02", such as "03", passes the length
                // check but fails this test. This test runs whatever ok already is, and it logs
                // its own message.
                if (IFShipmentIndicationType.Code != "01" &&
                    IFShipmentIndicationType.Code != "02")
                {
                    params1.LogError(LORROLIOUpsParameters.LogLevel.error, "Shipment Indication Type should be 01 or 02. Value is: " + IFShipmentIndicationType.Code);
                    ok = false;
                }
                // The alternate delivery name, first line and city are required once the
                // access-point block applies.
                ok = ok ? StrLenValidate("Alternate Delivery Address Name", IFAlternateDeliveryAddress.Name, 1, 35, false) : ok;
                ok = ok ? StrLenValidate("Alternate Delivery Address Line 1", IFAlternateDeliveryAddress.Address.Addressline1, 1, 35, false) : ok;
                if (!String.IsNullOrEmpty(IFAlternateDeliveryAddress.Address.Addressline2))
                    ok = ok ? StrLenValidate("Alternate Delivery Address Line 2", IFAlternateDeliveryAddress.Address.Addressline2, 1, 35, false) : ok;
                if (!String.IsNullOrEmpty(IFAlternateDeliveryAddress.Address.Addressline3))
                    ok = ok ? StrLenValidate("Alternate Delivery Address Line 3", IFAlternateDeliveryAddress.Address.Addressline3, 1, 35, false) : ok;
                ok = ok ? StrLenValidate("Alternate Delivery Address City", IFAlternateDeliveryAddress.Address.City, 1, 30, false) : ok;
                // State, postal code and country may be null here. Unlike the shipper, the country
                // code may also be a single character, because its minimum is 1.
                ok = ok ? StrLenValidate("Alternate Delivery Address State Province", IFAlternateDeliveryAddress.Address.StateProvinceCode, 2, 5, true) : ok;
                ok = ok ? StrLenValidate("Alternate Delivery Address Postal Code", IFAlternateDeliveryAddress.Address.PostalCode, 1, 9, true) : ok;
                ok = ok ? StrLenValidate("Alternate Delivery Address Country Code", IFAlternateDeliveryAddress.Address.CountryCode, 1, 2, true) : ok;

                // The access-point COD currency code is checked, for 1 to 3 characters, only when
                // one is set. MonetaryValue itself is not checked.
                if (!String.IsNullOrEmpty(IFAccessPointCOD.CodAmountCurrencyCode))
                    ok = ok ? StrLenValidate("Access Point COD Monetary Value", IFAccessPointCOD.CodAmountCurrencyCode, 1, 3, false) : ok;
            }
            // The failure message includes sLastError, which normally holds the first failing
            // field. Success is logged at warning level.
            if (!ok)
                params1.LogError(LORROLIOUpsParameters.LogLevel.error, "Validation failed: " + sLastError);
            else
                params1.LogError(LORROLIOUpsParameters.LogLevel.warning, "Validation succeeded.");

            // The caller uses this flag; the reason for a false result is found in
            // LastErrorMessage.
            return ok;
        }

        /// <summary>
        /// Checks one field's length against a closed range. nullAllowed decides only the null
        /// case: an empty string is measured like any other value. A failure sets sLastError and
        /// returns false, and Validate reads that result to decide whether to keep checking.
        /// </summary>
        public bool StrLenValidate(string fieldname, string value, int minlen, int maxlen, bool nullAllowed)
        {
            // Used only to log length failures.
            LORROLIOUpsParameters params1 = LORROLIOUpsParameters.Instance;
            bool ok = true;
            // When null is allowed, a null value passes at once without a length check.
            if (nullAllowed)
            {
                if (value == null)
                    return true;
            }
            else
            {
                // A null value in a required field fails with an "unspecified" message. That
                // message is stored in sLastError but not logged here; the final message of
                // Validate reports it.
                if (value == null)
                {
                    sLastError = String.Format("Field {0} cannot be unspecified", fieldname);
                    return false;
                }
            }
                

            // Example: ("Shipper Countrycode", "U", 2, 2, false) fails here with length 1. An
            // empty string with a minimum of 1 fails here even when nulls are allowed.
            if (value.Length < minlen)
            {
                sLastError = String.Format("Field {0} has an invalid length of {1}. The length should be beween {2} and {3}", fieldname, value.Length, minlen, maxlen);
                params1.LogError(LORROLIOUpsParameters.LogLevel.error, sLastError);
                ok = false;
            }
            // Example: "USA" for a 2-to-2 country code gives "Field Shipper Countrycode has an
            // invalid length of 3. The length should be beween 2 and 2", which is stored and
            // logged at error level.
            if (value.Length > maxlen)
            {
                sLastError = String.Format("Field {0} has an invalid length of {1}. The length should be beween {2} and {3}", fieldname, value.Length, minlen, maxlen);
                params1.LogError(LORROLIOUpsParameters.LogLevel.error, sLastError);
                ok = false;
            }
            // The minimum and maximum checks are separate, so with a valid range at most one of
            // them fires.
            return ok;
        }

        /// <summary>
        /// Plain storage for access credentials. No setter transforms or checks its values, and the
        /// class code here does not read them.
        /// </summary>
        public class AccessParm
        {
            private string accessToken;
            private string username;
            private string password;
            private string upsAccountNumber;

            #region Public Methods

            public string AccessToken
            {
                get
                {
                    return accessToken;
                }
                set
                {
                    accessToken = value;
                }
            }

            public string Username
            {
                get
                {
                    return username;
                }
                set
                {
                    username = value;
                }
            }

            public string Password
            {
                get
                {
                    return password;
                }
                set
                {
                    password = value;
                }
            }

            public string UpsAccountNumber
            {
                get
                {
                    return upsAccountNumber;
                }
                set
                {
                    upsAccountNumber = value;
                }
            }
            #endregion
        }

        /// <summary>
        /// Wrapper for the customer context string. Validate limits it to 512 characters.
        /// </summary>
        public class RequestOptionParm
        {
            private string customercontext;

            #region Public Methods

            public string Customercontext
            {
                get
                {
                    return customercontext;
                }
                set
                {
                    customercontext = value;
                }
            }
            #endregion
        }

        /// <summary>
        /// Shipment-level description and two reference pairs. Each property stores what it is
        /// given without change.
        /// </summary>
        public class ShipmentParm
        {
            private string description;
            private string referenenumber;
            private string referencecode;
            private string referenenumber2;
            private string referencecode2;

            #region Public Methods

            public string Description
            {
                get
                {
                    return description;
                }
                set
                {
                    description = value;
                }
            }

            public string Referenenumber
            {
                get
                {
                    return referenenumber;
                }
                set
                {
                    referenenumber = value;
                }
            }

            public string Referencecode
            {
                get
                {
                    return referencecode;
                }
                set
                {
                    referencecode = value;
                }
            }

            public string Referenenumber2
            {
                get
                {
                    return referenenumber2;
                }
                set
                {
                    referenenumber2 = value;
                }
            }

            public string Referencecode2
            {
                get
                {
                    return referencecode2;
                }
                set
                {
                    referencecode2 = value;
                }
            }
            #endregion
        }

        /// <summary>
        /// Access-point indication code and its description. The code switches on the access-point
        /// rules in Validate.
        /// </summary>
        public class ShipmentIndicationTypeParm
        {

            public ShipmentIndicationTypeParm()
            {
                // Empty strings rather than null. Validate uses IsNullOrEmpty, so either one
                // leaves the access-point block off.
                this.Code = String.Empty;
                this.Description = String.Empty;
            }

            public string Code { get; set; }
            public string Description { get; set; }

        }


        /// <summary>
        /// Address used inside AlternateDeliveryAddress, with up to three lines. Only CountryCode
        /// changes its input.
        /// </summary>
        public class EmbeddedAddress
        {
            private string addressline1;
            private string addressline2;
            private string addressline3;
            private string city;
            private string stateProvinceCode;
            private string postalCode;
            private string countryCode;
            #region Public Methods

            public string Addressline1
            {
                get
                {
                    return addressline1;
                }
                set
                {
                    addressline1 = value;
                }
            }

            public string Addressline2
            {
                get
                {
                    return addressline2;
                }
                set
                {
                    addressline2 = value;
                }
            }

            public string Addressline3
            {
                get
                {
                    return addressline3;
                }
                set
                {
                    addressline3 = value;
                }
            }

            public string City
            {
                get
                {
                    return city;
                }
                set
                {
                    city = value;
                }
            }


            public string StateProvinceCode
            {
                get
                {
                    return stateProvinceCode;
                }
                set
                {
                    stateProvinceCode = value;
                }
            }

            public string PostalCode
            {
                get
                {
                    return postalCode;
                }
                set
                {
                    postalCode = value;
                }
            }

            public string CountryCode
            {
                get
                {
                    return countryCode;
                }
                set
                {
                    // ToUpper uses the current culture, so "nl" is stored as "NL". Null is stored
                    // as null, because calling ToUpper on it would throw.
                    if (value != null)
                        countryCode = value.ToUpper();
                    else
                        countryCode = value;
                }
            }
            #endregion
        }

        /// <summary>
        /// Access-point delivery target. Name and Address are validated. AttentionName and
        /// UPSAccessPointID are stored but not checked by Validate.
        /// </summary>
        public class AlternateDeliveryAddress
        {

            public string Name { get; set; }
            public string AttentionName { get; set; }
            public string UPSAccessPointID { get; set; }
            /// <summary>
            /// Starts null in this class. The outer constructor supplies an EmbeddedAddress for the
            /// instance it owns.
            /// </summary>
            public EmbeddedAddress Address { get; set; }

        }


        /// <summary>
        /// Holds a release code that the setter keeps only if it is made of digits.
        /// </summary>
        public class EPRAReleaseCodeParm
        {
            private string ePRAReleaseCode;
            public string EPRAReleaseCode
            {
                get
                {
                    return ePRAReleaseCode;
                }

                // Only digits are kept. Any other value is logged as critical and replaced by an
                // empty string, so the code is dropped rather than sent. An empty string also
                // fails the pattern and is logged; null clears the code.
                set
                {
                    ePRAReleaseCode = value;
                    // The value is tested after it is stored and then overwritten on failure.
                    // "004512" is kept as text, with its leading zeros, and "12a" becomes an empty
                    // string. \d in .NET matches any Unicode decimal digit, and $ also matches
                    // before a final newline, so both kinds of input pass the test.
                    if (ePRAReleaseCode != null && !System.Text.RegularExpressions.Regex.IsMatch(ePRAReleaseCode, "^\\d+$"))
                    {
                        LORROLIOUpsParameters.Instance.LogError(LORROLIOUpsParameters.LogLevel.critical, String.Format("Accesspoint package release code should only contain numbers: {0}. Is will be ignored.", ePRAReleaseCode));
                        ePRAReleaseCode = String.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Shipper address and contact. All values are stored as given except CountryCode, which is
        /// stored in upper case.
        /// </summary>
        public class ShipperParm
        {
            private string addressline1;
            private string addressline2;
            private string city;
            private string stateProvinceCode;
            private string postalCode;
            private string countryCode;
            private string name;
            private string attentionName;
            private string phoneNumber;

            #region Public Methods


            public string Addressline1
            {
                get
                {
                    return addressline1;
                }
                set
                {
                    addressline1 = value;;
                }
            }

            public string Addressline2
            {
                get
                {
                    return addressline2;
                }
                set
                {
                    addressline2 = value;;
                }
            }

            public string City
            {
                get
                {
                    return city;
                }
                set
                {
                    city = value;;
                }
            }
            public string StateProvinceCode
            {
                get
                {
                    return stateProvinceCode;
                }
                set
                {
                    stateProvinceCode = value;;
                }
            }

            public string PostalCode
            {
                get
                {
                    return postalCode;
                }
                set
                {
                    postalCode = value;;
                }
            }

            public string CountryCode
            {
                get
                {
                    return countryCode;
                }
                set
                {
                    // Upper case lets Validate compare against "US" and "CA" exactly. Example:
                    // "ca" is stored as "CA", so the required state rule applies.
                    if (value != null)
                        countryCode = value.ToUpper();
                    else
                        countryCode = value;
                }
            }

            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    name = value;;
                }
            }

            public string AttentionName
            {
                get
                {
                    return attentionName;
                }
                set
                {
                    attentionName = value;;
                }
            }

            public string PhoneNumber
            {
                get
                {
                    return phoneNumber;
                }
                set
                {
                    phoneNumber = value;;
                }
            }
            #endregion
        }

        /// <summary>
        /// Recipient address and contact, with an e-mail address that the shipper lacks. Validate
        /// applies the same length rules as for the shipper.
        /// </summary>
        public class ShiptoParm
        {

            private string addressline1;
            private string addressline2;
            private string city;
            private string stateProvinceCode;
            private string postalCode;
            private string countryCode;
            private string name;
            private string attentionName;
            private string phoneNumber;
            private string eMailAddress;

            #region Public Methods


            public string Addressline1
            {
                get
                {
                    return addressline1;
                }
                set
                {
                    addressline1 = value;;
                }
            }

            public string Addressline2
            {
                get
                {
                    return addressline2;
                }
                set
                {
                    addressline2 = value;;
                }
            }

            public string City
            {
                get
                {
                    return city;
                }
                set
                {
                    city = value;;
                }
            }
            public string StateProvinceCode
            {
                get
                {
                    return stateProvinceCode;
                }
                set
                {
                    stateProvinceCode = value;;
                }
            }

            public string PostalCode
            {
                get
                {
                    return postalCode;
                }
                set
                {
                    postalCode = value;;
                }
            }

            /// <summary>
            /// As for the shipper, the code is stored in upper case.
            /// </summary>
            public string CountryCode
            {
                get
                {
                    return countryCode;
                }
                set
                {
                    // Same upper-casing as the shipper: "us" is stored as "US", and null is stored
                    // unchanged.
                    countryCode = value == null ? value : value.ToUpper();
                }
            }

            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    name = value;;
                }
            }

            public string AttentionName
            {
                get
                {
                    return attentionName;
                }
                set
                {
                    attentionName = value;;
                }
            }

            public string PhoneNumber
            {
                get
                {
                    return phoneNumber;
                }
                set
                {
                    phoneNumber = value;;
                }
            }
            public string EMailAddress
            {
                get
                {
                    return eMailAddress;
                }
                set
                {
                    eMailAddress = value;;
                }
            }
            #endregion
        }

        /// <summary>
        /// One package. The enums hold its type and value-declaration kind, and the UPS properties
        /// turn them into request codes. DeclaredValue also keeps UseValueDeclaration in step.
        /// </summary>
        public class PackageParm
        {
            private float weight;
            private string description;
            private PackageTypes packageType;
            private float declaredValue;
            private string declaredValueCurrency;
            private DeclaredValueTypes declaredValueType;
            private bool useValueDeclaration;
            private string referencenumber;
            private string referencecode;

            #region Public Methods

            /// <summary>
            /// The trailing numbers are the codes that PackageTypeUPS returns for each member.
            /// </summary>
            public enum PackageTypes
            {
                Letter, // 01
                CustomerSuppliedPackage, // 02
                Tube, // 03
                PAK, // 04
                ExpressBox, // 21
                Kg25Box, // 24
                Kg10Box, // 25
                Pallet, // 30
                SmallExpressBox, // 2a
                MediumExpressBox, // 2b
                LargeExpressBox, // 2c
            }

            public enum DeclaredValueTypes
            {
                None,
                EVS,
                DVS,
            };

            public string Description
            {
                get
                {
                    return description;
                }
                set
                {
                    description = value;
                }
            }

            public float Weight
            {
                get
                {
                    return weight;
                }
                set
                {
                    weight = value;
                }
            }

            public PackageTypes PackageType
            {
                get
                {
                    return packageType;
                }
                set
                {
                    packageType = value;
                }
            }

            /// <summary>
            /// Maps the package type to its code string. Example: the default
            /// CustomerSuppliedPackage gives "02", and SmallExpressBox gives "2a".
            /// </summary>
            public string PackageTypeUPS
            {
                get
                {
                    switch (packageType)
                    {
                        case PackageTypes.Letter:
                            return "01";
                        case PackageTypes.CustomerSuppliedPackage:
                            return "02";
                        case PackageTypes.Tube:
                            return "03";
                        case PackageTypes.PAK:
                            return "04";
                        case PackageTypes.ExpressBox:
                            return "21";
                        case PackageTypes.Kg25Box:
                            return "24";
                        case PackageTypes.Kg10Box:
                            return "25";
                        case PackageTypes.Pallet:
                            return "30";
                        case PackageTypes.SmallExpressBox:
                            return "2a";
                        case PackageTypes.MediumExpressBox:
                            return "2b";
                        case PackageTypes.LargeExpressBox:
                            return "2c";
                        // Reached only for a value outside the declared members, such as
                        // (PackageTypes)99. It logs at critical level and returns an empty code.
                        default:
                            LORROLIOUpsParameters.Instance.LogError(LORROLIOUpsParameters.LogLevel.critical, "PackageType not implemented: " + packageType.ToString());
                            return String.Empty;
                    }
                }
            }

            /// <summary>
            /// The defaults give a customer-supplied package with EVS declaration, zero weight and
            /// zero value. The weight then formats as "0" and passes the length check in Validate.
            /// </summary>
            public PackageParm()
            {
                packageType = PackageTypes.CustomerSuppliedPackage;
                declaredValueType = DeclaredValueTypes.EVS;
                weight = 0;
                declaredValue = 0;
            }

            /// <summary>
            /// Setting the value also sets the flag: 25 makes UseValueDeclaration true, and 0 makes
            /// it false. Setting UseValueDeclaration directly and then setting DeclaredValue
            /// replaces that choice, so the flag must be set after the value if it is to differ.
            /// </summary>
            public float DeclaredValue
            {
                get
                {
                    return declaredValue;
                }
                set
                {
                    declaredValue = value;
                    if (declaredValue != 0)
                    {
                        useValueDeclaration = true;
                    }
                    else
                    {
                        useValueDeclaration = false;
                    }
                }
            }

            public string DeclaredValueCurrency
            {
                get
                {
                    return declaredValueCurrency;
                }
                set
                {
                    declaredValueCurrency = value;;
                }
            }

            public DeclaredValueTypes DeclaredValueType
            {
                get
                {
                    return declaredValueType;
                }
                set
                {
                    declaredValueType = value;;
                }
            }

            /// <summary>
            /// EVS gives "01" and DVS gives "02".
            /// </summary>
            public string DeclaredValueTypeUPS
            {
                get
                {
                    switch (declaredValueType)
                    {
                        case DeclaredValueTypes.EVS:
                            return "01";
                        case DeclaredValueTypes.DVS:
                            return "02";
                        default:
                            // None has no case of its own, so it falls through to here and yields
                            // the same "01" as EVS.
                            return "01";
                    }
                }
            }
            /// <summary>
            /// A direct setter that leaves DeclaredValue unchanged. The DeclaredValue setter is the
            /// other place that writes this flag.
            /// </summary>
            public bool UseValueDeclaration
            {
                get
                {
                    return useValueDeclaration;
                }
                set
                {
                    useValueDeclaration = value;;
                }
            }

            public string Referencenumber
            {
                get
                {
                    return referencenumber;
                }
                set
                {
                    referencenumber = value;;
                }
            }

            public string Referencecode
            {
                get
                {
                    return referencecode;
                }
                set
                {
                    referencecode = value;;
                }
            }
            #endregion
        }

        /// <summary>
        /// A package list with a current-position cursor. Add and NewPackage move the cursor to the
        /// new package, and the Weight, Description and similar properties read or write
        /// packages[currentPackage]. Those forwarding properties need the cursor on a real package:
        /// with the cursor at -1, for example, the List indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public class PackagesParm
        {
            private List<PackageParm> packages;
            /// <summary>
            /// Starts at 0 (the int default), not -1, even though the list is empty. Clear and the
            /// CurrentPackage setter on an empty list are what set -1.
            /// </summary>
            private int currentPackage;

            #region Public Methods

            /// <summary>
            /// An empty list sets the cursor to -1, and a negative index is raised to 0. An index
            /// past the last package is lowered to the last package.
            /// </summary>
            public int CurrentPackage
            {
                get
                {
                    return currentPackage;
                }
                set
                {
                    int newIndex = value;
                    // Worked clamps with three packages: 5 becomes 2 and -3 becomes 0. With no
                    // packages any value becomes -1.
                    if (packages.Count == 0)
                        newIndex = -1;
                    else if (newIndex < 0)
                        newIndex = 0;
                    else if (newIndex > packages.Count - 1)
                        newIndex = packages.Count - 1;
                    currentPackage = newIndex;
                }
            }

            public int Count
            {
                get
                {
                    return packages.Count;
                }
            }

            public List<PackageParm> Packages
            {
                get
                {
                    return packages;
                }
                set
                {
                    packages = value;
                }
            }

            public PackagesParm()
            {
                packages = new List<PackageParm>();
                
            }

            /// <summary>
            /// Always returns true. On an empty list the setter turns 0 into -1, so GetCurrent
            /// afterwards returns null.
            /// </summary>
            public bool FindFirst()
            {
                CurrentPackage = 0;
                return true;
            }

            /// <summary>
            /// Moves to the next package while one remains. Example with three packages: cursor 0
            /// becomes 1 and then 2, each returning true. From 2 the method returns false.
            /// </summary>
            public bool FindNext()
            {
                if (CurrentPackage < Count - 1)
                {
                    CurrentPackage++;
                    return true;
                }
                else
                {
                    // On a non-empty list the setter raises -1 to 0, so the cursor ends on the
                    // first package rather than at -1. Only an empty list keeps -1 here.
                    CurrentPackage = -1;
                    return false;
                }

            }

            /// <summary>
            /// Returns null only for cursor -1. Any other position is passed straight to the List
            /// indexer.
            /// </summary>
            public PackageParm GetCurrent()
            {
                if (currentPackage == -1)
                    return null;
                return packages[currentPackage];
            }
            
            /// <summary>
            /// Index access that ignores the cursor and leaves it unchanged. An index outside the
            /// list throws from List.
            /// </summary>
            public PackageParm this[int index]
            {
                get
                {
                    return packages[index];
                }
                set
                {
                    packages[index] = value;
                }
            }

            /// <summary>
            /// Places the cursor on the new item, so a following Weight = 3 sets that package's
            /// weight. The field is written directly because Count - 1 is always in range after the
            /// add.
            /// </summary>
            public void Add(PackageParm pack)
            {
                packages.Add(pack);
                currentPackage = packages.Count - 1;
            }

            /// <summary>
            /// Adds a package with the PackageParm defaults and selects it, ready for its
            /// properties to be set through this class.
            /// </summary>
            public void NewPackage()
            {
                PackageParm item = new PackageParm();
                this.Add(item);
            }

            /// <summary>
            /// The cursor is not changed. After removing the last item it can point one past the
            /// end until CurrentPackage is set again.
            /// </summary>
            public void Remove(PackageParm pack)
            {
                packages.Remove(pack);
            }

            /// <summary>
            /// Empties the list and sets the cursor to -1, so GetCurrent returns null afterwards.
            /// </summary>
            public void Clear()
            {
                packages.Clear();
                currentPackage = -1;
            }

            /// <summary>
            /// Like Remove, it leaves the cursor unchanged. An index outside the list throws from
            /// List.
            /// </summary>
            public void RemoveAt(int index)
            {
                packages.RemoveAt(index);
            }

            /// <summary>
            /// This and the properties after it forward to the package at the cursor, with no range
            /// check of their own.
            /// </summary>
            public float Weight
            {
                get
                {
                    return packages[currentPackage].Weight;
                }
                set
                {
                    packages[currentPackage].Weight = value;
                }
            }

            public string Description
            {
                get
                {
                    return packages[currentPackage].Description;
                }
                set
                {
                    packages[currentPackage].Description = value;
                }
            }

            public PackageParm.PackageTypes PackageType
            {
                get
                {
                    return packages[currentPackage].PackageType;
                }
                set
                {
                    packages[currentPackage].PackageType = value;
                }
            }

            public string PackageTypeUPS
            {
                get
                {
                    return packages[currentPackage].PackageTypeUPS;
                }
            }

            public float DeclaredValue
            {
                get
                {
                    return packages[currentPackage].DeclaredValue;
                }
                set
                {
                    packages[currentPackage].DeclaredValue = value;
                }
            }

            public string Referencenumber
            {
                get
                {
                    return packages[currentPackage].Referencenumber;
                }
                set
                {
                    packages[currentPackage].Referencenumber = value;
                }
            }

            public string Referencecode
            {
                get
                {
                    return packages[currentPackage].Referencecode;
                }
                set
                {
                    packages[currentPackage].Referencecode = value;
                }
            }
            public string DeclaredValueCurrency
            {
                get
                {
                    return packages[currentPackage].DeclaredValueCurrency;
                }
                set
                {
                    packages[currentPackage].DeclaredValueCurrency = value;
                }
            }

            public bool UseValueDeclaration
            {
                get
                {
                    return packages[currentPackage].UseValueDeclaration;
                }
                set
                {
                    packages[currentPackage].UseValueDeclaration = value;
                }
            }

            public PackageParm.DeclaredValueTypes DeclaredValueType
            {
                get
                {
                    return packages[currentPackage].DeclaredValueType;
                }
                set
                {
                    packages[currentPackage].DeclaredValueType = value;
                }
            }

            public string DeclaredValueTypeUPS
            {
                get
                {
                    return packages[currentPackage].DeclaredValueTypeUPS;
                }
            }
            #endregion
        }

        /// <summary>
        /// Service and notification choice. The service is held as its raw code string, and the
        /// enum is worked out from that code each time it is read.
        /// </summary>
        public class ServiceParm
        {
            private string serviceTypeCode;
            private NotificationTypes notificationType;

            public enum NotificationTypes
            {
                QVNoNotification,
                QVInTransitNotification,
                QVShipNotification,
                QVExceptionNotification,
                QVDeliveryNotification,
                QVReturnOrLabelCreation,
                QVAlternateDeliveryNotification,
                QVUAPShipperNotification
            }
            public enum ServiceTypes
            {
                NextDayAir,
                SecondDayAir,
                Ground,
                Express,
                Expedited,
                Standard,
                ThreeDaySelect,
                NextDayAirSaver,
                NextDayAirEarlyAM,
                ExpressPlus,
                SecondDayAirAM,
                UPSSaver,
                TodayStandard,
                TodayDedicatedCourier,
                TodayIntercity,
                TodayExpress,
                TodayExpressSaver,
                FirstClassMail,
                PriorityMail,
                ExpeditedMailInovations,
                PriorityMailInovations,
                EconomyMailInovations,
                MailInovationsReturns,
                UPSAccessPointEconomy,
                UPSWorldwideExpressFreightMidday,
                UPSExpress,
                UPSWorldWideExpressFreigt,
                UPSExpress1200,
                Undefined
            }

            /// <summary>
            /// Reading ServiceType on a fresh instance maps "03" to Ground. NotificationTypeUPS
            /// starts as an empty string.
            /// </summary>
            public ServiceParm()
            {
                serviceTypeCode = "03"; // service ground is default
                notificationType = NotificationTypes.QVNoNotification;
            }

            /// <summary>
            /// The getter maps the stored code to an enum member. The match is case-sensitive and
            /// exact, so "M2" gives FirstClassMail but "m2" gives Undefined and logs.
            /// </summary>
            public ServiceTypes ServiceType
            {
                get
                {
                    switch (serviceTypeCode)
                    {
                        case "01":
                            return ServiceTypes.NextDayAir;
                        case "02":
                            return ServiceTypes.SecondDayAir;
                        case "03":
                            return ServiceTypes.Ground;
                        case "07":
                            return ServiceTypes.Express;
                        case "08":
                            return ServiceTypes.Expedited;
                        case "11":
                            return ServiceTypes.Standard;
                        case "12":
                            return ServiceTypes.ThreeDaySelect;
                        case "13":
                            return ServiceTypes.NextDayAirSaver;
                        case "14":
                            return ServiceTypes.NextDayAirEarlyAM;
                        case "54":
                            return ServiceTypes.ExpressPlus;
                        case "59":
                            return ServiceTypes.SecondDayAirAM;
                        case "65":
                            return ServiceTypes.UPSSaver;
                        case "M2":
                            return ServiceTypes.FirstClassMail;
                        case "M3":
                            return ServiceTypes.PriorityMail;
                        case "M4":
                            return ServiceTypes.ExpeditedMailInovations;
                        case "M5":
                            return ServiceTypes.PriorityMailInovations;
                        case "M6":
                            return ServiceTypes.EconomyMailInovations;
                        case "70":
                            return ServiceTypes.UPSAccessPointEconomy;
                        case "71":
                            return ServiceTypes.UPSWorldwideExpressFreightMidday;
                        case "74":
                            return ServiceTypes.UPSExpress1200;
                        case "82":
                            return ServiceTypes.TodayStandard;
                        case "83":
                            return ServiceTypes.TodayDedicatedCourier;
                        case "84":
                            return ServiceTypes.TodayIntercity;
                        case "85":
                            return ServiceTypes.TodayExpress;
                        case "86":
                            return ServiceTypes.TodayExpressSaver;
                        case "96":
                            return ServiceTypes.UPSWorldWideExpressFreigt;
                        // Also reached for an empty or unknown code. It logs at critical level on
                        // every read and returns Undefined.
                        default:
                            LORROLIOUpsParameters.Instance.LogError(LORROLIOUpsParameters.LogLevel.critical, "Service Option not implemented: " + serviceTypeCode);
                            return ServiceTypes.Undefined;
                    }
                }

                // Only 26 of the 29 members have a code: MailInovationsReturns, UPSExpress and
                // Undefined fall to the default case.
                set
                {
                    switch (value)
                    {
                        case ServiceTypes.NextDayAir:
                            serviceTypeCode = "01";
                            break;
                        case ServiceTypes.SecondDayAir:
                            serviceTypeCode = "02";
                            break;
                        case ServiceTypes.Ground:
                            serviceTypeCode = "03";
                            break;
                        case ServiceTypes.Express:
                            serviceTypeCode = "07";
                            break;
                        case ServiceTypes.Expedited:
                            serviceTypeCode = "08";
                            break;
                        case ServiceTypes.Standard:
                            serviceTypeCode = "11";
                            break;
                        case ServiceTypes.ThreeDaySelect:
                            serviceTypeCode = "12";
                            break;
                        case ServiceTypes.NextDayAirSaver:
                            serviceTypeCode = "13";
                            break;
                        case ServiceTypes.NextDayAirEarlyAM:
                            serviceTypeCode = "14";
                            break;
                        case ServiceTypes.ExpressPlus:
                            serviceTypeCode = "54";
                            break;
                        case ServiceTypes.SecondDayAirAM:
                            serviceTypeCode = "59";
                            break;
                        case ServiceTypes.UPSSaver:
                            serviceTypeCode = "65";
                            break;
                        case ServiceTypes.FirstClassMail:
                            serviceTypeCode = "M2";
                            break;
                        case ServiceTypes.PriorityMail:
                            serviceTypeCode = "M3";
                            break;
                        case ServiceTypes.ExpeditedMailInovations:
                            serviceTypeCode = "M4";
                            break;
                        case ServiceTypes.PriorityMailInovations:
                            serviceTypeCode = "M5";
                            break;
                        case ServiceTypes.EconomyMailInovations:
                            serviceTypeCode = "M6";
                            break;
                        case ServiceTypes.UPSAccessPointEconomy:
                            serviceTypeCode = "70";
                            break;
                        case ServiceTypes.UPSWorldwideExpressFreightMidday:
                            serviceTypeCode = "71";
                            break;
                        case ServiceTypes.UPSExpress1200:
                            serviceTypeCode = "74";
                            break;
                        case ServiceTypes.TodayStandard:
                            serviceTypeCode = "82";
                            break;
                        case ServiceTypes.TodayDedicatedCourier:
                            serviceTypeCode = "83";
                            break;
                        case ServiceTypes.TodayIntercity:
                            serviceTypeCode = "84";
                            break;
                        case ServiceTypes.TodayExpress:
                            serviceTypeCode = "85";
                            break;
                        case ServiceTypes.TodayExpressSaver:
                            serviceTypeCode = "86";
                            break;
                        case ServiceTypes.UPSWorldWideExpressFreigt:
                            serviceTypeCode = "96";
                            break;
                        // The log text is built before the assignment, so it shows the code held
                        // before this call. The code then becomes empty, and every later
                        // ServiceType read logs again and returns Undefined.
                        default:
                            LORROLIOUpsParameters.Instance.LogError(LORROLIOUpsParameters.LogLevel.critical, "Service Option not implemented: " + serviceTypeCode);
                            serviceTypeCode = "";
                            break;
                    }

                }
            }

            // Access the code directly
            public string ServiceTypeUPS
            {
                get
                {
                    return serviceTypeCode;
                }
                // Keeps any code, known or not. Reading ServiceType checks it: for "99" the getter
                // logs "Service Option not implemented: 99" at critical level, then this setter
                // adds a warning, and "99" stays stored.
                set
                {
                    serviceTypeCode = value;
                    if (ServiceType == ServiceTypes.Undefined)
                        LORROLIOUpsParameters.Instance.LogError(LORROLIOUpsParameters.LogLevel.warning, "Service Option not implemented: " + serviceTypeCode + ". It will be passed to UPS unchecked. Is it new?");
                }
            }
            public NotificationTypes NotificationType
            {
                get
                {
                    return notificationType;
                }
                set
                {
                    notificationType = value;
                }
            }
            /// <summary>
            /// Maps the chosen notification to its code. For example, QVShipNotification gives "6"
            /// and QVAlternateDeliveryNotification gives "012".
            /// </summary>
            public string NotificationTypeUPS
            {
                get
                {
                    switch (notificationType)
                    {
                        case NotificationTypes.QVInTransitNotification:
                            return "5";
                        case NotificationTypes.QVShipNotification:
                            return "6";
                        case NotificationTypes.QVExceptionNotification:
                            return "7";
                        case NotificationTypes.QVDeliveryNotification:
                            return "8";
                        case NotificationTypes.QVReturnOrLabelCreation:
                            return "2";
                        case NotificationTypes.QVAlternateDeliveryNotification:
                            return "012";
                        case NotificationTypes.QVUAPShipperNotification:
                            return "013";
                        // Only QVNoNotification reaches this case among the declared members, so
                        // having no notification yields an empty code.
                        default:
                            return String.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Return-service choice. NoReturnService, set in the constructor, turns off the return
        /// rules in Validate.
        /// </summary>
        public class ReturnShipmentParm
        {

            private RetShipTypes returnShipType;
            public enum RetShipTypes
            {
                NoReturnService,
                PrintAndMail,
                ReturnService1Attemt,
                ReturnService3Attempt,
                ElectronicReturnLabel,
                PrintReturnLabel,
                UPSExchagePrintRetLabel,
                UPSPackCollect1Box1,
                UPSPackCollect1Box2,
                UPSPackCollect1Box3,
                UPSPackCollect1Box4,
                UPSPackCollect1Box5,
                UPSPackCollect3Box1,
                UPSPackCollect3Box2,
                UPSPackCollect3Box3,
                UPSPackCollect3Box4,
                UPSPackCollect3Box5
            }
            public ReturnShipmentParm()
            {
                returnShipType = RetShipTypes.NoReturnService;
            }

            public RetShipTypes ReturnShipType
            {
                get
                {
                    return returnShipType;
                }
                set
                {
                    returnShipType = value;
                }
            }
            /// <summary>
            /// Maps the return type to its code: PrintAndMail gives "2", ElectronicReturnLabel "8",
            /// and UPSPackCollect3Box5 "20".
            /// </summary>
            public string RetShipTypesUPS
            {
                get
                {
                    switch (returnShipType)
                    {
                        case RetShipTypes.PrintAndMail:
                            return "2";
                        case RetShipTypes.ReturnService1Attemt:
                            return "3";
                        case RetShipTypes.ReturnService3Attempt:
                            return "5";
                        case RetShipTypes.ElectronicReturnLabel:
                            return "8";
                        case RetShipTypes.PrintReturnLabel:
                            return "9";
                        // Having no return service maps on purpose to an empty string, without
                        // logging.
                        case RetShipTypes.NoReturnService:
                            return String.Empty;
                        case RetShipTypes.UPSExchagePrintRetLabel:
                            return "10";
                        case RetShipTypes.UPSPackCollect1Box1:
                            return "11";
                        case RetShipTypes.UPSPackCollect1Box2:
                            return "12";
                        case RetShipTypes.UPSPackCollect1Box3:
                            return "13";
                        case RetShipTypes.UPSPackCollect1Box4:
                            return "14";
                        case RetShipTypes.UPSPackCollect1Box5:
                            return "15";
                        case RetShipTypes.UPSPackCollect3Box1:
                            return "16";
                        case RetShipTypes.UPSPackCollect3Box2:
                            return "17";
                        case RetShipTypes.UPSPackCollect3Box3:
                            return "18";
                        case RetShipTypes.UPSPackCollect3Box4:
                            return "19";
                        case RetShipTypes.UPSPackCollect3Box5:
                            return "20";
                        // Reached only for values outside the declared members. It logs at
                        // critical level and returns an empty code.
                        default:
                            LORROLIOUpsParameters.Instance.LogError(LORROLIOUpsParameters.LogLevel.critical, "return Shipment Option not Implemented: " + returnShipType.ToString());
                            return String.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// One e-mail notification setup. SubjectCode and Subject depend on each other, so
        /// SubjectCode must be set before Subject.
        /// </summary>
        public class EMailNotificationParm
        {
            private string eMailAddress;
            private string fromEmailAddress;
            private string undeliverableEMailAddres;
            private string fromName;
            private string memo;
            private string subject;
            private SubjectCodeType subjectCode;
            private bool labelLinkIndicator;

            public enum SubjectCodeType
            {
                ShipmentReferenceNo1,
                ShipmentReferenceNo2,
                PackageReferenceNo1,
                PackageReferenceNo2,
                SubjectText
            }

            #region Public Methods


            public string EMailAddress
            {
                get
                {
                    return eMailAddress;
                }
                set
                {
                    eMailAddress = value;;
                }
            }

            public string FromEmailAddress
            {
                get
                {
                    return fromEmailAddress;
                }
                set
                {
                    fromEmailAddress = value;;
                }
            }

            public string UndeliverableEMailAddres
            {
                get
                {
                    return undeliverableEMailAddres;
                }
                set
                {
                    undeliverableEMailAddres = value;;
                }
            }

            public string FromName
            {
                get
                {
                    return fromName;
                }
                set
                {
                    fromName = value;;
                }
            }
            public string Memo
            {
                get
                {
                    return memo;
                }
                set
                {
                    memo = value;;
                }
            }

            public string Subject
            {
                get
                {
                    return subject;
                }
                set
                {
                    // Example: with the default SubjectCode ShipmentReferenceNo1, setting Subject
                    // to "Your parcel" stores null. Set SubjectCode to SubjectText first, then set
                    // Subject.
                    if (subjectCode == SubjectCodeType.SubjectText)
                        subject = value;
                    else
                        subject = null;
                }
            }

            public SubjectCodeType SubjectCode
            {
                get
                {
                    return subjectCode;
                }
                set
                {
                    subjectCode = value;
                    // Switching to any code other than SubjectText throws away a stored subject.
                    // Switching back does not restore it.
                    if (subjectCode != SubjectCodeType.SubjectText)
                        subject = null;
                    
                }
            }

            /// <summary>
            /// ShipmentReferenceNo1 to PackageReferenceNo2 give "01" to "04", and SubjectText gives
            /// "08".
            /// </summary>
            public string SubjectCodeUPS
            {
                get
                {
                    switch (subjectCode)
                    {
                        case SubjectCodeType.ShipmentReferenceNo1:
                            return "01";
                        case SubjectCodeType.ShipmentReferenceNo2:
                            return "02";
                        case SubjectCodeType.PackageReferenceNo1:
                            return "03";
                        case SubjectCodeType.PackageReferenceNo2:
                            return "04";
                        case SubjectCodeType.SubjectText:
                            return "08";
                        default:
                            return String.Empty;
                    }
                }
            }

            public bool LabelLinkIndicator
            {
                get
                {
                    return labelLinkIndicator;
                }
                set
                {
                    labelLinkIndicator = value;;
                }
            }

            /// <summary>
            /// Every address and text starts as null, so the required address fields in Validate
            /// fail until a caller sets them.
            /// </summary>
            public EMailNotificationParm()
            {
                labelLinkIndicator = false;
                subjectCode = SubjectCodeType.ShipmentReferenceNo1;
                eMailAddress = null;
                fromEmailAddress = null;
                undeliverableEMailAddres = null;
                fromName = null;
                memo = null;
                subject = null;
            }
            #endregion
        }

        /// <summary>
        /// Cash-on-delivery setup: the collection type, currency and amount.
        /// </summary>
        public class CODParm
        {
            private CodFundsType codFundsCode;
            private string codAmountCurrencyCode;
            private float codAmount;

            public enum CodFundsType
            {
                NoCOD,
                Cash,
                CheckNoCash
            }


            public CODParm()
            {
                codFundsCode = CodFundsType.NoCOD;
                // Assigned through the property, which stores the value unchanged. This default
                // satisfies the currency check in Validate.
                this.CodAmountCurrencyCode = "EUR";
                codAmount = 0;
            }

            public CodFundsType CodFundsCode
            {
                get
                {
                    return codFundsCode;
                }
                set
                {
                    codFundsCode = value;;
                }
            }

            /// <summary>
            /// Cash gives "1" and CheckNoCash gives "9".
            /// </summary>
            public string CodFundsCodeUPS
            {
                get
                {
                    switch (codFundsCode)
                    {
                        case CODParm.CodFundsType.Cash:
                            return "1";
                        case CODParm.CodFundsType.CheckNoCash:
                            return "9";
                        // NoCOD has no case of its own and also yields "1". Validate skips COD
                        // checks for NoCOD.
                        default:
                            return "1";
                    }
                }
            }

            public string CodAmountCurrencyCode
            {
                get
                {
                    return codAmountCurrencyCode;
                }
                set
                {
                    codAmountCurrencyCode = value;;
                }
            }

            public float CodAmount
            {
                get 
                {
                    return codAmount;
                }
                set
                {
                    codAmount = value;
                }
            }
        }

        /// <summary>
        /// Only a flag, false by default. Validate does not read it.
        /// </summary>
        public class DeliverToAddresseeOnlyParm
        {
            public DeliverToAddresseeOnlyParm()
            {
                this.DeliverToAddresseeOnlyIndicator = false;
            }

            public bool DeliverToAddresseeOnlyIndicator { get; set; }
        }

        /// <summary>
        /// Access-point COD data. The currency starts as null, which the IsNullOrEmpty guard in
        /// Validate skips.
        /// </summary>
        public class AccessPointCODParm
        {
            private string codAmountCurrencyCode;
            private float codAmount;
            #region Public Methods


            public string CodAmountCurrencyCode
            {
                get
                {
                    return codAmountCurrencyCode;
                }
                set
                {
                    codAmountCurrencyCode = value;;
                }
            }

            /// <summary>
            /// Stored in the field named codAmount. Validate does not check this value.
            /// </summary>
            public float MonetaryValue
            {
                get
                {
                    return codAmount;
                }
                set
                {
                    codAmount = value;;
                }
            }
            #endregion

        }
        /// <summary>
        /// Only a flag, false by default. Validate does not read it.
        /// </summary>
        public class DirectDeliveryOnlyIndicatorParm
        {
            public DirectDeliveryOnlyIndicatorParm()
            {
                this.DirectDeliveryOnlyIndicator = false;
            }

            public bool DirectDeliveryOnlyIndicator { get; set; }

        }
    }
}
