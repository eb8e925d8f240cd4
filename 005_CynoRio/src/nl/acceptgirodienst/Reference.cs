namespace CynoRio.nl.acceptgirodienst {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="OrderManagementSoapBinding", Namespace="https://www.acceptgirodienst.nl/services/management/")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Orderregel))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(OrderManagementFailure))]
    public partial class OrderManagementService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback createInvoiceOperationCompleted;

        private System.Threading.SendOrPostCallback refundInvoiceOperationCompleted;

        private System.Threading.SendOrPostCallback cancelOrderOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public OrderManagementService() {
            this.Url = global::CynoRio.Properties.Settings.Default.VelreVel_nl_acceptgirodienst_OrderManagementService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event createInvoiceCompletedEventHandler createInvoiceCompleted;
        
        /// <remarks/>
        public event refundInvoiceCompletedEventHandler refundInvoiceCompleted;

        /// <remarks/>
        public event cancelOrderCompletedEventHandler cancelOrderCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://service.web.ad3.transfair.nl", ResponseNamespace="https://www.acceptgirodienst.nl/services/management/")]
        [LORROLIOUtilities.TraceExtension()]
        [return: System.Xml.Serialization.SoapElementAttribute("createInvoiceReturn")]
        public OrderManagementResult createInvoice(int merchantId, int portefeuilleId, string password, string ordernumber, string invoicenumber) {
            object[] results = this.Invoke("createInvoice", new object[] {
                        merchantId,
                        portefeuilleId,
                        password,
                        ordernumber,
                        invoicenumber});
            return ((OrderManagementResult)(results[0]));
        }
        
        /// <remarks/>
        public void createInvoiceAsync(int merchantId, int portefeuilleId, string password, string ordernumber, string invoicenumber) {
            this.createInvoiceAsync(merchantId, portefeuilleId, password, ordernumber, invoicenumber, null);
        }
        
        /// <remarks/>
        public void createInvoiceAsync(int merchantId, int portefeuilleId, string password, string ordernumber, string invoicenumber, object userState) {
            if ((this.createInvoiceOperationCompleted == null)) {
                this.createInvoiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateInvoiceOperationCompleted);
            }
            this.InvokeAsync("createInvoice", new object[] {
                        merchantId,
                        portefeuilleId,
                        password,
                        ordernumber,
                        invoicenumber}, this.createInvoiceOperationCompleted, userState);
        }
        
        private void OncreateInvoiceOperationCompleted(object arg) {
            if ((this.createInvoiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createInvoiceCompleted(this, new createInvoiceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://service.web.ad3.transfair.nl", ResponseNamespace="https://www.acceptgirodienst.nl/services/management/")]
        [LORROLIOUtilities.TraceExtension()]
        [return: System.Xml.Serialization.SoapElementAttribute("refundInvoiceReturn")]
        public OrderManagementResult refundInvoice(int merchantId, int portefeuilleId, string password, string ordernumber, string invoicenumber, Refund r) {
            object[] results = this.Invoke("refundInvoice", new object[] {
                        merchantId,
                        portefeuilleId,
                        password,
                        ordernumber,
                        invoicenumber,
                        r});
            return ((OrderManagementResult)(results[0]));
        }
        
        /// <remarks/>
        public void refundInvoiceAsync(int merchantId, int portefeuilleId, string password, string ordernumber, string invoicenumber, Refund r) {
            this.refundInvoiceAsync(merchantId, portefeuilleId, password, ordernumber, invoicenumber, r, null);
        }
        
        /// <remarks/>
        public void refundInvoiceAsync(int merchantId, int portefeuilleId, string password, string ordernumber, string invoicenumber, Refund r, object userState) {
            if ((this.refundInvoiceOperationCompleted == null)) {
                this.refundInvoiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrefundInvoiceOperationCompleted);
            }
            this.InvokeAsync("refundInvoice", new object[] {
                        merchantId,
                        portefeuilleId,
                        password,
                        ordernumber,
                        invoicenumber,
                        r}, this.refundInvoiceOperationCompleted, userState);
        }
        
        private void OnrefundInvoiceOperationCompleted(object arg) {
            if ((this.refundInvoiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.refundInvoiceCompleted(this, new refundInvoiceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://service.web.ad3.transfair.nl", ResponseNamespace="https://www.acceptgirodienst.nl/services/management/")]
        [LORROLIOUtilities.TraceExtension()]
        [return: System.Xml.Serialization.SoapElementAttribute("cancelOrderReturn")]
        public OrderManagementResult cancelOrder(int merchantId, int portefeuilleId, string password, string ordernumber, int reason) {
            object[] results = this.Invoke("cancelOrder", new object[] {
                        merchantId,
                        portefeuilleId,
                        password,
                        ordernumber,
                        reason});
            return ((OrderManagementResult)(results[0]));
        }
        
        /// <remarks/>
        public void cancelOrderAsync(int merchantId, int portefeuilleId, string password, string ordernumber, int reason) {
            this.cancelOrderAsync(merchantId, portefeuilleId, password, ordernumber, reason, null);
        }
        
        /// <remarks/>
        public void cancelOrderAsync(int merchantId, int portefeuilleId, string password, string ordernumber, int reason, object userState) {
            if ((this.cancelOrderOperationCompleted == null)) {
                this.cancelOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OncancelOrderOperationCompleted);
            }
            this.InvokeAsync("cancelOrder", new object[] {
                        merchantId,
                        portefeuilleId,
                        password,
                        ordernumber,
                        reason}, this.cancelOrderOperationCompleted, userState);
        }

        private void OncancelOrderOperationCompleted(object arg) {
            if ((this.cancelOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cancelOrderCompleted(this, new cancelOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://transfair.nl/ad3")]
    public partial class OrderManagementResult {
        
        private int resultField;
        
        private OrderManagementFailure failuresField;
        
        /// <remarks/>
        public int result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public OrderManagementFailure failures {
            get {
                return this.failuresField;
            }
            set {
                this.failuresField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://transfair.nl/ad3")]
    public partial class OrderManagementFailure {
        
        private string fieldnameField;
        
        private string failureField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string fieldname {
            get {
                return this.fieldnameField;
            }
            set {
                this.fieldnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string failure {
            get {
                return this.failureField;
            }
            set {
                this.failureField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://transfair.nl/ad3")]
    public partial class Orderregel {

        private string artikel_idField;

        private string omschrijvingField;
        
        private int aantalField;
        
        private int stukprijs_incl_btwField;

        private Nullable<int> stukprijs_excl_btwField;
        
        private int bedrag_incl_btwField;
        
        private int bedrag_excl_btwField;
        
        private int btw_bedragField;
        
        private Nullable<int> btw_categorieField;

        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string artikel_id {
            get {
                return this.artikel_idField;
            }
            set {
                this.artikel_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string omschrijving {
            get {
                return this.omschrijvingField;
            }
            set {
                this.omschrijvingField = value;
            }
        }
        
        /// <remarks/>
        public int aantal {
            get {
                return this.aantalField;
            }
            set {
                this.aantalField = value;
            }
        }
        
        /// <remarks/>
        public int stukprijs_incl_btw {
            get {
                return this.stukprijs_incl_btwField;
            }
            set {
                this.stukprijs_incl_btwField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public Nullable<int> stukprijs_excl_btw {
            get {
                return this.stukprijs_excl_btwField;
            }
            set
            {
                this.stukprijs_excl_btwField = value;
            }
        }
        
        /// <remarks/>
        public int bedrag_incl_btw {
            get {
                return this.bedrag_incl_btwField;
            }
            set {
                this.bedrag_incl_btwField = value;
            }
        }
        
        /// <remarks/>
        public int bedrag_excl_btw {
            get {
                return this.bedrag_excl_btwField;
            }
            set {
                this.bedrag_excl_btwField = value;
            }
        }
        
        /// <remarks/>
        public int btw_bedrag {
            get {
                return this.btw_bedragField;
            }
            set {
                this.btw_bedragField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public Nullable<int> btw_categorie {
            get {
                return this.btw_categorieField;
            }
            set
            {
                this.btw_categorieField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://transfair.nl/ad3")]
    public partial class Refund {
        
        private Orderregel[] orderlinesField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute("orderlines", IsNullable=true)]
        public Orderregel[] orderlines {
            get {
                return this.orderlinesField;
            }
            set {
                this.orderlinesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void createInvoiceCompletedEventHandler(object sender, createInvoiceCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class createInvoiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal createInvoiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public OrderManagementResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OrderManagementResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void refundInvoiceCompletedEventHandler(object sender, refundInvoiceCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class refundInvoiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal refundInvoiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public OrderManagementResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OrderManagementResult)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void cancelOrderCompletedEventHandler(object sender, cancelOrderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class cancelOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal cancelOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public OrderManagementResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OrderManagementResult)(this.results[0]));
            }
        }
    }
}
