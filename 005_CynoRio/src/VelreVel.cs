using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using LORROLIOUtilities;

namespace CynoRio
{
    /// <summary>
    /// The OrderRegelAfterpay object holds the summed OrderRegels.
    /// It is used by VelreVel when Refunding.
    /// </summary>
    public class OrderRegelAfterpay : IOrderRegelAfterpay
    {
        # region "Properties"
        private string artikel_id;
        private int aantal;
        private string omschrijving;
        private int stukprijs_incl_btw;

        // We must be able to distinguish between set and unset
        internal Nullable<int> stukprijs_excl_btw;

        private int bedrag_incl_btw;
        private int bedrag_excl_btw;
        private int bedrag_btw;

        // We must be able to distinguish between set and unset
        internal Nullable<int> btw_categorie;

        /// <summary>
        /// PRODUCT ID
        /// </summary>
        public string Artikel_id
        {
            get
            {
                return artikel_id;
            }
            set
            {
                artikel_id = value;
            }
        }

        /// <summary>
        /// AANTAL
        /// </summary>
        public int Aantal
        {
            get
            {
                return aantal;
            }
            set
            {
                aantal = value;
            }
        }
        /// <summary>
        /// PRODUCT_NAME
        /// </summary>
        public string Omschrijving
        {
            get
            {
                return omschrijving;
            }
            set
            {
                omschrijving = value;
            }
        }
        /// <summary>
        /// PRODUCT_UNIT_PRICE
        /// (incl. BTW)
        /// </summary>
        public int Stukprijs_incl_btw
        {
            get
            {
                return stukprijs_incl_btw;
            }
            set
            {
                stukprijs_incl_btw = value;
            }
        }
        /// <summary>
        /// PRODUCT_NET_UNIT_PRICE
        /// (EXCL. BTW)
        /// Returns 0 when unset.
        /// </summary>
        public int Stukprijs_excl_btw
        {
            get
            {
                if (stukprijs_excl_btw.HasValue)
                    return stukprijs_excl_btw.Value;
                return 0;
            }
            set
            {
                stukprijs_excl_btw = value;
            }
        }
        /// <summary>
        /// THIS IS THE ONLY WAY TO UNSET THE VALUE (THE GETTER THEN RETURNS 0)
        /// </summary>
        public void SetStukprijsExclBtwToNULL()
        {
            stukprijs_excl_btw = null;
        }
        /// <summary>
        /// TOTAL_PRODUCT_AMOUNT
        /// (incl. BTW)
        /// </summary>
        public int Bedrag_incl_btw
        {
            get
            {
                return bedrag_incl_btw;
            }
            set
            {
                bedrag_incl_btw = value;
            }
        }
        /// <summary>
        /// TOTAL_NET_AMOUNT
        /// (EXCL. BTW)
        /// The sum of Stukprijs_excl_btw
        /// </summary>
        public int Bedrag_excl_btw
        {
            get
            {
                return bedrag_excl_btw;
            }
            set
            {
                bedrag_excl_btw = value;
            }
        }
        /// <summary>
        /// TOTAL_VAT_AMOUNT
        /// This is the total amount of VAT that corresponds with the Stukprijs_excl_btw
        /// </summary>
        public int Bedrag_btw
        {
            get
            {
                return bedrag_btw;
            }
            set
            {
                bedrag_btw = value;
            }
        }
        /// <summary>
        /// PRODUCT_VAT_CODE
        /// 0 High, 1 Low, 2 Zero
        /// Returns 0 when unset.
        /// </summary>
        public int Btw_categorie
        {
            get
            {
                if (btw_categorie.HasValue)
                    return btw_categorie.Value;
                return 0;
            }
            set
            {
                btw_categorie = value;
            }
        }
        /// <summary>
        /// THIS IS THE ONLY WAY TO UNSET THE VALUE SO ACCEPTGIRODIENST WILL USE 0 (HIGH)
        /// </summary>
        public void SetBtwCategorieToNULL()
        {
            btw_categorie = null;
        }
        # endregion "Properties"

        /// <summary>
        /// All amounts start at 0, strings at null and both nullable fields unset, so an untouched
        /// line is sent with 0 in every other amount and the excl. unit price and category empty.
        /// </summary>
        public OrderRegelAfterpay()
        { }
    }

    /// <summary>
    /// This class is a wrapper around the client generated from the Afterpay WSDL. It helps to keep it
    /// clean and makes a pleasant interface.
    /// </summary>
    public class VelreVel : IVelreVel, IDisposable
    {
        /// <summary>
        /// Set only by Initialize and never cleared, not even by Dispose.
        /// </summary>
        private bool bInitialized;
        /// <summary>
        /// Empty while the last call has not thrown; holds the exception text otherwise.
        /// </summary>
        private string LorrolioErrorMessage = String.Empty;
        /// <summary>
        /// The actual client to the generated proxy class.
        /// </summary>
        CynoRio.nl.acceptgirodienst.OrderManagementService mgtService;
        /// <summary>
        /// The actual results. Use this to obtain the result code, failures etc.
        /// </summary>
        CynoRio.nl.acceptgirodienst.OrderManagementResult result;
        /// <summary>
        /// This holds the order lines specific to the orders that must be Refunded
        /// </summary>
        OrderRegelAfterpay[] regels;
        /// <summary>
        /// Set the base url to the appropriate environment via SetUrl because the compile time
        /// settings usually are not set properly.
        /// </summary>
        string baseUrl;
        /// <summary>
        /// Use this to test against the OTAP. While compile settings are generated per environment
        /// not all options or clear or working.
        /// </summary>
        /// <param name="type"> 
        /// (1) https://test.acceptgirodienst.nl/services/management/ 
        /// (2) https://acceptatie.acceptgirodienst.nl/services/management/
        /// (3) https://www.acceptgirodienst.nl/services/management/
        /// </param>
        public void SetUrl(int type)
        {
            switch(type)
            {
                case 1:
                    BaseUrl = "https://test.acceptgirodienst.nl/services/management/";
                    break;
                case 2:
                    BaseUrl = "https://acceptatie.acceptgirodienst.nl/services/management/";
                    break;
                case 3:
                    BaseUrl = "https://www.acceptgirodienst.nl/services/management/";
                    break;
                // Any other value, including 0 or a negative, selects production.
                default:
                    BaseUrl = "https://www.acceptgirodienst.nl/services/management/";
                    break;
            }
        }
        /// <summary>
        /// Holds the dimension of the order regels
        /// </summary>
        int nDim;
        /// <summary>
        /// Default: https://www.acceptgirodienst.nl/services/management/
        /// </summary>
        public string BaseUrl
        {
            get
            {
                return baseUrl;
            }
            set
            {
                baseUrl = value;
            }
        }
        /// <summary>
        /// Use this to initialize before you call CreateInvoice or RefundInvoice or CancelOrder.
        /// Note: call SetUrl before you call this.
        /// Call this anytime before use and when necessary to re-establish the connection!
        /// </summary>
        public void Initialize()
        {
            // Dimension, init etc.
            mgtService = new CynoRio.nl.acceptgirodienst.OrderManagementService();

            // The WSDL generated proxy class has a compile time setting for this
            // and this is not good enough if we want this to work on
            // our own environments, so we set our own url and then let the proxy
            // classes do their work.
            if (String.IsNullOrEmpty(BaseUrl))
            {
                // Only applied when no URL was set, so a BaseUrl or SetUrl given earlier survives
                // re-initializing.
                SetUrl(3);
            }
            // Must follow construction, since the proxy constructor sets the compile time URL from
            // the settings.
            mgtService.Url = BaseUrl;
            // Dropping the old result stops GetLastResult from reporting the previous call's code;
            // the error message is kept.
            result = null;
            bInitialized = true;
        }

        /// <summary>
        /// Registers invoicenumber and ordernumber as succesfully issued on Afterpay
        /// </summary>
        /// <param name="merchantId">The merchant</param>
        /// <returns>true on success, on failure use GetLastResult to find out why or call the individual GetLast... methods</returns>
        public bool CreateInvoice(int merchantId, int portefeuilleId, string password, string ordernumber, string invoicenumber)
        {
            bool bSuccess = true;

            // Cleared first so a failure text from an earlier call does not turn this call's
            // outcome into 131.
            LorrolioErrorMessage = String.Empty;
            // Make sure to call this sometime after SetUrl
            if (!bInitialized)
                throw new Exception("Initialize was not called!");

            try
            {
                // Always better to reset this
                result = null;
                result = mgtService.createInvoice(merchantId, portefeuilleId, password, ordernumber, invoicenumber);
            }
            catch (Exception e)
            {
                LorrolioErrorMessage = e.Message;
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Cancels an order
        /// </summary>
        /// <param name="merchantid">The merchant</param>
        /// <param name="reason">According to spec (4, Annuleren bestelling): 00 - onbeperkt (default); 01 - Annulation succeeded at LORROLIO; 02 - Annulation succeeded at LORROLIO, previous attempt failed.</param>
        /// <returns>true on success, on failure use GetLastResult to find out why or call the individual GetLast... methods</returns>
        public bool CancelOrder(int merchantid, int portefeuilleId, string password, string ordernumber, int reason)
        {
            bool bSuccess = true;

            LorrolioErrorMessage = String.Empty;
            // Make sure to call this sometime after SetUrl
            if (!bInitialized)
                throw new Exception("Initialize was not called!");

            try
            {
                // Cleared first so that if the call throws, GetLastResult reports 131 and
                // GetLastFailuresDescr the exception text, not the previous call's outcome.
                result = null;
                result = mgtService.cancelOrder(merchantid, portefeuilleId, password, ordernumber, reason);
            }
            catch (Exception e)
            {
                LorrolioErrorMessage = e.Message;
                bSuccess = false;
            }

            return bSuccess;
        }
        /// <summary>
        /// Refunding an InvoiceNumber With an array of individual OrderRegels.
        /// This class does not know which invoicenumber belongs to which Debiteurnummer
        /// </summary>
        /// <param name="merchantid">The merchant</param>
        /// <param name="invoicenumber">The invoicenumber that was earlier registered) / debiteruitvoerregel number / artikelid</param>
        /// <returns>true on success, on failure use GetLastResult to find out why or call the individual GetLast... methods</returns>
        public bool refundInvoice(int merchantid, int portefeuilleId, string password, string ordernumber, string invoicenumber)
        {
            bool bSuccess = true;

            LorrolioErrorMessage = String.Empty;
            // Lines are checked before initialization, so a missing array is reported even on an
            // uninitialized instance.
            if (regels == null)
                throw new Exception("OrderRegels must be set before this call. Use SetOrderRegelDimension and SetOrderRegelCell");
            if (regels.Length == 0)
                throw new Exception("OrderRegel array must not contain zero elements!");

            // Make sure to call this sometime after SetUrl
            if (!bInitialized)
                throw new Exception("Initialize was not called!");

            // These are the temp regels we will build from what was given in our own signature and types of regels
            CynoRio.nl.acceptgirodienst.Refund r = new CynoRio.nl.acceptgirodienst.Refund();
            CynoRio.nl.acceptgirodienst.Orderregel[] aftrRegel = new CynoRio.nl.acceptgirodienst.Orderregel[regels.Length];
            // Loop thru and fill it
            int where = 0;
            // Every cell must have been filled with SetOrderRegelCell; an unfilled cell is null
            // and throws here, outside the try, so no error message is recorded.
            foreach (OrderRegelAfterpay regel in regels)
            {
                CynoRio.nl.acceptgirodienst.Orderregel myNewRegel = new CynoRio.nl.acceptgirodienst.Orderregel();
                myNewRegel.aantal = regel.Aantal;
                myNewRegel.artikel_id = regel.Artikel_id;
                myNewRegel.bedrag_excl_btw = regel.Bedrag_excl_btw;
                myNewRegel.bedrag_incl_btw = regel.Bedrag_incl_btw;
                myNewRegel.btw_bedrag = regel.Bedrag_btw;
                // An unset category is sent empty, so the service uses 0 (High).
                myNewRegel.btw_categorie = regel.btw_categorie;
                myNewRegel.omschrijving = regel.Omschrijving;
                // The nullable field is passed on, so an unset excl. price is sent empty and
                // an explicit 0 as 0.
                myNewRegel.stukprijs_excl_btw = regel.stukprijs_excl_btw;
                myNewRegel.stukprijs_incl_btw = regel.Stukprijs_incl_btw;
                aftrRegel[where] = myNewRegel;
                where++;
            }
            // Loading the interface expects
            r.orderlines = aftrRegel;

            // And off we go.
            try
            {
                // The cells stay set after this call, so a later refund sends the same lines again
                // unless ResetOrderRegel or SetOrderRegelDimension is called first.
                result = null;
                result = mgtService.refundInvoice(merchantid, portefeuilleId, password, ordernumber, invoicenumber, r);
            }
            catch (Exception e)
            {
                LorrolioErrorMessage = e.Message;
                // The inner message is appended, giving "outer Inner: inner" or "outer No Inner";
                // GetLastFailuresDescr returns this text only while result is null.
                if (e.InnerException != null)
                    LorrolioErrorMessage = LorrolioErrorMessage + " Inner: " + e.InnerException.Message;
                else
                    LorrolioErrorMessage += " No Inner";
                bSuccess = false;
            }

            return bSuccess;
        }
        /// <summary>
        /// After invoking any of the others methods use this to find out if the result was succesful
        /// (0) Success else some failure code
        /// </summary>
        /// <returns>See specifications</returns>
        public int GetLastResult()
        {
            // Make sure to call this sometime after SetUrl
            if (!bInitialized)
                throw new Exception("Initialize was not called!");

            if (result == null)
            {
                // No result and no error message means no call has thrown since the message was
                // last cleared, or the service returned nothing; both report 0, the success code.
                if (LorrolioErrorMessage == String.Empty)
                    return 0;
                else
                    return 131; // arbitrary clear choice
            }
            return result.result;
        }
        /// <summary>
        /// Detailed information in a field name is returned for debugging in case of failures
        /// </summary>
        public string GetLastFailuresFieldName()
        {
            // Make sure to call this sometime after SetUrl
            if (!bInitialized)
                throw new Exception("Initialize was not called!");

            if (result == null)
            {
                // No result yields an empty name even when the last call threw;
                // GetLastFailuresDescr carries that text.
                return String.Empty;
            }
            // This is usually empty
            return result.failures.fieldname;
        }
        /// <summary>
        /// Detailed information on in a fielddescription is returned for debugging in case of failures
        /// </summary>
        public string GetLastFailuresDescr()
        {
            // Make sure to call this sometime after SetUrl
            if (!bInitialized)
                throw new Exception("Initialize was not called!");

            if (result == null)
            {
                if (LorrolioErrorMessage != null && LorrolioErrorMessage != String.Empty)
                    return LorrolioErrorMessage;
                else
                    return String.Empty;
            }
            return result.failures.failure;
        }
        /// <summary>
        /// Use this to reset the array of OrderRegels maintained by this class
        /// </summary>
        public void ResetOrderRegel()
        {
            // nDim keeps its old value; refundInvoice throws until SetOrderRegelDimension is
            // called again.
            regels = null;
        }
        /// <summary>
        /// Use this to set the size of the Array of OrderRegels maintained by this class
        /// </summary>
        public void SetOrderRegelDimension(int numberOfCells)
        {
            nDim = numberOfCells;
            // Allocates empty cells and drops any earlier lines. Zero is accepted here but
            // refundInvoice rejects it; a negative size throws OverflowException.
            regels = new OrderRegelAfterpay[numberOfCells];
        }
        /// <summary>
        /// Use this to fill a cell of the array maintained by this class
        /// </summary>
        /// <param name="where">Zero based</param>
        /// <param name="r">The OrderRegelAfterpay to assign at the cell array</param>
        public void SetOrderRegelCell(int where, OrderRegelAfterpay r)
        {
            // Only the upper bound is checked; a negative index makes the array access throw
            // instead. Before SetOrderRegelDimension nDim is 0, so every index from 0 up fails
            // this check.
            if (where > nDim - 1)
                throw new Exception("Array index out off bounds. Remember .NET uses zero based indexes!");

            regels[where] = r;
        }
        /// <summary>
        /// Free up any objects
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The class has no finalizer; this keeps the usual dispose pattern for subclasses.
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mgtService != null)
                {
                    // Set to null so a second Dispose is harmless; call Initialize again to get a
                    // new proxy.
                    mgtService.Dispose();
                    mgtService = null;
                }
            }
        }
    }
}
