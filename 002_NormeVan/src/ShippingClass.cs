/*
 * Serves as the entry point for COM callers: ShippingClass unwraps the settings and request
 * objects, calls the CynoRio shipping class and wraps what comes back in a LabellingResult.
 * RequestShipment takes a single LabelRequest and RequestShipmentEx takes a LabelRequestsEx batch;
 * both go through the inner RequestShipment.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;

namespace NormeVan
{
    [ComVisible(true)]
    [Guid("0DF3AF55-9133-47A2-8068-EA8FAE6EBBC5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IShippingClass
    {
        [DispId(1)]
        ILabellingResult RequestShipment(ICifSettings settings, ILabelRequest request);

        [DispId(2)]
        ILabellingResult RequestShipmentEx(ICifSettings settings, ILabelRequestsEx requests);
    }

    [Guid("0DF3AF55-9133-47A2-8068-EA8FAE6EBBC5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.ShippingClass")]
    [ComVisible(true)]
    public class ShippingClass : IShippingClass
    {
        /// <summary>
        /// One inner shipping object is created for each ShippingClass and reused for every call on
        /// it.
        /// </summary>
        protected CynoRio.ShippingClass _ShippingClass;
        public ShippingClass()
        {
            _ShippingClass = new CynoRio.ShippingClass();
        }

        public ILabellingResult RequestShipment(ICifSettings settings, ILabelRequest request)
        {
            LabellingResult lr = new LabellingResult();
            // The casts require settings and request objects from this library. A null argument
            // casts to null, and reading its inner field then throws NullReferenceException.
            lr._LabellingResult = _ShippingClass.RequestShipment(((CifSettings)settings)._CifSettings, ((LabelRequest)request)._LabelRequest);
            return lr;
        }

        public ILabellingResult RequestShipmentEx(ICifSettings settings, ILabelRequestsEx requests)
        {
            LabellingResult lr = new LabellingResult();
            lr._LabellingResult = _ShippingClass.RequestShipment(((CifSettings)settings)._CifSettings, ((LabelRequestsEx)requests)._LabelRequestsEx);
            return lr;

        }
    }
}
