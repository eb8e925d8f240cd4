namespace CynoRio
{
    /// <summary>
    /// Interface wholesale taken from the wrapper around the Afterpay supplied WSDL generated proxy.
    /// </summary>
    public interface IVelreVel
    {
        // Methods
        bool CreateInvoice(int merchantId, int portefeuilleId, string password, string ordernumber, string invoicenumber);
        bool CancelOrder(int merchantid, int portefeuilleId, string password, string ordernumber, int reason);
        bool refundInvoice(int merchantid, int portefeuilleId, string password, string ordernumber, string invoicenumber);

        // Other members
        int GetLastResult();
        string GetLastFailuresFieldName();
        string GetLastFailuresDescr();
        /// <summary>
        /// Call after SetUrl or BaseUrl and before the three calls or the GetLast methods; they
        /// throw without it, and calling again builds a new proxy.
        /// </summary>
        void Initialize();
        string BaseUrl { get; set;}
        void SetUrl(int type);
        void ResetOrderRegel();
        void SetOrderRegelDimension(int numberOfCells);
        void SetOrderRegelCell(int where, OrderRegelAfterpay r);
    }
}
