/*
 * Wraps a shipping-request library behind one flat object of properties and methods. Setters write
 * into the request object `pack` and its sub-objects, `FireRequest` sends that object through
 * `caller`, and the `response` object built from the caller then feeds every response-side member.
 * Folder and logging settings go to a parameters instance shared by the process, while
 * credentials, base URL, request data and response belong to each instance. Several lists are
 * walked with cursors: request packages, response alerts, response packages and extracted files.
 * Each cursor has its own find-first/find-next pair or index property.
 */
using System;
using CynoRio.BrineDor;

namespace CynoRio.SelreTo
{
    public class ValraTia
    {
        /// <summary>
        /// Holds every request value. Setters write straight into its sub-objects (IFShipper,
        /// IFShipTo, IFPackage and the rest), so setting a property twice keeps only the last
        /// value.
        /// </summary>
        private LORROLIOUpsIfShippingMain pack;
        private LORROLIOUpsIfVoidMain voidPack;
        /// <summary>
        /// Taken from LORROLIOUpsParameters.Instance in the constructor rather than created per
        /// instance.
        /// </summary>
        private LORROLIOUpsParameters parm;
        /// <summary>
        /// Sends the request and carries the base URL and the error state. The response object is
        /// built from it after each send.
        /// </summary>
        private LORROLIOUpsShippingCaller caller;
        /// <summary>
        /// Stays null until the first FireRequest. Every member that reads `response` throws
        /// NullReferenceException until then, so FireRequest must come first.
        /// </summary>
        private LORROLIOUpsShippingResponse response;

        /// <summary>
        /// Each instance gets its own request objects and caller. The only state it shares with
        /// other instances is the parameters instance.
        /// </summary>
        public ValraTia()
        {
            // The parameters object is a shared instance, so folder, log file and log level
            // settings made through one ValraTia are seen by every other instance in the process.
            parm = LORROLIOUpsParameters.Instance;
            pack = new LORROLIOUpsIfShippingMain();
            voidPack = new LORROLIOUpsIfVoidMain();
            caller = new LORROLIOUpsShippingCaller();
            response = null;

        }

        /// <summary>
        /// Pass-through to the shared parameters. Nothing here checks the folder value, so an empty
        /// or null string is stored as given.
        /// </summary>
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


        /// <summary>
        /// Pass-through to the shared parameters, like the folder properties above.
        /// </summary>
        public string LogFileName
        {
            get { return parm.LogFileName; }
            set { parm.LogFileName = value; }
        }


        /// <summary>
        /// Exposes the log level as a number: 1 is debugging, 2 is info, 3 is warning.
        /// </summary>
        public int MinimalLogLevel
        {
            get
            {
                // Any stored level other than these three reads back as 2. A level set outside
                // this class to some other member would therefore not round-trip through this
                // getter.
                if (parm.MinimalLogLevel == LORROLIOUpsParameters.LogLevel.LLDebugging) return 1;
                if (parm.MinimalLogLevel == LORROLIOUpsParameters.LogLevel.LLInfo) return 2;
                if (parm.MinimalLogLevel == LORROLIOUpsParameters.LogLevel.LLWarning) return 3;
                return 2;
            }
            set
            {
                switch (value)
                {
                    case 1:
                        parm.MinimalLogLevel = LORROLIOUpsParameters.LogLevel.LLDebugging;
                        break;
                    case 2:
                        parm.MinimalLogLevel = LORROLIOUpsParameters.LogLevel.LLInfo;
                        break;
                    case 3:
                        parm.MinimalLogLevel = LORROLIOUpsParameters.LogLevel.LLWarning;
                        break;
                    // Out-of-range input falls back to info. For example, setting 0 or 7 stores
                    // LLInfo, and a later read returns 2.
                    default:
                        parm.MinimalLogLevel = LORROLIOUpsParameters.LogLevel.LLInfo;
                        break;
                }
            }
        }

        /// <summary>
        /// The access credentials live on this instance's `pack`, not on the shared parameters, so
        /// each ValraTia must be given its own token, user, password and account number.
        /// </summary>
        public string PackAccessToken
        {
            get => pack.IFAccess.AccessToken;
            set { pack.IFAccess.AccessToken = value; }
        }


        public string PackAccessUsername
        {
            get => pack.IFAccess.Username;
            set { pack.IFAccess.Username = value; }
        }

        public string PackAccessPassword
        {
            get => pack.IFAccess.Password;
            set { pack.IFAccess.Password = value; }
        }

        public string PackAccessUpsAccountNumber
        {
            get => pack.IFAccess.UpsAccountNumber;
            set { pack.IFAccess.UpsAccountNumber = value; }
        }

        /// <summary>
        /// The value is trimmed before storing, and whitespace-only input is stored as null. For
        /// example, "  AB12 " becomes "AB12" and "   " becomes null. Null input throws
        /// NullReferenceException from Trim.
        /// </summary>
        public string PackReqCustomerContext
        {
            get { return pack.IFParm.Customercontext; }
            set
            {
                var ss = value.Trim();
                if (ss == string.Empty) pack.IFParm.Customercontext = null;
                else pack.IFParm.Customercontext = ss;
            }
        }

        /// <summary>
        /// Only the blank check uses the trimmed text. A non-blank value is stored untrimmed, so "
        /// Parts " keeps its spaces, unlike the customer context above. Null input throws from
        /// Trim.
        /// </summary>
        public string PackShipmentDescription
        {
            get { return pack.IFShipment.Description; }
            set
            {
                if (value.Trim() == string.Empty) pack.IFShipment.Description = null;
                else pack.IFShipment.Description = value;
            }
        }

        /// <summary>
        /// Stored exactly as given, with no trimming and no blank-to-null step, so an empty string
        /// stays "" rather than null.
        /// </summary>
        public string PackShprAddressLine1
        {
            get => pack.IFShipper.Addressline1;
            set { pack.IFShipper.Addressline1 = value; }
        }

        /// <summary>
        /// Trim-then-null pattern, the same as the customer context: blank becomes null and other
        /// text is stored trimmed.
        /// </summary>
        public string PackShprAddressLine2
        {
            get { return pack.IFShipper.Addressline2; }
            set
            {
                var s = value.Trim();
                if (s == string.Empty) pack.IFShipper.Addressline2 = null;
                else pack.IFShipper.Addressline2 = s;
            }
        }

        public string PackShprCity
        {
            get => pack.IFShipper.City;
            set { pack.IFShipper.City = value; }
        }

        /// <summary>
        /// Same trim-then-null pattern, so a blank state code is left out as null rather than sent
        /// as an empty string.
        /// </summary>
        public string PackShprStateProviceCode
        {
            get { return pack.IFShipper.StateProvinceCode; }
            set
            {
                var s = value.Trim();
                if (s == string.Empty) pack.IFShipper.StateProvinceCode = null;
                else pack.IFShipper.StateProvinceCode = s;
            }
        }

        /// <summary>
        /// Blank input becomes null, but a non-blank postal code is stored untrimmed. This differs
        /// from the ship-to postal code, which stores the trimmed text: " 12345 " stays " 12345 "
        /// here.
        /// </summary>
        public string PackShprPostalCode
        {
            get { return pack.IFShipper.PostalCode; }
            set
            {
                if (value.Trim() == string.Empty) pack.IFShipper.PostalCode = null;
                else pack.IFShipper.PostalCode = value;
            }
        }

        public string PackShprCountryCode
        {
            get => pack.IFShipper.CountryCode;
            set { pack.IFShipper.CountryCode = value; }
        }

        public string PackShprName
        {
            get => pack.IFShipper.Name;
            set { pack.IFShipper.Name = value; }
        }

        public string PackShprAttentionName
        {
            get => pack.IFShipper.AttentionName;
            set { pack.IFShipper.AttentionName = value; }
        }

        /// <summary>
        /// Trimmed, and blank becomes null. Null input throws.
        /// </summary>
        public string PackShprPhoneNumber
        {
            get { return pack.IFShipper.PhoneNumber; }
            set
            {
                var s = value.Trim();
                if (s == string.Empty) pack.IFShipper.PhoneNumber = null;
                else pack.IFShipper.PhoneNumber = s;
            }
        }

        /// <summary>
        /// Stored as given, unlike the trimmed ship-to fields below.
        /// </summary>
        public string PackShToAddresline1
        {
            get => pack.IFShipTo.Addressline1;
            set { pack.IFShipTo.Addressline1 = value; }
        }

        /// <summary>
        /// Trimmed, and blank becomes null. The same holds for the ship-to state, postal code,
        /// phone and e-mail setters.
        /// </summary>
        public string PackShToAddressLine2
        {
            get { return pack.IFShipTo.Addressline2; }
            set
            {
                var s = value.Trim();
                if (s == string.Empty) pack.IFShipTo.Addressline2 = null;
                else pack.IFShipTo.Addressline2 = s;
            }
        }

        public string PackShToCity
        {
            get => pack.IFShipTo.City;
            set { pack.IFShipTo.City = value; }
        }

        public string PackShToStateProvinceCode
        {
            get { return pack.IFShipTo.StateProvinceCode; }
            set
            {
                var s = value.Trim();
                if (s == string.Empty) pack.IFShipTo.StateProvinceCode = null;
                else pack.IFShipTo.StateProvinceCode = s;
            }
        }

        public string PackShToPostalCode
        {
            get { return pack.IFShipTo.PostalCode; }
            set
            {
                var s = value.Trim();
                if (s == string.Empty) pack.IFShipTo.PostalCode = null;
                else pack.IFShipTo.PostalCode = s;
            }
        }

        public string PackShToCountryCode
        {
            get => pack.IFShipTo.CountryCode;
            set { pack.IFShipTo.CountryCode = value; }
        }

        /// <summary>
        /// Stored as given, with no trimming or null conversion.
        /// </summary>
        public string PachShToName
        {
            get => pack.IFShipTo.Name;
            set { pack.IFShipTo.Name = value; }
        }

        public string PackShToAttentionName
        {
            get => pack.IFShipTo.AttentionName;
            set { pack.IFShipTo.AttentionName = value; }
        }

        public string PackShToPhoneNumber
        {
            get { return pack.IFShipTo.PhoneNumber; }
            set
            {
                var s = value.Trim();
                if (s == string.Empty) pack.IFShipTo.PhoneNumber = null;
                else pack.IFShipTo.PhoneNumber = s;
            }
        }

        /// <summary>
        /// A whitespace-only address becomes null, so an empty e-mail is stored as null rather than
        /// as an empty string.
        /// </summary>
        public string PackShToEmail
        {
            get { return pack.IFShipTo.EMailAddress; }
            set
            {
                var s = value.Trim();
                if (s == string.Empty) pack.IFShipTo.EMailAddress = null;
                else pack.IFShipTo.EMailAddress = s;
            }
        }


        /// <summary>
        /// Counts the packages in the request. PackageCount further down counts packages in the
        /// response instead.
        /// </summary>
        public int PackagesCount => pack.IFPackage.Count;

        /// <summary>
        /// Index of the request package that the PackageCurrent… and PackageCurnt… properties read
        /// and write through IFPackage.
        /// </summary>
        public int PackagesCurrent
        {
            get => pack.IFPackage.CurrentPackage;
            set { pack.IFPackage.CurrentPackage = value; }
        }

        /// <summary>
        /// First half of the request-package cursor pair. Both methods forward the library's bool
        /// result unchanged.
        /// </summary>
        public Boolean PackagesFindFirst()
        {
            return pack.IFPackage.FindFirst();
        }

        public Boolean PackagesFindNext()
        {
            return pack.IFPackage.FindNext();
        }

        public void PackagesNew()
        {
            pack.IFPackage.NewPackage();
        }

        /// <summary>
        /// The index is passed on unchanged. Range handling is left to IFPackage.RemoveAt.
        /// </summary>
        public void PackagesRemoveAt(int index)
        {
            pack.IFPackage.RemoveAt(index);
        }

        public void PackagesClear()
        {
            pack.IFPackage.Clear();
        }


        /// <summary>
        /// Weight of the package IFPackage currently points at.
        /// </summary>
        public float PackageCurrentWeigt
        {
            get => pack.IFPackage.Weight;
            set { pack.IFPackage.Weight = value; }
        }

        /// <summary>
        /// Trimmed, and blank becomes null. Null input throws.
        /// </summary>
        public string PackageCurrentDescr
        {
            get
            {
                return pack.IFPackage.Description;
            }
            set
            {
                var s = value.Trim();
                if (s == string.Empty) pack.IFPackage.Description = null;
                else pack.IFPackage.Description = s;
            }
        }

        /// <summary>
        /// Converted to and from the library enum by member name in the switches below. The order
        /// of these members does not have to match the library's order.
        /// </summary>
        public enum PackageTypes
        {
            Letter,
            CustomerSuppliedPackage,
            Tube,
            PAK,
            ExpressBox,
            Kg25Box,
            Kg10Box,
            Pallet,
            SmallExpressBox,
            MediumExpressBox,
            LargeExpressBox
        }

        /// <summary>
        /// Maps each library package type to the member of the same name. A library value outside
        /// the eleven handled members throws InvalidOperationException instead of returning a
        /// default.
        /// </summary>
        public PackageTypes PackageCurrentType
        {
            get
            {
                switch (pack.IFPackage.PackageType)
                {
                    case LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.Letter:
                        return PackageTypes.Letter;
                    case LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.CustomerSuppliedPackage:
                        return PackageTypes.CustomerSuppliedPackage;
                    case LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.ExpressBox:
                        return PackageTypes.ExpressBox;
                    case LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.Kg10Box:
                        return PackageTypes.Kg10Box;
                    case LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.Kg25Box:
                        return PackageTypes.Kg25Box;
                    case LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.LargeExpressBox:
                        return PackageTypes.LargeExpressBox;
                    case LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.MediumExpressBox:
                        return PackageTypes.MediumExpressBox;
                    case LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.PAK:
                        return PackageTypes.PAK;
                    case LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.Pallet:
                        return PackageTypes.Pallet;
                    case LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.SmallExpressBox:
                        return PackageTypes.SmallExpressBox;
                    case LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.Tube:
                        return PackageTypes.Tube;
                    default:
                        // The message carries the numeric value so an unmapped library member can
                        // be identified.
                        throw new InvalidOperationException(
                            $"Package Type returned is invalid: {(int)(pack.IFPackage.PackageType)}");
                }
            }
            // Maps each public member to the library member of the same name.
            set
            {
                var v = value;
                switch (v)
                {
                    case PackageTypes.Letter:
                        pack.IFPackage.PackageType = LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.Letter;
                        break;
                    case PackageTypes.CustomerSuppliedPackage:
                        pack.IFPackage.PackageType = LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.CustomerSuppliedPackage;
                        break;
                    case PackageTypes.Tube:
                        pack.IFPackage.PackageType = LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.Tube;
                        break;
                    case PackageTypes.PAK:
                        pack.IFPackage.PackageType = LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.PAK;
                        break;
                    case PackageTypes.ExpressBox:
                        pack.IFPackage.PackageType = LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.ExpressBox;
                        break;
                    case PackageTypes.Kg25Box:
                        pack.IFPackage.PackageType = LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.Kg25Box;
                        break;
                    case PackageTypes.Kg10Box:
                        pack.IFPackage.PackageType = LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.Kg10Box;
                        break;
                    case PackageTypes.Pallet:
                        pack.IFPackage.PackageType = LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.Pallet;
                        break;
                    case PackageTypes.SmallExpressBox:
                        pack.IFPackage.PackageType = LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.SmallExpressBox;
                        break;
                    case PackageTypes.MediumExpressBox:
                        pack.IFPackage.PackageType = LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.MediumExpressBox;
                        break;
                    case PackageTypes.LargeExpressBox:
                        pack.IFPackage.PackageType = LORROLIOUpsIfShippingMain.PackageParm.PackageTypes.LargeExpressBox;
                        break;
                    // Reached only for values outside the enum, such as (PackageTypes)42, which
                    // throw ArgumentException.
                    default:
                        throw new ArgumentException("PackageType Option not implemented");
                }
            }
        }

        /// <summary>
        /// A raw string kept on IFService next to the enum-typed ShipmentServiceType. The two are
        /// set separately here.
        /// </summary>
        public string ShipmentServiceCode
        {
            get => pack.IFService.ServiceTypeUPS;
            set => pack.IFService.ServiceTypeUPS = value;
        }

        /// <summary>
        /// Converted by integer position, not by name, so the members must stay in the library
        /// enum's order. Ground is 2. Inserting a member before it would make Ground 3, which would
        /// map to whatever library member has value 3.
        /// </summary>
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


        public ServiceTypes ShipmentServiceType
        {
            // The cast does no range check. An unknown library value comes back as an unnamed
            // ServiceTypes number instead of throwing.
            get { return (ServiceTypes)pack.IFService.ServiceType; }
            set
            {
                // Round-trips through int, so the value sent is the member's position in this
                // enum.
                var ss = (int)value;
                pack.IFService.ServiceType = (LORROLIOUpsIfShippingMain.ServiceParm.ServiceTypes)ss;
            }
        }


        /// <summary>
        /// Also converted by integer position, so this order must match the library's
        /// return-shipment enum.
        /// </summary>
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

        /// <summary>
        /// Integer casts in both directions, with no range check.
        /// </summary>
        public RetShipTypes ReturnShipmentType
        {
            get { return (RetShipTypes)pack.IFReturnShipment.ReturnShipType; }
            set
            {
                var ss = (int)value;
                pack.IFReturnShipment.ReturnShipType =
                    (LORROLIOUpsIfShippingMain.ReturnShipmentParm.RetShipTypes)ss;
            }
        }

        /// <summary>
        /// The return-label notification address is stored as given, without trimming.
        /// </summary>
        public string RetLabelEMail
        {
            get => pack.IFEmailNotificationReturn.EMailAddress;
            set => pack.IFEmailNotificationReturn.EMailAddress = value;
        }


        public string RetLabelFromAddress
        {
            get { return pack.IFEmailNotificationReturn.FromEmailAddress; }
            set => pack.IFEmailNotificationReturn.FromEmailAddress = value;
        }


        /// <summary>
        /// Trimmed, and blank becomes null. Null input throws from Trim.
        /// </summary>
        public string RetLabelUndelEmail
        {
            get { return pack.IFEmailNotificationReturn.UndeliverableEMailAddres; }
            set
            {
                var ss = value.Trim();
                if (ss == string.Empty) pack.IFEmailNotificationReturn.UndeliverableEMailAddres = null;
                else pack.IFEmailNotificationReturn.UndeliverableEMailAddres = ss;
            }
        }

        /// <summary>
        /// The return-label name, memo and subject setters all trim and store blank as null.
        /// </summary>
        public string RetLabelFromName
        {
            get { return pack.IFEmailNotificationReturn.FromName; }
            set
            {
                var ss = value.Trim();
                if (ss == string.Empty) pack.IFEmailNotificationReturn.FromName = null;
                else pack.IFEmailNotificationReturn.FromName = ss;
            }
        }

        public string RetLabelMemo
        {
            get { return pack.IFEmailNotificationReturn.Memo; }
            set
            {
                var ss = value.Trim();
                if (ss == string.Empty) pack.IFEmailNotificationReturn.Memo = null;
                else pack.IFEmailNotificationReturn.Memo = ss;
            }
        }

        public string RetLabelSubject
        {
            get { return pack.IFEmailNotificationReturn.Subject; }
            set
            {
                var ss = value.Trim();
                if (ss == string.Empty) pack.IFEmailNotificationReturn.Subject = null;
                else pack.IFEmailNotificationReturn.Subject = ss;
            }
        }

        /// <summary>
        /// Shared by the return-label and shipment notification subject codes. Both convert by
        /// integer position, so this order must match the library's SubjectCodeType.
        /// </summary>
        public enum SubjectCodeType
        {
            ShipmentReferenceNo1,
            ShipmentReferenceNo2,
            PackageReferenceNo1,
            PackageReferenceNo2,
            SubjectText
        }


        /// <summary>
        /// The int cast passes the position: SubjectText (4) maps to library value 4.
        /// </summary>
        public SubjectCodeType RetLabelSubjectCode
        {
            get { return (SubjectCodeType)pack.IFEmailNotificationReturn.SubjectCode; }
            set
            {
                var ss = (int)value;
                pack.IFEmailNotificationReturn.SubjectCode =
                    (LORROLIOUpsIfShippingMain.EMailNotificationParm.SubjectCodeType)ss;
            }
        }

        /// <summary>
        /// Stored on `pack`. FireRequest writes the caller's error text here, and the setter lets
        /// callers clear it before another attempt.
        /// </summary>
        public string LastErrorMessage
        {
            get => pack.LastErrorMessage;
            set => pack.LastErrorMessage = value;
        }

        /// <summary>
        /// Forwards to the request object's own validation and returns its result.
        /// </summary>
        public Boolean Validate()
        {
            return pack.Validate();
        }


        /// <summary>
        /// Kept on this instance's caller, not on the shared parameters, so each instance sends to
        /// its own base URL.
        /// </summary>
        public String BaseURL
        {
            get => caller.BaseURL;
            set { caller.BaseURL = value; }
        }

        /// <summary>
        /// Sends the request, records any caller error, then builds a new response. It returns
        /// false only when the caller flagged an error.
        /// </summary>
        public Boolean FireRequest()
        {
            var result = true;
            // The whole `pack` object goes to the caller, so every property set before this point
            // is part of the request.
            caller.InternalFireRequest(pack);
            if (caller.ErrorFound)
            {
                // The caller's error text is copied into `pack` so that LastErrorMessage reports
                // the failure.
                LastErrorMessage = caller.LastError;
                result = false;
            }

            // The response is built even after an error and replaces any earlier one. Response
            // members therefore always reflect the latest call, and earlier response data is no
            // longer reachable here.
            response = new LORROLIOUpsShippingResponse(caller);

            // On success LastErrorMessage is not cleared, so it may still hold text from an
            // earlier call.
            return result;
        }

        /// <summary>
        /// This and every response-side member below require a prior FireRequest.
        /// </summary>
        public bool ResponseStatus => response.ResposeStatus;

        public string ResponseStatusDescription => response.ResponseStatusDescription;

        public int AlertCount => response.AlertCount;

        /// <summary>
        /// First half of the alert cursor pair. ResponseCurrAlertCode and ResponseCurrAlertDescr
        /// read the alert that this pair moves to.
        /// </summary>
        public bool ResponseFindFirstAlert()
        {
            return response.FindFirstAlert();
        }

        public bool ResponseFindNextAlert()
        {
            return response.FindNextAlert();
        }

        /// <summary>
        /// Reads the alert the response's alert cursor currently points at.
        /// </summary>
        public string ResponseCurrAlertCode => response.AlertCode;

        public string ResponseCurrAlertDescr => response.AlertDescription;

        public string ResponseCustomerContext => response.CustomerContext;

        public string ResponseTransactionIdentifier => response.TransactionIdentifier;

        /// <summary>
        /// Passed through as the response's string, not converted to a number.
        /// </summary>
        public string BillingWeigt => response.BillingWeight;

        public string CODTurnInPageHtml => response.CODTurnInPageHtml;

        /// <summary>
        /// Counts the packages in the response, separate from PackagesCount on the request side.
        /// </summary>
        public int PackageCount => response.PackageCount;

        /// <summary>
        /// Moves the response's package cursor. The RespCurPack… members and RespCurrentPackage
        /// follow this cursor, not PackagesCurrent.
        /// </summary>
        public bool ResponseFindFirstPackage()
        {
            return response.FindFirstPackage();
        }

        public bool ResponseFindNextPackage()
        {
            return response.FindNextPackage();
        }

        /// <summary>
        /// Tracking number of the response package under the cursor.
        /// </summary>
        public string RespCurPackTrackingNumber => response.PackageTrackingNumber;

        public string RespCurPackUSPSPicNr => response.PackageUSPSPICNumber;

        /// <summary>
        /// A method rather than a property. It forwards to the response's shipping-label file
        /// getter for the current response package and returns its string.
        /// </summary>
        public string RespCurPackShipLabelFile()
        {
            return response.GetPackageShippingLabelHtmlFile();
        }

        public string RespCurPackShipLabelFormat => response.PackageShippingLabelLabelFormat;


        /// <summary>
        /// Same forwarding as the label file above, for the label image of the current response
        /// package.
        /// </summary>
        public string RespCurPackShLblImageFile()
        {
            return response.GetPackageShippingLabelLabelImageFile();
        }

        public string RespCurPackShLblPDF417File()
        {
            return response.GetPackageShippingLabelLabelPDF417File();
        }

        public string RespCurPackShReceiptFile()
        {
            return response.GetPackageShippingReceiptHtmlFile();
        }

        /// <summary>
        /// Charge currency and value are both kept as strings, as the response holds them.
        /// </summary>
        public string RespCurPackSOChargesCurrency => response.PackageServiceOptionsChargesCurrencyCode;

        public string RespCurPackSOChargesValue => response.PackageServiceOptionsChargesMonetaryValue;

        public string RespShipLabelUrl => response.ShipmentLabelURL;

        public string RespShopLabelUrlLocalLang => response.ShipmentLabelURLLocalLanguage;

        public string RespShipmentDigest => response.ShipmentDigest;

        public string RespShipmentIdNo => response.ShipmentIdentificationNumber;

        /// <summary>
        /// Total charge is also a string, with its currency in the next property.
        /// </summary>
        public string RespShipTotalCharges => response.ShipmentTotalCharge;

        public string RespShipTotalChargeCurrency => response.ShipmentTotalChargeCurrency;

        /// <summary>
        /// Forwards to the response and returns its bool result, so it needs a prior FireRequest.
        /// </summary>
        public Boolean ExtractDataToDisk()
        {
            return response.ExtractDataFileToDisk();
        }


        /// <summary>
        /// Uses only the static LORROLIOUpsCodingTools.IsValid, not instance state, so it can be
        /// called before any request.
        /// </summary>
        public Boolean IsValid1ZNumber(string ZNumber)
        {
            return LORROLIOUpsCodingTools.IsValid(ZNumber);
        }

        /// <summary>
        /// The shipment notification address is stored as given. Its name, memo, subject and
        /// undeliverable fields below are trimmed.
        /// </summary>
        public string ShipNotifyEMail
        {
            get => pack.IFEmailNotificationShipment.EMailAddress;
            set => pack.IFEmailNotificationShipment.EMailAddress = value;
        }

        public string ShipNotifyFromAddress
        {
            get { return pack.IFEmailNotificationShipment.FromEmailAddress; }
            set { pack.IFEmailNotificationShipment.FromEmailAddress = value; }
        }

        /// <summary>
        /// Whitespace-only input becomes null and other input is stored trimmed, as with the
        /// matching return-label field; null input throws.
        /// </summary>
        public string ShipNotifyUndelEmail
        {
            get { return pack.IFEmailNotificationShipment.UndeliverableEMailAddres; }
            set
            {
                var ss = value.Trim();
                if (ss == string.Empty) pack.IFEmailNotificationShipment.UndeliverableEMailAddres = null;
                else pack.IFEmailNotificationShipment.UndeliverableEMailAddres = ss;
            }
        }

        /// <summary>
        /// Trimmed, and blank becomes null. Null input throws.
        /// </summary>
        public string ShipNotifyFromName
        {
            get { return pack.IFEmailNotificationShipment.FromName; }
            set
            {
                var ss = value.Trim();
                if (ss == string.Empty) pack.IFEmailNotificationShipment.FromName = null;
                else pack.IFEmailNotificationShipment.FromName = ss;
            }
        }

        public string ShipNotifyMemo
        {
            get { return pack.IFEmailNotificationShipment.Memo; }
            set
            {
                var ss = value.Trim();
                if (ss == string.Empty) pack.IFEmailNotificationShipment.Memo = null;
                else pack.IFEmailNotificationShipment.Memo = ss;
            }
        }

        public string ShipNotifySubject
        {
            get { return pack.IFEmailNotificationShipment.Subject; }
            set
            {
                var ss = value.Trim();
                if (ss == string.Empty) pack.IFEmailNotificationShipment.Subject = null;
                else pack.IFEmailNotificationShipment.Subject = ss;
            }
        }

        /// <summary>
        /// Converted by integer position through the shared SubjectCodeType.
        /// </summary>
        public SubjectCodeType ShipNotifySubjectCode
        {
            get { return (SubjectCodeType)pack.IFEmailNotificationShipment.SubjectCode; }
            set
            {
                var ss = (int)value;
                pack.IFEmailNotificationShipment.SubjectCode =
                    (LORROLIOUpsIfShippingMain.EMailNotificationParm.SubjectCodeType)ss;
            }
        }

        /// <summary>
        /// Converted by integer position, so this order must match the library's NotificationTypes.
        /// </summary>
        public enum NotificationTypes
        {
            QVNoNotification,
            QVInTransitNotification,
            QVShipNotification,
            QVExceptionNotification,
            QVDeliveryNotification,
            QVReturnOrLabelCreation
        }

        /// <summary>
        /// Integer casts in both directions, with no range check.
        /// </summary>
        public NotificationTypes ShipmentNotificationType
        {
            get => (NotificationTypes)pack.IFService.NotificationType;
            set
            {
                var ss = (int)value;
                pack.IFService.NotificationType = (LORROLIOUpsIfShippingMain.ServiceParm.NotificationTypes)ss;
            }
        }


        /// <summary>
        /// Converted by integer position: NoCod is 0, Cash 1, CheckNoCash 2, and these must line up
        /// with the library's CodFundsType.
        /// </summary>
        public enum CODTypes
        {
            NoCod,
            Cash,
            CheckNoCash
        }


        public CODTypes CODType
        {
            get { return (CODTypes)pack.IFCod.CodFundsCode; }
            set
            {
                var ss = (int)value;
                pack.IFCod.CodFundsCode = (LORROLIOUpsIfShippingMain.CODParm.CodFundsType)ss;
            }
        }

        public string CODCurrency
        {
            get => pack.IFCod.CodAmountCurrencyCode;
            set => pack.IFCod.CodAmountCurrencyCode = value;
        }

        /// <summary>
        /// The COD amount is a float. It sits on IFCod together with CODCurrency.
        /// </summary>
        public float CODValue
        {
            get => pack.IFCod.CodAmount;
            set { pack.IFCod.CodAmount = value; }
        }

        /// <summary>
        /// Reads from `response`, so it throws NullReferenceException before the first FireRequest.
        /// </summary>
        public string CODTurnInPageHtmlFile()
        {
            return response.GetCODTurnInPageHtmlFile();
        }

        /// <summary>
        /// Each read calls a method on the response for the current extracted file. The Extr…
        /// properties below follow the extracted-file cursor.
        /// </summary>
        public string ExtractedShippingLabelHtmlFile => response.CurrentExtractedShippingLabelHtmlFile();

        public string ExtrShipLblLabelImageFile => response.CurrentExtractedShippingLabelLabelImageFile();

        public string ExtrShipLblLabelPDF417File => response.CurrentExtractedShippingLabelLabelPDF417File();

        public string ExtrShipLblRctHtmlFile => response.CurrentExtractedShippingLReceiptHtmlFile();

        public string ExtrCodTurnInPageHtmlFile => response.CurrentExtractedCodTurnInPageHtmlFile();

        /// <summary>
        /// The values are pinned to 1 and 2 and passed through int casts, so the library's numbers
        /// must match. A library value of 0 reads back as an unnamed DeclaredValueTypes value.
        /// </summary>
        public enum DeclaredValueTypes
        {
            EVS_DeclaredValue = 1,
            DVS_ShippedDeclaredValue = 2
        }

        /// <summary>
        /// Applies to the package IFPackage currently points at, as do the declared value, its
        /// currency and the use flag below.
        /// </summary>
        public DeclaredValueTypes PackageCurntDeclValueType
        {
            get { return (DeclaredValueTypes)pack.IFPackage.DeclaredValueType; }
            set
            {
                var ss = (int)value;
                pack.IFPackage.DeclaredValueType =
                    (LORROLIOUpsIfShippingMain.PackageParm.DeclaredValueTypes)ss;
            }
        }

        public float PackageCurntDeclaredValue
        {
            get => pack.IFPackage.DeclaredValue;
            set { pack.IFPackage.DeclaredValue = value; }
        }

        public string PackageCurntDeclValueCurrency
        {
            get => pack.IFPackage.DeclaredValueCurrency;
            set => pack.IFPackage.DeclaredValueCurrency = value;
        }

        /// <summary>
        /// Flag for the current package, kept apart from the declared value and currency fields.
        /// </summary>
        public bool PackageCurrentUseDeclaredValue
        {
            get => pack.IFPackage.UseValueDeclaration;
            set { pack.IFPackage.UseValueDeclaration = value; }
        }

        /// <summary>
        /// First half of the extracted-file cursor pair. CurrentExtractedFile can also set the
        /// position directly.
        /// </summary>
        public bool FindFirstExtractedFile()
        {
            return response.FindFirstExtractedFile();
        }

        public bool FindNextExtractedFile()
        {
            return response.FindNextExtractedFile();
        }

        /// <summary>
        /// Index into the response's extracted files. Setting it moves the cursor that the Extr…
        /// properties read.
        /// </summary>
        public int CurrentExtractedFile
        {
            get => response.CurrentExtractedFile;
            set { response.CurrentExtractedFile = value; }
        }

        public string ExtrControlRcptDocumentFile => response.CurrentExtractedControlReceiptDocumentFile();

        /// <summary>
        /// Position of the response package cursor, independent of PackagesCurrent on the request
        /// side.
        /// </summary>
        public int RespCurrentPackage => response.CurrentPackage;

        /// <summary>
        /// Blank becomes null, but non-blank text is stored untrimmed, as with the other shipment
        /// reference fields. The package reference setters below store the trimmed text instead.
        /// </summary>
        public string PackShipRefCode
        {
            get { return pack.IFShipment.Referencecode; }
            set
            {
                if (value.Trim() == string.Empty) pack.IFShipment.Referencecode = null;
                else pack.IFShipment.Referencecode = value;
            }
        }

        public string PackShipRefNum
        {
            get { return pack.IFShipment.Referenenumber; }
            set
            {
                if (value.Trim() == string.Empty) pack.IFShipment.Referenenumber = null;
                else pack.IFShipment.Referenenumber = value;
            }
        }

        public string PackShipRefCode2
        {
            get { return pack.IFShipment.Referencecode2; }
            set
            {
                if (value.Trim() == string.Empty) pack.IFShipment.Referencecode2 = null;
                else pack.IFShipment.Referencecode2 = value;
            }
        }

        public string PackShipRefNum2
        {
            get { return pack.IFShipment.Referenenumber2; }
            set
            {
                if (value.Trim() == string.Empty) pack.IFShipment.Referenenumber2 = null;
                else pack.IFShipment.Referenenumber2 = value;
            }
        }

        /// <summary>
        /// Trimmed, and blank becomes null, for the current package. Null input throws.
        /// </summary>
        public string PackageCurrRefCode
        {
            get { return pack.IFPackage.Referencecode; }
            set
            {
                var ss = value.Trim();
                if (ss == string.Empty) pack.IFPackage.Referencecode = null;
                else pack.IFPackage.Referencecode = ss;
            }
        }

        public string PackageCurrentRefNum
        {
            get
            {
                return pack.IFPackage.Referencenumber;
            }
            set
            {
                var ss = value.Trim();
                if (ss == string.Empty) pack.IFPackage.Referencenumber = null;
                else pack.IFPackage.Referencenumber = ss;
            }
        }

        /// <summary>
        /// Boolean flags stored as given on their own sub-objects of `pack`.
        /// </summary>
        public bool DeliverToAddresseeOnlyIndicator
        {
            get { return pack.IFDeliverToAddresseeOnly.DeliverToAddresseeOnlyIndicator; }
            set { pack.IFDeliverToAddresseeOnly.DeliverToAddresseeOnlyIndicator = value; }
        }

        public bool DirectDeliveryOnlyIndicator
        {
            get { return pack.IFDirectDeliveryOnlyIndicator.DirectDeliveryOnlyIndicator; }
            set { pack.IFDirectDeliveryOnlyIndicator.DirectDeliveryOnlyIndicator = value; }
        }

        public string EPRAReleaseCode
        {
            get => pack.IFEPRAReleaseCode.EPRAReleaseCode;
            set { pack.IFEPRAReleaseCode.EPRAReleaseCode = value; }
        }

        /// <summary>
        /// The access-point COD amount is a float, separate from CODValue on IFCod.
        /// </summary>
        public float AccessPointCODMonetarivalue
        {
            get => pack.IFAccessPointCOD.MonetaryValue;
            set { pack.IFAccessPointCOD.MonetaryValue = value; }
        }

        public string AccessPointCODCurrencyCode
        {
            get => pack.IFAccessPointCOD.CodAmountCurrencyCode;
            set { pack.IFAccessPointCOD.CodAmountCurrencyCode = value; }
        }

        /// <summary>
        /// Code and description are stored as given on IFShipmentIndicationType.
        /// </summary>
        public string ShipmentIdicationTypeCode
        {
            get => pack.IFShipmentIndicationType.Code;
            set { pack.IFShipmentIndicationType.Code = value; }
        }

        public string ShipmentIndicationTypeDescription
        {
            get => pack.IFShipmentIndicationType.Description;
            set { pack.IFShipmentIndicationType.Description = value; }
        }

        /// <summary>
        /// All alternate-delivery fields are stored exactly as given, with no trimming or
        /// blank-to-null step, unlike most ship-to fields.
        /// </summary>
        public string AlternateDelivAddrName
        {
            get => pack.IFAlternateDeliveryAddress.Name;
            set { pack.IFAlternateDeliveryAddress.Name = value; }
        }

        public string AlternateDeliveryAddrAttentionName
        {
            get => pack.IFAlternateDeliveryAddress.AttentionName;
            set { pack.IFAlternateDeliveryAddress.AttentionName = value; }
        }

        public string AlternateDeliveryAddrAccessPointID
        {
            get => pack.IFAlternateDeliveryAddress.UPSAccessPointID;
            set { pack.IFAlternateDeliveryAddress.UPSAccessPointID = value; }
        }

        /// <summary>
        /// Address lines, city, state, postal and country codes are written through the nested
        /// Address object of IFAlternateDeliveryAddress.
        /// </summary>
        public string AlternateDeliveryAddrAddressLine1
        {
            get => pack.IFAlternateDeliveryAddress.Address.Addressline1;
            set { pack.IFAlternateDeliveryAddress.Address.Addressline1 = value; }
        }

        public string AlternateDeliveryAddrAddressLine2
        {
            get => pack.IFAlternateDeliveryAddress.Address.Addressline2;
            set { pack.IFAlternateDeliveryAddress.Address.Addressline2 = value; }
        }

        public string AlternateDeliveryAddrAddressLine3
        {
            get => pack.IFAlternateDeliveryAddress.Address.Addressline3;
            set { pack.IFAlternateDeliveryAddress.Address.Addressline3 = value; }
        }

        public string AlternateDeliveryAddrCity
        {
            get => pack.IFAlternateDeliveryAddress.Address.City;
            set { pack.IFAlternateDeliveryAddress.Address.City = value; }
        }

        public string AlternateDeliveryAddrStateProvCode
        {
            get => pack.IFAlternateDeliveryAddress.Address.StateProvinceCode;
            set { pack.IFAlternateDeliveryAddress.Address.StateProvinceCode = value; }
        }

        public string AlternateDeliveryAddrPostalCode
        {
            get => pack.IFAlternateDeliveryAddress.Address.PostalCode;
            set { pack.IFAlternateDeliveryAddress.Address.PostalCode = value; }
        }

        public string AlternateDeliveryAddrCountryCode
        {
            get => pack.IFAlternateDeliveryAddress.Address.CountryCode;
            set { pack.IFAlternateDeliveryAddress.Address.CountryCode = value; }
        }
    }
}
