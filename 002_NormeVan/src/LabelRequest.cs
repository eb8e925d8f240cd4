/*
 * Builds the request objects that COM callers send to ShippingClass. LabelRequest wraps one
 * CynoRio.LabelRequest, LabelRequestsEx wraps a batch of them, and ErrorResult wraps an error
 * list. Each wrapper holds an internal inner object and forwards calls to it. Methods that take
 * this library's interfaces cast back to the concrete wrapper to get the inner object, and methods
 * that return one build a fresh wrapper whose inner object is replaced by the CynoRio result.
 * ErrorResult starts with a null inner list and treats that as having no errors.
 */
using System;
using System.Runtime.InteropServices;

namespace NormeVan
{
    /// <summary>
    /// This is a dispatch-only interface, so callers reach members by DispId. The gaps in the
    /// numbering (3, 8 and 23) match no member.
    /// </summary>
    [ComVisible(true)]
    [Guid("49A4BBE0-9EC5-447D-9948-F19D020771B6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ILabelRequest
    {
        [DispId(1)]
        bool AddLabelAddress(ILabelAddress lbl);

        [DispId(2)]
        void ClearLabelAddress();

        [DispId(4)]
        int LabelAddressesCount();

        [DispId(5)]
        ILabelAddress GetLabelAddressAt(string key);

        [DispId(6)]
        bool AddLabelContact(ILabelContact c);

        [DispId(7)]
        void ClearLabelContacts();

        [DispId(9)]
        int LabelContactsCount();

        [DispId(10)]
        ILabelContact GetLabelContactAt(string key);

        /// <summary>
        /// This method takes the concrete LabelProductOption class rather than ILabelProductOption,
        /// so the implementation reads the inner object without a cast.
        /// </summary>
        [DispId(11)]
        bool AddLabelProductOption(LabelProductOption o);

        [DispId(12)]
        void ClearLabelProductOptions();

        [DispId(13)]
        IBarcodeRequest BarcodRequest { get; set; }

        [DispId(14)]
        string BoxWidth { get; set; }

        [DispId(15)]
        string BoxHeight { get; set; }

        [DispId(16)]
        string BoxLength { get; set; }

        [DispId(17)]
        string BoxWeight { get; set; }

        [DispId(18)]
        bool UseCustoms { get; set; }

        [DispId(19)]
        string PrinterType { get; set; }

        [DispId(20)]
        string ProductDeliveryCode { get; set; }

        [DispId(21)]
        string ErrorMessage { get; set; }

        [DispId(22)]
        bool Validatelabel();

        [DispId(24)]
        string LogString
        {
            get;
        }

        [DispId(25)]
        string ExternalDocumentNo { get; set; }

        [DispId(26)]
        string ShipmentNo { get; set; }

        [DispId(27)]
        string Reference { get; set; }

        [DispId(28)]
        string ReferenceCollect { get; set; }

        [DispId(29)]
        string Remark { get; set; }
    };

    /// <summary>
    /// COM callers can create an ErrorResult by its ProgId, but only LabellingResult.Errors sets
    /// the inner list. An instance created directly therefore reports zero errors.
    /// </summary>
    [Guid("BCC9BDE0-BE7A-4EC1-BF86-DDD397B9A8BE")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.ErrorResult")]
    [ComVisible(true)]
    public class ErrorResult : IErrorResult
{
        /// <summary>
        /// Stays null until LabellingResult.Errors assigns it, which is why both members check for
        /// null first.
        /// </summary>
        internal CynoRio.ErrorResult _ErrorResult;
        public ErrorResult()
        {
            _ErrorResult = null;
        }

        public int ErrorCount
        {
            get
            {
                if (_ErrorResult == null)
                    return 0;
                else
                    return _ErrorResult.Errors.Count;
            }
        }

        /// <summary>
        /// Returns the Description of entry i, or an empty string when there is no inner list or i
        /// is not below Count. For example, with two errors GetErrorAt(1) gives the second
        /// description and GetErrorAt(2) gives an empty string.
        /// </summary>
        public string GetErrorAt(int i)
        {
            if (_ErrorResult == null)
                return string.Empty;
            else if (_ErrorResult.Errors.Count > i)
                return _ErrorResult.Errors[i].Description;
            else
                return string.Empty;
        }
    }

    /// <summary>
    /// Wraps a batch of requests; ShippingClass.RequestShipmentEx unwraps this object and passes
    /// its inner batch to the CynoRio shipping call.
    /// </summary>
    [Guid("DC164894-DB9E-4D0F-AEAF-C1ED7B317B3F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.LabelRequestsEx")]
    [ComVisible(true)]
    public class LabelRequestsEx : ILabelRequestsEx
    {
        internal CynoRio.LabelRequestsEx _LabelRequestsEx;
        public LabelRequestsEx()
        {
            _LabelRequestsEx = new CynoRio.LabelRequestsEx();
        }

        public void ClearLabelRequests()
        {
            _LabelRequestsEx.ClearLabelRequests();
        }

        public int LabelRequestCount()
        {
            return _LabelRequestsEx.LabelRequestCount();
        }

        public bool AddLabelRequest(ILabelRequest rq)
        {
            // The request must be a LabelRequest from this library. Its inner object is added, and
            // the inner call's bool result is returned unchanged.
            return _LabelRequestsEx.AddLabelRequest(((LabelRequest)rq)._LabelRequest);
        }

        public string LogString
        {
            get
            {
                return _LabelRequestsEx.LogString;
            }
        }
    }

    [Guid("49A4BBE0-9EC5-447D-9948-F19D020771B6")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.LabelRequest")]
    [ComVisible(true)]
    public class LabelRequest : ILabelRequest
    {
        /// <summary>
        /// This field is internal so that LabelRequestsEx and ShippingClass can unwrap it.
        /// </summary>
        internal CynoRio.LabelRequest _LabelRequest;
        public LabelRequest()
        {
            _LabelRequest = new CynoRio.LabelRequest();
        }

        public bool AddLabelAddress(ILabelAddress lbl)
        {
            return _LabelRequest.AddLabelAddress(((LabelAddress)lbl)._LabelAddress);
        }

        public void ClearLabelAddress()
        {
            _LabelRequest.ClearLabelAddress();
        }

        public int LabelAddressesCount()
        {
            return _LabelRequest.LabelAddressesCount();
        }

        /// <summary>
        /// The new LabelAddress creates its own inner object, and that object is then replaced by
        /// what the inner request returns for the key. The caller therefore gets the request's
        /// entry rather than an empty address.
        /// </summary>
        public ILabelAddress GetLabelAddressAt(string key)
        {
            LabelAddress l = new LabelAddress();
            l._LabelAddress = _LabelRequest.GetLabelAddressAt(key);
            return l;
        }

        public bool AddLabelContact(ILabelContact c)
        {
            return _LabelRequest.AddLabelContact(((LabelContact)c)._LabelContact);
        }

        public void ClearLabelContacts()
        {
            _LabelRequest.ClearLabelContacts();
        }

        public int LabelContactsCount()
        {
            return _LabelRequest.LabelContactsCount();
        }

        /// <summary>
        /// Works the same way as GetLabelAddressAt: the new wrapper's own contact is discarded in
        /// favour of the one the inner request returns for the key.
        /// </summary>
        public ILabelContact GetLabelContactAt(string key)
        {
            LabelContact c = new LabelContact();
            c._LabelContact = _LabelRequest.GetLabelContactAt(key);
            return c;
        }

        public bool AddLabelProductOption(LabelProductOption o)
        {
            return _LabelRequest.AddLabelProductOption(o._LabelProductOption);
        }

        public void ClearLabelProductOptions()
        {
            _LabelRequest.ClearLabelProductOptions();
        }

        /// <summary>
        /// Each read builds a new BarcodeRequest wrapper around the inner request's current barcode
        /// object, so two reads return different wrapper instances. A write needs a BarcodeRequest
        /// from this library, whose inner object is stored in the request.
        /// </summary>
        public IBarcodeRequest BarcodRequest
        {
            get
            {
                BarcodeRequest q = new BarcodeRequest();
                q._BarcodeRequest = _LabelRequest.BarcodRequest;
                return (IBarcodeRequest)q;
            }

            set
            {
                _LabelRequest.BarcodRequest = ((BarcodeRequest)value)._BarcodeRequest;
            }
        }

        /// <summary>
        /// The box dimensions and weight are strings here, and this wrapper does no parsing or unit
        /// conversion on them.
        /// </summary>
        public string BoxWidth
        {
            get
            {
                return _LabelRequest.BoxWidth;
            }

            set
            {
                _LabelRequest.BoxWidth = value;
            }
        }

        public string BoxHeight
        {
            get
            {
                return _LabelRequest.BoxHeight;
            }

            set
            {
                _LabelRequest.BoxHeight = value;
            }
        }

        public string BoxLength
        {
            get
            {
                return _LabelRequest.BoxLength;
            }

            set
            {
                _LabelRequest.BoxLength = value;
            }
        }

        public string BoxWeight
        {
            get
            {
                return _LabelRequest.BoxWeight;
            }

            set
            {
                _LabelRequest.BoxWeight = value;
            }
        }

        public bool UseCustoms
        {
            get
            {
                return _LabelRequest.UseCustoms;
            }

            set
            {
                _LabelRequest.UseCustoms = value;
            }
        }

        public string PrinterType
        {
            get
            {
                return _LabelRequest.PrinterType;
            }

            set
            {
                _LabelRequest.PrinterType = value;
            }
        }

        public string ProductDeliveryCode
        {
            get
            {
                return _LabelRequest.ProductDeliveryCode;
            }

            set
            {
                _LabelRequest.ProductDeliveryCode = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return _LabelRequest.ErrorMessage;
            }

            set
            {
                _LabelRequest.ErrorMessage = value;
            }
        }

        /// <summary>
        /// Returns exactly what the inner request's Validatelabel reports; the wrapper adds no
        /// checks of its own.
        /// </summary>
        public bool Validatelabel()
        {
            return _LabelRequest.Validatelabel();
        }

        public string LogString
        {
            get
            {
                return _LabelRequest.LogString;
            }
        }

        public string ExternalDocumentNo
        {
            get
            {
                return _LabelRequest.ExternalDocumentNo;
            }

            set
            {
                _LabelRequest.ExternalDocumentNo = value;
            }
        }

        public string ShipmentNo
        {
            get
            {
                return _LabelRequest.ShipmentNo;
            }

            set
            {
                _LabelRequest.ShipmentNo = value;
            }
        }

        public string Reference
        {
            get
            {
                return _LabelRequest.Reference;
            }

            set
            {
                _LabelRequest.Reference = value;
            }
        }

        public string ReferenceCollect
        {
            get
            {
                return _LabelRequest.ReferenceCollect;
            }

            set
            {
                _LabelRequest.ReferenceCollect = value;
            }
        }

        public string Remark
        {
            get
            {
                return _LabelRequest.Remark;
            }

            set
            {
                _LabelRequest.Remark = value;
            }
        }
    }
}
