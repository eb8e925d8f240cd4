/*
 * Wraps a web-service proxy for an order-management payment service and turns each operation into
 * a bool result plus stored state. A caller first sets BaseUrl or calls SetUrl, then Initialize to
 * build the proxy, then CreateAuthorizationObject. The partial capture and the invoice refund also
 * need the line array filled through SetOrderRegelDimension and SetOrderRegelCell. Each operation
 * clears the stored response and error text, throws on a missing precondition, sends the request
 * and catches any exception from the call into the error text. GetLastResult and the two failure
 * getters read that stored response or text, so they describe only the most recent operation.
 */
using System;

namespace CynoRio
{
    /// <summary>
    /// Shared by this client and QuariNexBE. It holds line setup, result reading and the address,
    /// while Initialize, authorization and the operations are called on the concrete class.
    /// </summary>
    public interface IQuariNex
    {
        int GetLastResult();
        string GetLastFailuresFieldName();
        string GetLastFailuresDescr();
        void ResetOrderRegel();
        void SetOrderRegelDimension(int numberOfCells);
        void SetOrderRegelCell(int where, OrderRegelAfterpayV2 r);
        string BaseUrl { get; set; }
    }
    public class QuariNex : IQuariNex, IDisposable
    {
        /// <summary>
        /// Set only by Initialize. Every operation and getter throws while it is false.
        /// </summary>
        private bool bInitialized = false;
        /// <summary>
        /// Built by CreateAuthorizationObject and sent unchanged with every request. Operations
        /// throw while it is null.
        /// </summary>
        private nl.acceptgirodienst.authorization authorizationObject;
        private nl.acceptgirodienst.OrderManagementServicesImplService mgtService;
        /// <summary>
        /// Last full response, which the getters read. It is cleared at the start of each
        /// operation, and RequestNewInvoiceNumber never stores into it.
        /// </summary>
        private nl.acceptgirodienst.orderManagementResponse result;
        /// <summary>
        /// Null means no lines are set. ResetOrderRegel returns it to null, and
        /// SetOrderRegelDimension replaces it with an array of empty cells.
        /// </summary>
        private OrderRegelAfterpayV2[] regels;
        /// <summary>
        /// Initialize reads this once, so a later change only reaches the proxy after another
        /// Initialize.
        /// </summary>
        private string baseUrl = "";
        /// <summary>
        /// Size given to SetOrderRegelDimension, used as the upper bound in SetOrderRegelCell.
        /// </summary>
        private int nDim;
        public string BaseUrl
        {
            get { return baseUrl; }
            set { baseUrl = value; }
        }
        /// <summary>
        /// Types 1 and 2 store the same address, and 3 and every other value store a second one.
        /// The address takes effect only at the next Initialize.
        /// </summary>
        public void SetUrl(int type)
        {
            switch (type)
            {
                case 1:
                    baseUrl = "https://test.acceptgirodienst.nl/soapservices/om/OrderManagement";
                    break;
                case 2:
                    baseUrl = "https://test.acceptgirodienst.nl/soapservices/om/OrderManagement";
                    break;
                case 3:
                    baseUrl = "https://www.acceptgirodienst.nl/soapservices/om/OrderManagement";
                    break;
                default:
                    baseUrl = "https://www.acceptgirodienst.nl/soapservices/om/OrderManagement";
                    break;
            }

        }
        /// <summary>
        /// Builds a new proxy on each call and clears the stored response. Call it after choosing
        /// the address and before any operation.
        /// </summary>
        public void Initialize()
        {

            mgtService = new nl.acceptgirodienst.OrderManagementServicesImplService();
            
            // als BaseUrl niet gezet is kijk naar alt. lokatie (kan ook wijst op OO fout)
            if (BaseUrl.Length==0)
            {
              // With no address set, this falls back to the same address as SetUrl(3), so the
              // proxy's built-in default is never kept here.
              SetUrl(3);
            }
            //Nu altijd een value want SetUrl is gedefinieerd
            mgtService.Url = BaseUrl;

            result = null;
            bInitialized = true;
        }
        /// <summary>
        /// Only stores the credentials for later requests and clears the error text. It contacts
        /// nothing and always returns true. The stored response is left as is, so the getters can
        /// still report the previous operation.
        /// </summary>
        public bool CreateAuthorizationObject(string authorizationtoken, int merchantid, string password, int portefeuilleId, string securityhash)
        {
            LorrolioErrorMessage = string.Empty;

            nl.acceptgirodienst.authorization o = new nl.acceptgirodienst.authorization();
            o.authorizationtoken = authorizationtoken;
            o.merchantId = merchantid;
            o.password = password;
            o.portfolioId = portefeuilleId;
            o.securityhash = securityhash;
            authorizationObject=o;
            return true;
        }
        /// <summary>
        /// Returns true only when the call completes with resultId 0. A nonzero resultId or any
        /// exception from the call returns false with the error text set. A missing Initialize or
        /// authorization throws instead.
        /// </summary>
        public bool CaptureFull(string ordernumber, string invoicenumber)
        {
            bool bResult = true;
            // Clearing before the checks means a thrown precondition leaves no earlier response or
            // text behind for the getters.
            result = null;
            LorrolioErrorMessage = string.Empty;

            if (!bInitialized)
                throw new Exception("Initialize was not called!");
            if (authorizationObject == null)
                throw new Exception("Authorization was not done!");

            nl.acceptgirodienst.captureObject co = new nl.acceptgirodienst.captureObject();
            co.invoicenumber = invoicenumber;
            nl.acceptgirodienst.transactionKey tk = new nl.acceptgirodienst.transactionKey();
            tk.ordernumber = ordernumber;
            co.transactionkey = tk;


           
            try
            {
                // The read of resultId sits in the same try as the call, so any exception from
                // either one ends in the catch.
                result = mgtService.captureFull(this.authorizationObject, co);

                if (result.resultId != 0)
                {
                    // Example: a response with resultId 2 gives error text starting "ID: 2", while
                    // result keeps the whole response for the failure getters.
                    LorrolioErrorMessage = this.FormattedResult(result);
                    bResult = false;
                }

            }
            catch (Exception ex)
            {
                LorrolioErrorMessage = ex.Message;
                bResult = false;
            }
            return bResult;
        }
        /// <summary>
        /// Captures only the lines set through SetOrderRegelCell. The line checks come before the
        /// Initialize check, so a call with neither done reports the missing lines first.
        /// </summary>
        public bool CapturePartial(string ordernumber, string invoicenumber)
        {
            bool bResult = true;
            nl.acceptgirodienst.orderManagementResponse thisresult = null;
            result = null;
            LorrolioErrorMessage = string.Empty;
            
            // regels is null until SetOrderRegelDimension is called, and again after
            // ResetOrderRegel.
            if (regels == null)
                throw new Exception("OrderRegels must be set before this call. Use SetOrderRegelDimension and SetOrderRegelCell");
            // An array made by SetOrderRegelDimension(0) is rejected here.
            if (regels.Length == 0)
                throw new Exception("OrderRegel array must not contain zero elements!");//i use regels!=null as a way to detect if ordr regel was set, so this does never happen
            if (!bInitialized)
                throw new Exception("Initialize was not called!");
            if (authorizationObject == null)
                throw new Exception("Authorization was not done!");

            nl.acceptgirodienst.captureObject co = new nl.acceptgirodienst.captureObject();

            nl.acceptgirodienst.transactionKey transaction = new nl.acceptgirodienst.transactionKey();
            transaction.ordernumber = ordernumber;
            co.transactionkey = transaction;
            co.invoicenumber = invoicenumber;
            //co.must_be_paid_before geen ingave; is alleen input voor betalingsbewaking; 

            nl.acceptgirodienst.orderLine[] lines = new nl.acceptgirodienst.orderLine[regels.Length];

            // One service line is built per cell, in array order. Every cell must hold a line,
            // because the loop reads its properties outside the try, so an exception there reaches
            // the caller.
            int cnt = 0;
            foreach (OrderRegelAfterpayV2 r in regels)
            {
                nl.acceptgirodienst.orderLine lijn = new nl.acceptgirodienst.orderLine();
                lijn.articleDescription = r.ArticleDescription ;
                lijn.quantity = r.Quantity ;
                lijn.articleId = r.ArticleID ;
                lijn.unitprice = r.UnitPrice ;
                // A line whose category was never set is sent with 4.
                lijn.vatcategory = r.VatCategory;
                lines[cnt] = lijn;
                cnt++;
            }
            co.invoicelines = lines;
            try
            {
                // Assigns both the local, used for the check, and the field the getters read. A
                // null response leaves bResult true.
                thisresult = result = mgtService.capturePartial(this.authorizationObject, co); //result field is used for Get methods
                if (thisresult != null && thisresult.resultId != 0)
                {
                    LorrolioErrorMessage = this.FormattedResult(thisresult);
                    bResult = false;
                }
            }
            catch (Exception ex)
            {
                LorrolioErrorMessage = ex.Message;
                bResult = false;
            }
            return bResult;
        }
        /// <summary>
        /// Refunds the listed lines of one invoice. It uses the same precondition order, line
        /// copying and result handling as CapturePartial, but builds a refund object and calls
        /// refundInvoice.
        /// </summary>
        public bool RefundInvoice(string ordernumber, string invoicenumber)
        {
            bool bResult = true;
            nl.acceptgirodienst.orderManagementResponse thisresult = null;
            result = null;
            LorrolioErrorMessage = string.Empty;

            if (regels == null)
                throw new Exception("OrderRegels must be set before this call. Use SetOrderRegelDimension and SetOrderRegelCell");
            if (regels.Length == 0)
                throw new Exception("OrderRegel array must not contain zero elements!");//i use regels!=null as a way to detect if ordr regel was set, so this does never happen
            if (!bInitialized)
                throw new Exception("Initialize was not called!");
            if (authorizationObject == null)
                throw new Exception("Authorization was not done!");

            nl.acceptgirodienst.refundObject co = new nl.acceptgirodienst.refundObject();

            nl.acceptgirodienst.transactionKey transaction = new nl.acceptgirodienst.transactionKey();
            transaction.ordernumber = ordernumber;
            co.transactionkey = transaction;
            co.invoicenumber = invoicenumber;
            //co.must_be_paid_before geen ingave; is alleen input voor betalingsbewaking; 

            nl.acceptgirodienst.orderLine[] lines = new nl.acceptgirodienst.orderLine[regels.Length];

            int cnt = 0;
            // Lines are sent as given: quantities and prices are not negated or checked here.
            foreach (OrderRegelAfterpayV2 r in regels)
            {
                nl.acceptgirodienst.orderLine lijn = new nl.acceptgirodienst.orderLine();
                lijn.articleDescription = r.ArticleDescription;
                lijn.quantity = r.Quantity;
                lijn.articleId = r.ArticleID;
                lijn.unitprice = r.UnitPrice;
                lijn.vatcategory = r.VatCategory;
                lines[cnt] = lijn;
                cnt++;
            }
            co.invoicelines = lines;
            try
            {
                thisresult = result = mgtService.refundInvoice(this.authorizationObject, co);
                if (thisresult != null && thisresult.resultId != 0)
                {
                    LorrolioErrorMessage = this.FormattedResult(thisresult);
                    bResult = false;
                }
            }
            catch (Exception ex)
            {
                LorrolioErrorMessage = ex.Message;
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Refunds a whole invoice by order and invoice number without any lines, so the line array
        /// is neither needed nor read.
        /// </summary>
        public bool RefundFullInvoice(string ordernumber, string invoicenumber)
        {
            bool bResult = true;
            result = null;
            LorrolioErrorMessage = string.Empty;

            if (!bInitialized)
                throw new Exception("Initialize was not called!");
            if (authorizationObject == null)
                throw new Exception("Authorization was not done!");

            nl.acceptgirodienst.refundObject co = new nl.acceptgirodienst.refundObject();
            co.invoicenumber = invoicenumber;
            nl.acceptgirodienst.transactionKey tk = new nl.acceptgirodienst.transactionKey();
            tk.ordernumber = ordernumber;
            co.transactionkey = tk;
            try
            {

                result = null;
                result = mgtService.refundFullInvoice(this.authorizationObject, co);
                // Unlike CaptureFull, a null response is tested before resultId is read, and it
                // counts as success.
                if (result != null && result.resultId != 0)
                {
                    LorrolioErrorMessage = this.FormattedResult(result);
                    bResult = false;
                }

            }
            catch (Exception ex)
            {
                LorrolioErrorMessage = ex.Message;
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Cancels by order number alone, with the same checks and result handling as
        /// RefundFullInvoice.
        /// </summary>
        public bool CancelOrder(string ordernumber, int reason)
        {
            bool bResult = true;
            result = null;
            LorrolioErrorMessage = string.Empty;

            if (!bInitialized)
                throw new Exception("Initialize was not called!");
            if (authorizationObject == null)
                throw new Exception("Authorization was not done!");

            nl.acceptgirodienst.orderManagementObject co = new nl.acceptgirodienst.orderManagementObject();

            nl.acceptgirodienst.transactionKey td = new nl.acceptgirodienst.transactionKey();
            td.ordernumber = ordernumber;
            co.transactionkey = td;

            try
            {
                result = mgtService.cancelOrder(this.authorizationObject, co); //de  Failures structuur is te vinden bij result.failures een array van Failure objecten ; Het aantal failures kan je vinden in result.failures.Length

                // On a nonzero resultId the error text holds only the summary. The failure details
                // stay in result, where the getters read them.
                if (result != null && result.resultId != 0)
                {
                    LorrolioErrorMessage = this.FormattedResult(result);
                    bResult = false;
                }

            }
            catch (Exception ex)
            {
                LorrolioErrorMessage = ex.Message;
                bResult = false;
            }

            return bResult;
            
        }

        /// <summary>
        /// Voids by order number, built and checked the same way as CancelOrder but calling doVoid.
        /// </summary>
        public bool DoVoid(string ordernumber)//don't name this method Void, reserved word !!
        {
            bool bResult = true;
            result = null;
            LorrolioErrorMessage = string.Empty;

            if (!bInitialized)
                throw new Exception("Initialize was not called!");
            if (authorizationObject == null)
                throw new Exception("Authorization was not done!");

            nl.acceptgirodienst.orderManagementObject co = new nl.acceptgirodienst.orderManagementObject();

            nl.acceptgirodienst.transactionKey td = new nl.acceptgirodienst.transactionKey();
            td.ordernumber = ordernumber;
            co.transactionkey = td;

            try
            {
                result = mgtService.doVoid(this.authorizationObject, co); 

                if (result != null && result.resultId != 0)
                {
                    LorrolioErrorMessage = this.FormattedResult(result);
                    bResult = false;
                }

            }
            catch (Exception ex)
            {
                LorrolioErrorMessage = ex.Message;
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Gets a simpler response type that is kept only in a local, so result stays null
        /// afterwards. GetLastResult then returns 0 on success and 131 after a nonzero resultId or
        /// an exception, and GetLastFailuresDescr returns the error text.
        /// </summary>
        public bool RequestNewInvoiceNumber(string ordernumber)
        {
            bool bResult = true;
            result = null;
            nl.acceptgirodienst.simpleOrderManagementResponse thisresult = null;  
            LorrolioErrorMessage = string.Empty;

            if (!bInitialized)
                throw new Exception("Initialize was not called!");
            if (authorizationObject == null)
                throw new Exception("Authorization was not done!");

            nl.acceptgirodienst.orderManagementObject co = new nl.acceptgirodienst.orderManagementObject();

            nl.acceptgirodienst.transactionKey td = new nl.acceptgirodienst.transactionKey();
            td.ordernumber = ordernumber;
            co.transactionkey = td;

            try
            {
                thisresult = mgtService.requestNewInvoiceNumber(this.authorizationObject, co);

                if (thisresult != null && thisresult.resultId != 0)
                {
                    // Only the response timestamp varies in this text.
                    LorrolioErrorMessage = string.Format("requestNewInvoiceNumber returned errorcode 1. Timestamp: {0}", thisresult.timestampIn);
                    bResult = false;
                }

            }
            catch (Exception ex)
            {
                LorrolioErrorMessage = ex.Message;
                bResult = false;
            }

            return bResult;
        }
        /// <summary>
        /// Builds the one-line summary of a response; for example, resultId 1 gives text starting
        /// "ID: 1". It reads the response without null checks, and callers reach it only after
        /// testing resultId on a non-null response.
        /// </summary>
        private string FormattedResult(nl.acceptgirodienst.orderManagementResponse result)
        {
            return string.Format("ID: {0}, Status: {1}, Transaction: {2}", result.resultId, result.statusCode, result.transactionId);  
        }




        ///GETS

        public int GetLastResult()
        {
            if (!bInitialized)
                throw new Exception("Initialize was not called!");
            // Without a stored response the error text decides: empty gives 0, anything else gives
            // 131. Example: an exception during CaptureFull leaves result null and the text set,
            // giving 131. A thrown precondition leaves both cleared, giving 0.
            if (result == null)
            {
                if (LorrolioErrorMessage == string.Empty)
                    return 0;
                else
                    return 131;//see https://www.acceptgirodienst.nl/pub/over-acceptgirodienst/manual-check-out-afterpay/uitleg#resultcodes
            }
            // Any stored response wins over the error text.
            return result.resultId;
        }

        /// <summary>
        /// Reads only the first failure of the stored response. With no stored response, or one
        /// without failures, it returns an empty string, even after an exception.
        /// </summary>
        public string GetLastFailuresFieldName()
        {
            if (!bInitialized)
                throw new Exception("Initialize was not called!");
            if (result == null)
                return string.Empty;
            // A response without failures, as after a successful call, has none to report.
            if (result.failures == null || result.failures.Length == 0)
                return string.Empty;
            // A null first entry gives the fixed text "unknown" instead of throwing.
            if (result.failures[0] != null)
                return result.failures[0].fieldname;
            else return "unknown";
        }
        /// <summary>
        /// Checks in the same order as GetLastFailuresFieldName. With no stored response it falls
        /// back to the error text, so exceptions and RequestNewInvoiceNumber failures show up here.
        /// With a stored response the error text is ignored and the first failure's description is
        /// returned.
        /// </summary>
        public string GetLastFailuresDescr()
        {
            if (!bInitialized)
                throw new Exception("Initialize was not called!");
            if (result == null)
            {
                if (LorrolioErrorMessage != null && LorrolioErrorMessage != string.Empty)
                    return LorrolioErrorMessage;
                return string.Empty;
            }
            // A response without failures, as after a successful call, has none to report.
            if (result.failures == null || result.failures.Length == 0)
                return string.Empty;
            if (result.failures[0] != null)
                return result.failures[0].failure;
            else return "unknown"; 
        }

        /// <summary>
        /// After this the line-based operations throw until new lines are set. nDim keeps its old
        /// value.
        /// </summary>
        public void ResetOrderRegel()
        {
            regels = null;
        }
        /// <summary>
        /// Replaces any earlier lines with numberOfCells empty cells, which must each be filled
        /// before a line-based operation. A negative size throws from the array creation.
        /// </summary>
        public void SetOrderRegelDimension(int numberOfCells)
        {     
            nDim = numberOfCells;
            regels = new OrderRegelAfterpayV2[numberOfCells];
        }
        /// <summary>
        /// Only the upper bound is checked here: with size 3, index 3 throws this message and
        /// indexes 0 to 2 are stored. Lower indexes below zero fall to the array's own bounds
        /// check.
        /// </summary>
        public void SetOrderRegelCell(int where, OrderRegelAfterpayV2 r)
        {
            if (where > nDim - 1)
                throw new Exception("Array index out off bounds. Remember .NET uses zero based indexes!");
            regels[where] = r;
        }
        /// <summary>
        /// Holds the formatted summary or the exception message of the last failure. Every
        /// operation and CreateAuthorizationObject clear it first.
        /// </summary>
        string LorrolioErrorMessage = string.Empty;
       
        /// <summary>
        /// Releases the proxy, so the client can be used in a using block.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only managed cleanup happens, and only when called from Dispose. Setting the field to
        /// null makes a second Dispose do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mgtService != null)
                {
                    mgtService.Dispose();
                    mgtService = null;
                }
            }
        }
    }



}
