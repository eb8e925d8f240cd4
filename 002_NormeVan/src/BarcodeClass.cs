/*
 * Provides COM-visible wrappers, each holding an internal CynoRio object and passing every call
 * through to it. RequestBarcode unwraps the settings and request wrappers and calls the inner
 * class. It then places the returned CynoRio result inside a new BarcodeResult wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace NormeVan
{
    /// <summary>
    /// Requests a barcode from the barcode service; wraps CynoRio.BarcodeClass.
    /// </summary>
    [Guid("D44193AA-B1BD-474B-A825-A3338D54FF86")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.BarcodeClass")]
    [ComVisible(true)]
    public class BarcodeClass : IBarcodeClass
    {
        /// <summary>
        /// Created once per wrapper in the constructor and reused for every RequestBarcode call on
        /// this instance.
        /// </summary>
        internal CynoRio.BarcodeClass _BarcodeClass;

        public BarcodeClass()
        {
            _BarcodeClass = new CynoRio.BarcodeClass();
        }

        public IBarcodeResult RequestBarcode(CifSettings set, BarcodeRequest request)
        {
            BarcodeResult r = new BarcodeResult();
            // The default inner result built by the BarcodeResult constructor is replaced here by
            // the one the service call returned.
            r._BarcodeResult = _BarcodeClass.RequestBarcode(set._CifSettings, request._BarcodeRequest);
            return r;
        }
    }

    /// <summary>
    /// The barcode and the errors of one barcode request; wraps CynoRio.BarcodeResult.
    /// </summary>
    [Guid("8C74AC55-BB28-4969-9BF9-595E00D68E3F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.BarcodeResult")]
    [ComVisible(true)]
    public class BarcodeResult : IBarcodeResult
    {
        internal CynoRio.BarcodeResult _BarcodeResult;

        public BarcodeResult()
        {
            _BarcodeResult = new CynoRio.BarcodeResult();
        }

        public string Barcode
        {
            get
            {
                return _BarcodeResult.Barcode;
            }
            set
            {
                _BarcodeResult.Barcode = value;
            }
        }

        public IErrorResult Errors
        {
            get
            {
                // Each read builds a new ErrorResult wrapper around whatever the inner result
                // holds at that moment.
                ErrorResult e = new ErrorResult();
                e._ErrorResult = _BarcodeResult.Errors;
                return e;
            }
            set
            {
                // The cast needs an ErrorResult from this namespace; any other IErrorResult
                // implementation throws InvalidCastException, and null throws
                // NullReferenceException.
                _BarcodeResult.Errors = ((ErrorResult)value)._ErrorResult;
            }
        }
    }
}
