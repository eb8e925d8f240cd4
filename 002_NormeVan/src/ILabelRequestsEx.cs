/*
 * Declares the dispatch-only COM contract for a batch of label requests, which LabelRequestsEx
 * implements and ShippingClass.RequestShipmentEx consumes.
 */
using System;
using System.Runtime.InteropServices;

namespace NormeVan
{
    [ComVisible(true)]
    [Guid("CB885876-E790-42FE-8269-FEB961C09A93")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ILabelRequestsEx
    {
        [DispId(1)]
        void ClearLabelRequests();

        [DispId(2)]
        int LabelRequestCount();

        [DispId(3)]
        bool AddLabelRequest(ILabelRequest rq);

        [DispId(4)]
        string LogString
        {
            get;
        }
    }
}
