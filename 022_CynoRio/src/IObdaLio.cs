namespace CynoRio
{
    /// <summary>
    /// The members of ObdaLio that NAV calls.
    /// </summary>
    public interface IObdaLio
    {
        string NewPspReference { get; set; }
        string ResponseString { get; set; }
        string OriginalReference { get; set; }
        long Amountlong { get; set; }
        string CurrencyString { get; set; }
        string Reference { get; set; }
        string MerchantAccount { get; set; }
        string User { get; set; }
        string Password { get; set; }
        string BaseUrl { get; set; }
        bool TestAccount { get; set; }
        string ErrorCode { get; set; }
        string LastErrorResult { get; set; }

        bool DoRefund();
        bool DoRefundOrCancel();
        string GetXMLString();
        void Initialize();
    }
}
