/*
 * Wraps the result side of a shipment call for COM callers. ShippingClass creates a
 * LabellingResult and sets its inner CynoRio.LabellingResult, and every member then forwards to
 * that object. Errors and GetCurrent build a new wrapper around the inner value on each call.
 * BarcodeRequest and ResultLabelInfo2 are plain property wrappers: the first is reached through
 * LabelRequest.BarcodRequest and the second through GetCurrent. Labels can be reached by shipment
 * and label number, or through FindFirstLabelResult, FindNextLabelResult and the GetCurrent
 * members.
 */
using System;
using System.Runtime.InteropServices;

namespace NormeVan
{
    [ComVisible(true)]
    [Guid("04732B35-198E-43CD-B60A-BCB6468DD36B")]
    public interface IBarcodeRequest
    {
        [DispId(1)]
        string Type { get; set; }

        [DispId(2)]
        string Range { get; set; }

        [DispId(3)]
        string Serie { get; set; }
    };

    /// <summary>
    /// Its three string properties pass straight to the inner object, and
    /// LabelRequest.BarcodRequest reads and writes that inner object directly.
    /// </summary>
    [Guid("435A3503-9712-475F-8373-880BCE0B3F40")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.BarcodeRequest")]
    [ComVisible(true)]
    public class BarcodeRequest : IBarcodeRequest
    {
        /// <summary>
        /// This field is internal and replaceable so that LabelRequest can wrap the request's
        /// current barcode object in a new wrapper, or take this one out on assignment.
        /// </summary>
        internal CynoRio.BarcodeRequest _BarcodeRequest;
        public BarcodeRequest()
        {
            _BarcodeRequest = new CynoRio.BarcodeRequest();
        }

        public string Type
        {
            get
            {
                return _BarcodeRequest.Type;
            }
            set
            {
                _BarcodeRequest.Type = value;
            }
        }

        public string Range
        {
            get
            {
                return _BarcodeRequest.Range;
            }
            set
            {
                _BarcodeRequest.Range = value;
            }
        }

        public string Serie
        {
            get
            {
                return _BarcodeRequest.Serie;
            }
            set
            {
                _BarcodeRequest.Serie = value;
            }
        }
    }

    /// <summary>
    /// This is a dispatch-only interface, and its members mirror the properties of the inner
    /// CynoRio.ResultLabelInfo2 one to one.
    /// </summary>
    [ComVisible(true)]
    [Guid("DD5585A0-9FC8-4A32-9F3D-46F76B9624E5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IResultLabelInfo2
    {
        [DispId(1)]
        string Labeltype { get; set; }

        [DispId(2)]
        string Filename { get; set; }

        [DispId(3)]
        string DownPartnerBarcode { get; set; }

        [DispId(4)]
        string DownPartnerId { get; set; }

        [DispId(5)]
        string DownPartnerLocation { get; set; }

        [DispId(6)]
        string Barcode { get; set; }
    };

    [Guid("DD5585A0-9FC8-4A32-9F3D-46F76B9624E5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.ResultLabelInfo2")]
    [ComVisible(true)]
    public class ResultLabelInfo2 : IResultLabelInfo2
    {
        /// <summary>
        /// LabellingResult.GetCurrent replaces this field with the inner result's GetCurrent value,
        /// so on that path the instance made in the constructor is discarded.
        /// </summary>
        internal CynoRio.ResultLabelInfo2 _ResultLabelInfo2;
        public ResultLabelInfo2()
        {
            _ResultLabelInfo2 = new CynoRio.ResultLabelInfo2();
        }

        public string Labeltype
        {
            get
            {
                return _ResultLabelInfo2.Labeltype;
            }
            set
            {
                _ResultLabelInfo2.Labeltype = value;
            }
        }
	    public string Filename
        {
            get
            {
                return _ResultLabelInfo2.Filename;
            }
            set
            {
                _ResultLabelInfo2.Filename = value;
            }
        }
	    public string DownPartnerBarcode
        {
            get
            {
                return _ResultLabelInfo2.DownPartnerBarcode;
            }
            set
            {
                _ResultLabelInfo2.DownPartnerBarcode = value;
            }
        }
	    public string DownPartnerId
        {
            get
            {
                return _ResultLabelInfo2.DownPartnerId;
            }
            set
            {
                _ResultLabelInfo2.DownPartnerId = value;
            }
        }
	    public string DownPartnerLocation
        {
            get
            {
                return _ResultLabelInfo2.DownPartnerLocation;
            }
            set
            {
                _ResultLabelInfo2.DownPartnerLocation = value;
            }
        }
	    public string Barcode
        {
            get
            {
                return _ResultLabelInfo2.Barcode;
            }
            set
            {
                _ResultLabelInfo2.Barcode = value;
            }
        }
    }

    /// <summary>
    /// ShippingClass returns this object from RequestShipment and RequestShipmentEx after
    /// overwriting its inner result.
    /// </summary>
    [Guid("39E169D8-8775-47F2-9305-2BE093D4B13C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.LabellingResult")]
    [ComVisible(true)]
    public class LabellingResult : ILabellingResult
    {
        /// <summary>
        /// ShippingClass sets this field to the object the CynoRio shipping call returns. The
        /// constructor's own instance is used only by a LabellingResult created directly.
        /// </summary>
        internal CynoRio.LabellingResult _LabellingResult;
        
        public LabellingResult()
        {
            _LabellingResult = new CynoRio.LabellingResult();
        }

        public string ExternalDocumentNo
        {
            get
            {
                return _LabellingResult.ExternalDocumentNo;
            }
            set
            {
                _LabellingResult.ExternalDocumentNo = value;
            }
        }

        public string ShipmentNo
        {
            get
            {
                return _LabellingResult.ShipmentNo;
            }
            set
            {
                _LabellingResult.ShipmentNo = value;
            }
        }

        public void InitLabellingResult(ICifSettings set, CynoRio.LabellingService.GenerateLabelResponse resp)
        {
        }

        public int ShipmentCount
        {
            get
            {
                return _LabellingResult.ShipmentCount;
            }
        }

        /// <summary>
        /// Shipment and label numbers pass through unchanged, so their numbering and range checks
        /// are left entirely to the inner object.
        /// </summary>
        public int LabelCount(int shipmentno)
        {
            return _LabellingResult.LabelCount(shipmentno);
        }

        public string GetLabelTypeForLabel(int whichShipment, int which)
        {
            return _LabellingResult.GetLabelTypeForLabel(whichShipment, which);
        }

        public string GetContentTypeForLabel(int whichShipment, int which)
        {
            return _LabellingResult.GetContentTypeForLabel(whichShipment, which);
        }

        public bool SaveLabelImage(int whichShipment, int which, string labelFileName)
        {
            return _LabellingResult.SaveLabelImage(whichShipment, which, labelFileName);
        }

        public bool SaveLabelByteStream(int whichShipment, int which, string labelFileName)
        {
            return _LabellingResult.SaveLabelByteStream(whichShipment, which, labelFileName);
        }

        /// <summary>
        /// The settings must be a CifSettings from this library, since the cast takes its inner
        /// object for the save call. The inner call's bool is returned as it is.
        /// </summary>
        public bool SaveAllLabels(string foldername, string basename, ICifSettings settings)
        {
            return _LabellingResult.SaveAllLabels(foldername, basename, ((CifSettings)settings)._CifSettings);
        }

        /// <summary>
        /// Builds a new ErrorResult on every read. If the inner Errors is null, the wrapper reports
        /// an ErrorCount of 0 and empty error strings.
        /// </summary>
        public IErrorResult Errors
        { 
            get
            {
                ErrorResult e = new ErrorResult();
                e._ErrorResult = _LabellingResult.Errors;
                return e;
            }
        }

        /// <summary>
        /// ErrorCount and GetError read the inner result directly, separately from the Errors
        /// wrapper.
        /// </summary>
        public int ErrorCount
        {
            get
            {
                return _LabellingResult.ErrorCount;
            }
        }

        public string GetError(int errorNo)
        {
            return _LabellingResult.GetError(errorNo);
        }

        /// <summary>
        /// This wrapper keeps no position of its own. Each Find and GetCurrent call goes straight
        /// to the inner result, so the order these calls must follow is set entirely by that
        /// object.
        /// </summary>
        public bool FindFirstLabelResult()
        {
            return _LabellingResult.FindFirstLabelResult();
        }

        public bool FindNextLabelResult()
        {
            return _LabellingResult.FindNextLabelResult();
        }

        public int GetCurrentLabelResultShipment()
        {
            return _LabellingResult.GetCurrentLabelResultShipment();
        }

        public string GetCurrentLabelResultLabelType()
        {
            return _LabellingResult.GetCurrentLabelResultLabelType();
        }

        public string GetCurrentLabelResultFilename()
        {
            return _LabellingResult.GetCurrentLabelResultFilename();
        }

        public string GetCurrentLabelBarcode()
        {
            return _LabellingResult.GetCurrentLabelBarcode();
        }

        public string GetCurrentDownstreamBarcode()
        {
            return _LabellingResult.GetCurrentDownstreamBarcode();
        }

        /// <summary>
        /// Each call makes a new ResultLabelInfo2 and replaces its inner object with the inner
        /// result's GetCurrent value. Setters on the returned wrapper therefore act on that value,
        /// not on a copy kept here.
        /// </summary>
        public IResultLabelInfo2 GetCurrent()
        {
            ResultLabelInfo2 c = new ResultLabelInfo2();
            c._ResultLabelInfo2 = _LabellingResult.GetCurrent();
            return c;
        }

        public bool HasErrors
        {
            get
            {
                return _LabellingResult.HasErrors;
            }
        }
    }
}
