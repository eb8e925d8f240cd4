/*
 * Declares the members of a refund client: connection and signing settings, refund data, an
 * Initialize, HandleRefund and Cleanup set of calls, and members for reading key and value pairs.
 * WebsiteKey, TransactionId, PreSharedKey and CurrencyString are write-only, so callers cannot
 * read them back through this interface.
 */
using System;

namespace CynoRio.BuckarooNVP
{
    public interface IACABuckarooCOM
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

        string TransactionId
        {
            set;
        }


        string PreSharedKey
        {
            set;
        }

        double Amount
        {
            get;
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

        string OrderNumber
        {
            get;
            set;
        }

        string Description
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

        string RefundInfoString
        {
            get;
        }

        void Initialize();

        bool HandleRefund();

        string ApiErrorMessage();

        string LogFileName
        {
            get;
            set;
        }

        /// <summary>
        /// Declared as two bool-returning moves and two string getters for the current key and
        /// value. The interface does not fix what the int argument selects.
        /// </summary>
        bool MoveFirstInto(int watRequestRefundinfoResponse);

        string GetCurrentKey();

        string GetCurrentValue();

        bool MoveNext();

        void Cleanup();

        string CurrencyString
        {
            set;
        }


        string NofiticationReference
        {
            get;
            set;
        }


        int ArticleVatCategory
        {
            get;
            set;
        }

        string BaseURL
        {
            get;
            set;
        }

        /// <summary>
        /// This member and CurrencyString are plain strings here, while BuckarooNvpRefunder holds
        /// the hash choice as an enum and converts it through BuckarooHashAlgorithmString.
        /// </summary>
        string HashAlgorthm
        {
            get;
            set;
        }

        int Version
        {
            get;
            set;
        }
    }
}
