/*
 * Declares the contract for a refund client, covering account and site settings, callback URLs,
 * transaction data, read-only signature and error results, refund and status calls, XML output,
 * and logging options.
 */
using System.Xml.Serialization;

namespace CynoRio
{
    /// <summary>
    /// Interface para MultiIf
    /// </summary>
    public interface IAlleRia
    {
        #region Properties

        bool TestAccount { get; set; }
        string AccountId { get; set; }
        string SiteId { get; set; }
        string SiteCode { get; set; }
        string NotificationUrl { get; set; }
        string RedirectUrl { get; set; }
        string CancelUrl { get; set; }
        string ApiKey { get; set; }
        /// <summary>
        /// Signature has only a getter, so callers can read it but never assign it through this
        /// interface.
        /// </summary>
        string Signature { get; }
        string TransactionId { get; set; }
        /// <summary>
        /// Amount is a string rather than a number, so any number formatting is left to callers and
        /// implementations.
        /// </summary>
        string Amount { get; set; }
        string Currency { get; set; }
        string ErrorCode { get; }
        string ErrorDescription { get; }

        #endregion

        #region Methods

        /// <summary>
        /// The refund call reports only a bool; ErrorCode and ErrorDescription are the read-only
        /// members offered for detail.
        /// </summary>
        bool SendRefundRequest();
        string GetStatus();
        string GetXMLString();
        void Initialize();

        #endregion

        #region "Logeo"

        bool LogOnError { get; set; }
        string LogFileName { get; set; }

        #endregion
    }

}
