namespace CynoRio
{
    /// <summary>
    /// One order line of the v2 order-management service, as NAV fills it.
    /// </summary>
    public interface IOrderRegelAfterpayV2
    {
        string ArticleID { get; set; }
        int Quantity { get; set; }
        string ArticleDescription { get; set; }
        int UnitPrice { get; set; }
        int VatCategory { get; set; }
        void SetVatCategoryToNULL();
    }
}
