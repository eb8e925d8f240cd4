/*
 * Declares the members a component must offer: settable configuration properties, the actions
 * Initialize, HandleRefund and Cleanup, read-only error and request/response text, and a cursor
 * for walking key/value pairs.
 */
namespace CynoRio.TaldeRix
{
   public interface ITaldeRixCOM
   {
        bool TestAccount
        {
            set;
            get;
        }
        string PspId
        {
            set;
            get;
        }
        string PayIdSub
        {
            set;
            get;
        }
        /// <summary>
        /// Write-only, like CurrencyString: callers can set the key, but the interface gives no way
        /// to read it back.
        /// </summary>
        string PreSharedKey
        {
            set;
        }
        int Amount
        {
            set;
            get;
        }
        /// <summary>
        /// LastErrorMessage and LastErrorCode have getters only, so callers can read them but not
        /// assign them.
        /// </summary>
        string LastErrorMessage
        {
            get;
        }
        int LastErrorCode
        {
            get;
        }
        string OrderId
        {
            set;
            get;
        }
        string PayId
        {
            set;
            get;
        }
        string UserId
        {
            set;
            get;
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
            set;
            get;
        }
        /// <summary>
        /// Returns bool and takes an int selector; with GetCurrentKey, GetCurrentValue and MoveNext
        /// it forms a cursor over key/value pairs.
        /// </summary>
        bool MoveFirstInto( int watRequestRefundinfoResponse );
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
            set;
            get;
        }
        string Password
        {
            set;
            get;
        }
        string CryptoProv
        {
            set;
            get;
        }
    }
}
