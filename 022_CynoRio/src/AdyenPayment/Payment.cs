namespace CynoRio.AdyenPayment {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PaymentHttpBinding", Namespace="http://payment.services.adyen.com")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceException))]
    public class Payment : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback authoriseOperationCompleted;
        
        private System.Threading.SendOrPostCallback authorise3dOperationCompleted;
        
        private System.Threading.SendOrPostCallback authoriseReferralOperationCompleted;
        
        private System.Threading.SendOrPostCallback balanceCheckOperationCompleted;

        private System.Threading.SendOrPostCallback cancelOperationCompleted;

        private System.Threading.SendOrPostCallback cancelOrRefundOperationCompleted;

        private System.Threading.SendOrPostCallback captureOperationCompleted;

        private System.Threading.SendOrPostCallback checkFraudOperationCompleted;

        private System.Threading.SendOrPostCallback directdebitOperationCompleted;
        
        private System.Threading.SendOrPostCallback fundTransferOperationCompleted;

        private System.Threading.SendOrPostCallback refundOperationCompleted;
        
        private System.Threading.SendOrPostCallback refundWithDataOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public Payment() {
            this.Url = global::CynoRio.Properties.Settings.Default.LORROLIOAdyenRefundIntf_AdyenPayment_Payment;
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
        
        public event authoriseCompletedEventHandler authoriseCompleted;
        
        public event authorise3dCompletedEventHandler authorise3dCompleted;
        
        public event authoriseReferralCompletedEventHandler authoriseReferralCompleted;
        
        public event balanceCheckCompletedEventHandler balanceCheckCompleted;

        public event cancelCompletedEventHandler cancelCompleted;

        public event cancelOrRefundCompletedEventHandler cancelOrRefundCompleted;

        public event captureCompletedEventHandler captureCompleted;

        public event checkFraudCompletedEventHandler checkFraudCompleted;

        public event directdebitCompletedEventHandler directdebitCompleted;


        public event fundTransferCompletedEventHandler fundTransferCompleted;

        public event refundCompletedEventHandler refundCompleted;

        public event refundWithDataCompletedEventHandler refundWithDataCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://payment.services.adyen.com", ResponseNamespace="http://payment.services.adyen.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("paymentResult", IsNullable=true)]
        public PaymentResult authorise([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] PaymentRequest paymentRequest) {
            object[] results = this.Invoke("authorise", new object[] {
                        paymentRequest});
            return ((PaymentResult)(results[0]));
        }
        
        public void authoriseAsync(PaymentRequest paymentRequest) {
            this.authoriseAsync(paymentRequest, null);
        }
        
        public void authoriseAsync(PaymentRequest paymentRequest, object userState) {
            if ((this.authoriseOperationCompleted == null)) {
                this.authoriseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnauthoriseOperationCompleted);
            }
            this.InvokeAsync("authorise", new object[] {
                        paymentRequest}, this.authoriseOperationCompleted, userState);
        }
        
        private void OnauthoriseOperationCompleted(object arg) {
            if ((this.authoriseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.authoriseCompleted(this, new authoriseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://payment.services.adyen.com", ResponseNamespace="http://payment.services.adyen.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("paymentResult", IsNullable=true)]
        public PaymentResult authorise3d([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] PaymentRequest3d paymentRequest3d) {
            object[] results = this.Invoke("authorise3d", new object[] {
                        paymentRequest3d});
            return ((PaymentResult)(results[0]));
        }
        
        public void authorise3dAsync(PaymentRequest3d paymentRequest3d) {
            this.authorise3dAsync(paymentRequest3d, null);
        }
        
        public void authorise3dAsync(PaymentRequest3d paymentRequest3d, object userState) {
            if ((this.authorise3dOperationCompleted == null)) {
                this.authorise3dOperationCompleted = new System.Threading.SendOrPostCallback(this.Onauthorise3dOperationCompleted);
            }
            this.InvokeAsync("authorise3d", new object[] {
                        paymentRequest3d}, this.authorise3dOperationCompleted, userState);
        }
        
        private void Onauthorise3dOperationCompleted(object arg) {
            if ((this.authorise3dCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.authorise3dCompleted(this, new authorise3dCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://payment.services.adyen.com", ResponseNamespace="http://payment.services.adyen.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ModificationResult authoriseReferral([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ModificationRequest modificationRequest) {
            object[] results = this.Invoke("authoriseReferral", new object[] {
                        modificationRequest});
            return ((ModificationResult)(results[0]));
        }
        
        public void authoriseReferralAsync(ModificationRequest modificationRequest) {
            this.authoriseReferralAsync(modificationRequest, null);
        }
        
        public void authoriseReferralAsync(ModificationRequest modificationRequest, object userState) {
            if ((this.authoriseReferralOperationCompleted == null)) {
                this.authoriseReferralOperationCompleted = new System.Threading.SendOrPostCallback(this.OnauthoriseReferralOperationCompleted);
            }
            this.InvokeAsync("authoriseReferral", new object[] {
                        modificationRequest}, this.authoriseReferralOperationCompleted, userState);
        }
        
        private void OnauthoriseReferralOperationCompleted(object arg) {
            if ((this.authoriseReferralCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.authoriseReferralCompleted(this, new authoriseReferralCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://payment.services.adyen.com", ResponseNamespace="http://payment.services.adyen.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", IsNullable=true)]
        public BalanceCheckResult balanceCheck([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] BalanceCheckRequest request) {
            object[] results = this.Invoke("balanceCheck", new object[] {
                        request});
            return ((BalanceCheckResult)(results[0]));
        }
        
        public void balanceCheckAsync(BalanceCheckRequest request) {
            this.balanceCheckAsync(request, null);
        }
        
        public void balanceCheckAsync(BalanceCheckRequest request, object userState) {
            if ((this.balanceCheckOperationCompleted == null)) {
                this.balanceCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbalanceCheckOperationCompleted);
            }
            this.InvokeAsync("balanceCheck", new object[] {
                        request}, this.balanceCheckOperationCompleted, userState);
        }
        
        private void OnbalanceCheckOperationCompleted(object arg) {
            if ((this.balanceCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.balanceCheckCompleted(this, new balanceCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://payment.services.adyen.com", ResponseNamespace="http://payment.services.adyen.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [LORROLIOUtilities.TraceExtension()]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ModificationResult cancel([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ModificationRequest modificationRequest) {
            object[] results = this.Invoke("cancel", new object[] {
                        modificationRequest});
            return ((ModificationResult)(results[0]));
        }
        
        public void cancelAsync(ModificationRequest modificationRequest) {
            this.cancelAsync(modificationRequest, null);
        }
        
        public void cancelAsync(ModificationRequest modificationRequest, object userState) {
            if ((this.cancelOperationCompleted == null)) {
                this.cancelOperationCompleted = new System.Threading.SendOrPostCallback(this.OncancelOperationCompleted);
            }
            this.InvokeAsync("cancel", new object[] {
                        modificationRequest}, this.cancelOperationCompleted, userState);
        }
        
        private void OncancelOperationCompleted(object arg) {
            if ((this.cancelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cancelCompleted(this, new cancelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://payment.services.adyen.com", ResponseNamespace="http://payment.services.adyen.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [LORROLIOUtilities.TraceExtension()]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ModificationResult cancelOrRefund([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ModificationRequest modificationRequest) {
            object[] results = this.Invoke("cancelOrRefund", new object[] {
                        modificationRequest});
            return ((ModificationResult)(results[0]));
        }
        
        public void cancelOrRefundAsync(ModificationRequest modificationRequest) {
            this.cancelOrRefundAsync(modificationRequest, null);
        }
        
        public void cancelOrRefundAsync(ModificationRequest modificationRequest, object userState) {
            if ((this.cancelOrRefundOperationCompleted == null)) {
                this.cancelOrRefundOperationCompleted = new System.Threading.SendOrPostCallback(this.OncancelOrRefundOperationCompleted);
            }
            this.InvokeAsync("cancelOrRefund", new object[] {
                        modificationRequest}, this.cancelOrRefundOperationCompleted, userState);
        }
        
        private void OncancelOrRefundOperationCompleted(object arg) {
            if ((this.cancelOrRefundCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cancelOrRefundCompleted(this, new cancelOrRefundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://payment.services.adyen.com", ResponseNamespace="http://payment.services.adyen.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [LORROLIOUtilities.TraceExtension()]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ModificationResult capture([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ModificationRequest modificationRequest) {
            object[] results = this.Invoke("capture", new object[] {
                        modificationRequest});
            return ((ModificationResult)(results[0]));
        }
        
        public void captureAsync(ModificationRequest modificationRequest) {
            this.captureAsync(modificationRequest, null);
        }
        
        public void captureAsync(ModificationRequest modificationRequest, object userState) {
            if ((this.captureOperationCompleted == null)) {
                this.captureOperationCompleted = new System.Threading.SendOrPostCallback(this.OncaptureOperationCompleted);
            }
            this.InvokeAsync("capture", new object[] {
                        modificationRequest}, this.captureOperationCompleted, userState);
        }
        
        private void OncaptureOperationCompleted(object arg) {
            if ((this.captureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.captureCompleted(this, new captureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://payment.services.adyen.com", ResponseNamespace="http://payment.services.adyen.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("paymentResult", IsNullable=true)]
        public PaymentResult checkFraud([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] PaymentRequest paymentRequest) {
            object[] results = this.Invoke("checkFraud", new object[] {
                        paymentRequest});
            return ((PaymentResult)(results[0]));
        }
        
        public void checkFraudAsync(PaymentRequest paymentRequest) {
            this.checkFraudAsync(paymentRequest, null);
        }
        
        public void checkFraudAsync(PaymentRequest paymentRequest, object userState) {
            if ((this.checkFraudOperationCompleted == null)) {
                this.checkFraudOperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckFraudOperationCompleted);
            }
            this.InvokeAsync("checkFraud", new object[] {
                        paymentRequest}, this.checkFraudOperationCompleted, userState);
        }
        
        private void OncheckFraudOperationCompleted(object arg) {
            if ((this.checkFraudCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.checkFraudCompleted(this, new checkFraudCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://payment.services.adyen.com", ResponseNamespace="http://payment.services.adyen.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", IsNullable=true)]
        public DirectDebitResponse directdebit([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] DirectDebitRequest request) {
            object[] results = this.Invoke("directdebit", new object[] {
                        request});
            return ((DirectDebitResponse)(results[0]));
        }
        
        public void directdebitAsync(DirectDebitRequest request) {
            this.directdebitAsync(request, null);
        }
        
        public void directdebitAsync(DirectDebitRequest request, object userState) {
            if ((this.directdebitOperationCompleted == null)) {
                this.directdebitOperationCompleted = new System.Threading.SendOrPostCallback(this.OndirectdebitOperationCompleted);
            }
            this.InvokeAsync("directdebit", new object[] {
                        request}, this.directdebitOperationCompleted, userState);
        }
        
        private void OndirectdebitOperationCompleted(object arg) {
            if ((this.directdebitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.directdebitCompleted(this, new directdebitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://payment.services.adyen.com", ResponseNamespace="http://payment.services.adyen.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", IsNullable=true)]
        public FundTransferResult fundTransfer([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] FundTransferRequest request) {
            object[] results = this.Invoke("fundTransfer", new object[] {
                        request});
            return ((FundTransferResult)(results[0]));
        }
        
        public void fundTransferAsync(FundTransferRequest request) {
            this.fundTransferAsync(request, null);
        }
        
        public void fundTransferAsync(FundTransferRequest request, object userState) {
            if ((this.fundTransferOperationCompleted == null)) {
                this.fundTransferOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfundTransferOperationCompleted);
            }
            this.InvokeAsync("fundTransfer", new object[] {
                        request}, this.fundTransferOperationCompleted, userState);
        }
        
        private void OnfundTransferOperationCompleted(object arg) {
            if ((this.fundTransferCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fundTransferCompleted(this, new fundTransferCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://payment.services.adyen.com", ResponseNamespace="http://payment.services.adyen.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [LORROLIOUtilities.TraceExtension()]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ModificationResult refund([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ModificationRequest modificationRequest) {
            object[] results = this.Invoke("refund", new object[] {
                        modificationRequest});
            return ((ModificationResult)(results[0]));
        }
        
        public void refundAsync(ModificationRequest modificationRequest) {
            this.refundAsync(modificationRequest, null);
        }
        
        public void refundAsync(ModificationRequest modificationRequest, object userState) {
            if ((this.refundOperationCompleted == null)) {
                this.refundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrefundOperationCompleted);
            }
            this.InvokeAsync("refund", new object[] {
                        modificationRequest}, this.refundOperationCompleted, userState);
        }
        
        private void OnrefundOperationCompleted(object arg) {
            if ((this.refundCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.refundCompleted(this, new refundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://payment.services.adyen.com", ResponseNamespace="http://payment.services.adyen.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", IsNullable=true)]
        public PaymentResult refundWithData([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] PaymentRequest request) {
            object[] results = this.Invoke("refundWithData", new object[] {
                        request});
            return ((PaymentResult)(results[0]));
        }
        
        public void refundWithDataAsync(PaymentRequest request) {
            this.refundWithDataAsync(request, null);
        }
        
        public void refundWithDataAsync(PaymentRequest request, object userState) {
            if ((this.refundWithDataOperationCompleted == null)) {
                this.refundWithDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrefundWithDataOperationCompleted);
            }
            this.InvokeAsync("refundWithData", new object[] {
                        request}, this.refundWithDataOperationCompleted, userState);
        }
        
        private void OnrefundWithDataOperationCompleted(object arg) {
            if ((this.refundWithDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.refundWithDataCompleted(this, new refundWithDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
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
}
