/*
 * Exposes a settings object to COM callers by wrapping a CynoRio.CifSettings instance and passing
 * every property read and write straight to it, so the wrapper keeps no copy of any value. A
 * caller creates it by its ProgId and fills in the properties. It then hands the object to
 * ShippingClass.RequestShipment, ShippingClass.RequestShipmentEx or LabellingResult.SaveAllLabels,
 * each of which casts it back to CifSettings to reach the inner object. LogString can only be
 * read.
 */
using System;
using System.Runtime.InteropServices;

namespace NormeVan
{
    /// <summary>
    /// The DispId values are the dispatch ids that late-bound COM callers use to reach each member,
    /// so existing numbers need to stay as they are when members are added.
    /// </summary>
    [ComVisible(true)]
    [Guid("369BDFA4-2DB6-4636-A80F-5542A31BC267")]
    public interface ICifSettings
    {
        [DispId(1)]
        string LogFileName { get; set; }

        [DispId(2)]
        bool LoggingStatus { get; set; }

        [DispId(3)]
        int LogLevel { get; set; }

        [DispId(4)]
        string ApiKey { get; set; }

        [DispId(5)]
        string CifCustomerNumber { get; set; }

        [DispId(6)]
        string CifCustomerCode { get; set; }

        [DispId(7)]
        string CifCollectionLocation { get; set; }

        [DispId(8)]
        string CifPrinterType { get; set; }

        [DispId(9)]
        string CifEndPointAddressLabel { get; set; }

        [DispId(10)]
        string CifEndPointAddressBarcode { get; set; }

        /// <summary>
        /// Only a getter is declared, so COM callers can read the text the inner object reports but
        /// cannot assign it.
        /// </summary>
        [DispId(11)]
        string LogString
        {
            get;
        }
    }

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM callers see these
    /// members only through ICifSettings.
    /// </summary>
    [Guid("78191894-7829-496A-9500-B6EF69D13A2A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.CifSettings")]
    [ComVisible(true)]
    public class CifSettings : ICifSettings
    {
        /// <summary>
        /// Holds the actual values. It is internal so that ShippingClass and LabellingResult can
        /// pass it to the CynoRio calls after casting an ICifSettings back to CifSettings.
        /// </summary>
        internal CynoRio.CifSettings _CifSettings;

        /// <summary>
        /// Each wrapper creates its own inner object, so two settings instances made by COM callers
        /// never share values.
        /// </summary>
        public CifSettings()
        {
            _CifSettings = new CynoRio.CifSettings();
        }

        public string LogFileName
        {
            get
            {
                return _CifSettings.LogFileName;
            }

            set
            {
                _CifSettings.LogFileName = value;
            }
        }

        public bool LoggingStatus
        {
            get
            {
                return _CifSettings.LoggingStatus;
            }

            set
            {
                _CifSettings.LoggingStatus = value;
            }
        }

        public int LogLevel
        {
            get
            {
                return _CifSettings.LogLevel;
            }

            set
            {
                _CifSettings.LogLevel = value;
            }
        }

        /// <summary>
        /// The key goes into the inner object as given; the wrapper adds no check or conversion.
        /// </summary>
        public string ApiKey
        {
            get
            {
                return _CifSettings.ApiKey;
            }

            set
            {
                _CifSettings.ApiKey = value;
            }
        }

        public string CifCustomerNumber
        {
            get
            {
                return _CifSettings.CifCustomerNumber;
            }

            set
            {
                _CifSettings.CifCustomerNumber = value;
            }
        }

        public string CifCustomerCode
        {
            get
            {
                return _CifSettings.CifCustomerCode;
            }

            set
            {
                _CifSettings.CifCustomerCode = value;
            }
        }

        public string CifCollectionLocation
        {
            get
            {
                return _CifSettings.CifCollectionLocation;
            }

            set
            {
                _CifSettings.CifCollectionLocation = value;
            }
        }

        public string CifPrinterType
        {
            get
            {
                return _CifSettings.CifPrinterType;
            }

            set
            {
                _CifSettings.CifPrinterType = value;
            }
        }

        public string CifEndPointAddressLabel
        {
            get
            {
                return _CifSettings.CifEndPointAddressLabel;
            }

            set
            {
                _CifSettings.CifEndPointAddressLabel = value;
            }
        }

        public string CifEndPointAddressBarcode
        {
            get
            {
                return _CifSettings.CifEndPointAddressBarcode;
            }

            set
            {
                _CifSettings.CifEndPointAddressBarcode = value;
            }
        }

        public string LogString
        {
            get
            {
                return _CifSettings.LogString;
            }
        }
    }
}
