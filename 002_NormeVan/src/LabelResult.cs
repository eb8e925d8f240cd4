/*
 * Declares COM interfaces for barcode requests and their results. IBarcodeClass takes settings and
 * a BarcodeRequest, and IBarcodeResult carries a barcode string and an IErrorResult, which
 * ErrorResult implements as a count plus indexed error text.
 */
using System;
using System.Runtime.InteropServices;

namespace NormeVan
{
    [ComVisible(true)]
    [Guid("828E6486-40C9-4B71-82E3-205AD64B9020")]
    public interface IBarcodeClass
    {
        [DispId(1)]
        IBarcodeResult RequestBarcode(CifSettings set, BarcodeRequest request);
    }

        [ComVisible(true)]
    [Guid("9AC9AFFB-5324-42C9-9C5A-743603B8DE93")]
    public interface IErrorResult
    {
        [DispId(1)]
        int ErrorCount
        {
            get;
        }

        [DispId(2)]
        string GetErrorAt(int i);
    };

    [ComVisible(true)]
    [Guid("A35A0943-1E4A-4BB0-B187-37FB8D373705")]
    public interface IBarcodeResult
    {
        [DispId(1)]
        string Barcode
        {
            set;
            get;
        }

        [DispId(2)]
        IErrorResult Errors
        {
            set;
            get;
        }
   };
}
