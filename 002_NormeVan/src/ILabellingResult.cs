/*
 * Declares the late-bound (IDispatch) interface that COM clients use to read a labelling result.
 * Its members cover the document and shipment numbers, label counts and types per shipment, saving
 * label files, and errors. It also has members that step through label results and read the
 * current one.
 */
using System;
using System.Runtime.InteropServices;

namespace NormeVan
{
    /// <summary>
    /// Dispatch interface of LabellingResult: the members that take COM types.
    /// </summary>
    [ComVisible(true)]
    [Guid("09A02C4B-EC76-4830-AA56-CA8485A5FC55")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ILabellingResult
    {
        /// <summary>
        /// Late-bound callers can bind to these DispId numbers, so renumbering or reusing one can
        /// break existing clients.
        /// </summary>
        [DispId(1)]
        string ExternalDocumentNo { get; set; }

        [DispId(2)]
        string ShipmentNo { get; set; }

        [DispId(3)]
        int ShipmentCount { get; }

        /// <summary>
        /// Takes a shipment index; the label members below take a shipment index first and a label
        /// index second.
        /// </summary>
        [DispId(4)]
        int LabelCount(int shipmentno);

        [DispId(5)]
        string GetLabelTypeForLabel(int whichShipment, int which);

        [DispId(6)]
        string GetContentTypeForLabel(int whichShipment, int which);

        [DispId(7)]
        bool SaveLabelImage(int whichShipment, int which, string labelFileName);

        [DispId(8)]
        bool SaveLabelByteStream(int whichShipment, int which, string labelFileName);

        /// <summary>
        /// Takes the settings through their COM interface, so a COM caller can pass its own
        /// settings object.
        /// </summary>
        [DispId(9)]
        bool SaveAllLabels(string foldername, string basename, ICifSettings settings);

        /// <summary>
        /// Returns the errors as an interface, next to the plain count and indexed text from
        /// ErrorCount and GetError.
        /// </summary>
        [DispId(10)]
        IErrorResult Errors { get; }

        [DispId(11)]
        int ErrorCount { get; }

        [DispId(12)]
        string GetError(int errorNo);

        [DispId(13)]
        bool FindFirstLabelResult();

        [DispId(14)]
        bool FindNextLabelResult();

        [DispId(15)]
        int GetCurrentLabelResultShipment();

        [DispId(16)]
        string GetCurrentLabelResultLabelType();

        [DispId(17)]
        string GetCurrentLabelResultFilename();

        [DispId(18)]
        string GetCurrentLabelBarcode();

        [DispId(19)]
        string GetCurrentDownstreamBarcode();

        /// <summary>
        /// Returns the current label result as one object instead of the separate GetCurrent string
        /// members.
        /// </summary>
        [DispId(20)]
        IResultLabelInfo2 GetCurrent();

        [DispId(21)]
        bool HasErrors { get; }
    }
}
