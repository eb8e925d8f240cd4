/*
 * Declares the members of an invoice-information client. It shares the settings, error, request
 * and response text, and key and value reading members of IACABuckarooCOM, but not the refund
 * data.
 */
namespace CynoRio.BuckarooNVP
{
    public interface IACABuckarooInvInfoCOM
    {
        bool TestAccount
        {
            get;
            set;
        }  

        string WebsiteKey
        {
            set;
        }

        /// <summary>
        /// Read-only here, while IACABuckarooCOM declares TransactionId write-only.
        /// </summary>
        string TransactionId
        {
            get;
        }


        string PreSharedKey
        {
            set;
        }


        string LastErrorMessage
        {
            get;
        }

        int LastErrorCode
        {
            get;
        }

        string InvoiceNumber
        {
            get;
            set;
        }

        string RequestString
        {
            get;
        }

        string ResponseString
        {
            get;
        }

        void Initialize();

        /// <summary>
        /// Returns an int, so an implementation can pass on the 0, 1 and 2 results of
        /// BuckarooNvpInvoiceInfo.RetrieveInvoiceInfo.
        /// </summary>
        int GetInvoiceInfo();


        string ApiErrorMessage();

        string LogFileName
        {
            get;
            set;
        }

        bool MoveFirstInto(int watRequestRefundinfoResponse);

        string GetCurrentKey();

        string GetCurrentValue();

        bool MoveNext();

        void Cleanup();


        string BaseURL
        {
            get;
            set;
        }

        string HashAlgorthm
        {
            get;
            set;
        }
    }
}
