namespace CynoRio.nl.icsvertex.ics_vrz {
    using System.Data;
    using System;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ICS_VRZ_Request_webserviceSoap", Namespace="http://www.icsvertex.nl/ICS_VRZ_Request")]
    public partial class ICS_VRZ_Request_webservice : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback p_OtherLabelRequestStrOperationCompleted;
        
        private System.Threading.SendOrPostCallback p_WebserviceBeschikbaarLngOperationCompleted;
        
        private System.Threading.SendOrPostCallback p_StandaardRequestStrOperationCompleted;
        
        private System.Threading.SendOrPostCallback p_TestStrOperationCompleted;
        
        private System.Threading.SendOrPostCallback p_PrintRequestExtendedWrsOperationCompleted;
        
        private System.Threading.SendOrPostCallback p_PrintRequestWrsOperationCompleted;
        
        private System.Threading.SendOrPostCallback p_SysteembeheerGetConfigurationWrsOperationCompleted;
        
        private System.Threading.SendOrPostCallback p_SysteembeheerGetWebserviceStateWrsOperationCompleted;
        
        private System.Threading.SendOrPostCallback p_SysteembeheerGetDatabaseStateWrsOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public ICS_VRZ_Request_webservice() {
            this.Url = CynoRio.Properties.Settings.Default.TordaLia_nl_icsvertex_ics_vrz_ICS_VRZ_Request_webservice;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        public event p_OtherLabelRequestStrCompletedEventHandler p_OtherLabelRequestStrCompleted;
        
        /// <remarks/>
        public event p_WebserviceBeschikbaarLngCompletedEventHandler p_WebserviceBeschikbaarLngCompleted;
        
        /// <remarks/>
        public event p_StandaardRequestStrCompletedEventHandler p_StandaardRequestStrCompleted;
        
        /// <remarks/>
        public event p_TestStrCompletedEventHandler p_TestStrCompleted;
        
        /// <remarks/>
        public event p_PrintRequestExtendedWrsCompletedEventHandler p_PrintRequestExtendedWrsCompleted;
        
        /// <remarks/>
        public event p_PrintRequestWrsCompletedEventHandler p_PrintRequestWrsCompleted;
        
        /// <remarks/>
        public event p_SysteembeheerGetConfigurationWrsCompletedEventHandler p_SysteembeheerGetConfigurationWrsCompleted;
        
        /// <remarks/>
        public event p_SysteembeheerGetWebserviceStateWrsCompletedEventHandler p_SysteembeheerGetWebserviceStateWrsCompleted;
        
        /// <remarks/>
        public event p_SysteembeheerGetDatabaseStateWrsCompletedEventHandler p_SysteembeheerGetDatabaseStateWrsCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.icsvertex.nl/ICS_VRZ_Request/p_OtherLabelRequestStr", RequestNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", ResponseNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string p_OtherLabelRequestStr(string pv_LabelRequestAsBase64Str, string pv_FilenameStr) {
            object[] results = this.Invoke("p_OtherLabelRequestStr", new object[] {
                        pv_LabelRequestAsBase64Str,
                        pv_FilenameStr});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void p_OtherLabelRequestStrAsync(string pv_LabelRequestAsBase64Str, string pv_FilenameStr) {
            this.p_OtherLabelRequestStrAsync(pv_LabelRequestAsBase64Str, pv_FilenameStr, null);
        }
        
        /// <remarks/>
        public void p_OtherLabelRequestStrAsync(string pv_LabelRequestAsBase64Str, string pv_FilenameStr, object userState) {
            if ((this.p_OtherLabelRequestStrOperationCompleted == null)) {
                this.p_OtherLabelRequestStrOperationCompleted = new System.Threading.SendOrPostCallback(this.Onp_OtherLabelRequestStrOperationCompleted);
            }
            this.InvokeAsync("p_OtherLabelRequestStr", new object[] {
                        pv_LabelRequestAsBase64Str,
                        pv_FilenameStr}, this.p_OtherLabelRequestStrOperationCompleted, userState);
        }
        
        private void Onp_OtherLabelRequestStrOperationCompleted(object arg) {
            if ((this.p_OtherLabelRequestStrCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.p_OtherLabelRequestStrCompleted(this, new p_OtherLabelRequestStrCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.icsvertex.nl/ICS_VRZ_Request/p_WebserviceBeschikbaarLng", RequestNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", ResponseNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long p_WebserviceBeschikbaarLng() {
            object[] results = this.Invoke("p_WebserviceBeschikbaarLng", new object[0]);
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void p_WebserviceBeschikbaarLngAsync() {
            this.p_WebserviceBeschikbaarLngAsync(null);
        }
        
        /// <remarks/>
        public void p_WebserviceBeschikbaarLngAsync(object userState) {
            if ((this.p_WebserviceBeschikbaarLngOperationCompleted == null)) {
                this.p_WebserviceBeschikbaarLngOperationCompleted = new System.Threading.SendOrPostCallback(this.Onp_WebserviceBeschikbaarLngOperationCompleted);
            }
            this.InvokeAsync("p_WebserviceBeschikbaarLng", new object[0], this.p_WebserviceBeschikbaarLngOperationCompleted, userState);
        }
        
        private void Onp_WebserviceBeschikbaarLngOperationCompleted(object arg) {
            if ((this.p_WebserviceBeschikbaarLngCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.p_WebserviceBeschikbaarLngCompleted(this, new p_WebserviceBeschikbaarLngCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.icsvertex.nl/ICS_VRZ_Request/p_StandaardRequestStr", RequestNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", ResponseNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string p_StandaardRequestStr(string pv_RequestAsBase64Str, string pv_FilenameStr) {
            object[] results = this.Invoke("p_StandaardRequestStr", new object[] {
                        pv_RequestAsBase64Str,
                        pv_FilenameStr});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void p_StandaardRequestStrAsync(string pv_RequestAsBase64Str, string pv_FilenameStr) {
            this.p_StandaardRequestStrAsync(pv_RequestAsBase64Str, pv_FilenameStr, null);
        }
        
        /// <remarks/>
        public void p_StandaardRequestStrAsync(string pv_RequestAsBase64Str, string pv_FilenameStr, object userState) {
            if ((this.p_StandaardRequestStrOperationCompleted == null)) {
                this.p_StandaardRequestStrOperationCompleted = new System.Threading.SendOrPostCallback(this.Onp_StandaardRequestStrOperationCompleted);
            }
            this.InvokeAsync("p_StandaardRequestStr", new object[] {
                        pv_RequestAsBase64Str,
                        pv_FilenameStr}, this.p_StandaardRequestStrOperationCompleted, userState);
        }
        
        private void Onp_StandaardRequestStrOperationCompleted(object arg) {
            if ((this.p_StandaardRequestStrCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.p_StandaardRequestStrCompleted(this, new p_StandaardRequestStrCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.icsvertex.nl/ICS_VRZ_Request/p_TestStr", RequestNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", ResponseNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string p_TestStr() {
            object[] results = this.Invoke("p_TestStr", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void p_TestStrAsync() {
            this.p_TestStrAsync(null);
        }
        
        /// <remarks/>
        public void p_TestStrAsync(object userState) {
            if ((this.p_TestStrOperationCompleted == null)) {
                this.p_TestStrOperationCompleted = new System.Threading.SendOrPostCallback(this.Onp_TestStrOperationCompleted);
            }
            this.InvokeAsync("p_TestStr", new object[0], this.p_TestStrOperationCompleted, userState);
        }
        
        private void Onp_TestStrOperationCompleted(object arg) {
            if ((this.p_TestStrCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.p_TestStrCompleted(this, new p_TestStrCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.icsvertex.nl/ICS_VRZ_Request/p_PrintRequestExtendedWrs", RequestNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", ResponseNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public cWebResultWrs p_PrintRequestExtendedWrs(string pv_ShippingAgentAccountStr, string pv_CustomerOrderNumberStr, string pv_RequestedLabelsStr, string pv_WorkSpaceStr) {
            object[] results = this.Invoke("p_PrintRequestExtendedWrs", new object[] {
                        pv_ShippingAgentAccountStr,
                        pv_CustomerOrderNumberStr,
                        pv_RequestedLabelsStr,
                        pv_WorkSpaceStr});
            return ((cWebResultWrs)(results[0]));
        }
        
        /// <remarks/>
        public void p_PrintRequestExtendedWrsAsync(string pv_ShippingAgentAccountStr, string pv_CustomerOrderNumberStr, string pv_RequestedLabelsStr, string pv_WorkSpaceStr) {
            this.p_PrintRequestExtendedWrsAsync(pv_ShippingAgentAccountStr, pv_CustomerOrderNumberStr, pv_RequestedLabelsStr, pv_WorkSpaceStr, null);
        }
        
        /// <remarks/>
        public void p_PrintRequestExtendedWrsAsync(string pv_ShippingAgentAccountStr, string pv_CustomerOrderNumberStr, string pv_RequestedLabelsStr, string pv_WorkSpaceStr, object userState) {
            if ((this.p_PrintRequestExtendedWrsOperationCompleted == null)) {
                this.p_PrintRequestExtendedWrsOperationCompleted = new System.Threading.SendOrPostCallback(this.Onp_PrintRequestExtendedWrsOperationCompleted);
            }
            this.InvokeAsync("p_PrintRequestExtendedWrs", new object[] {
                        pv_ShippingAgentAccountStr,
                        pv_CustomerOrderNumberStr,
                        pv_RequestedLabelsStr,
                        pv_WorkSpaceStr}, this.p_PrintRequestExtendedWrsOperationCompleted, userState);
        }
        
        private void Onp_PrintRequestExtendedWrsOperationCompleted(object arg) {
            if ((this.p_PrintRequestExtendedWrsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.p_PrintRequestExtendedWrsCompleted(this, new p_PrintRequestExtendedWrsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.icsvertex.nl/ICS_VRZ_Request/p_PrintRequestWrs", RequestNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", ResponseNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public cWebResultWrs p_PrintRequestWrs(string pv_BarcodeStr) {
            object[] results = this.Invoke("p_PrintRequestWrs", new object[] {
                        pv_BarcodeStr});
            return ((cWebResultWrs)(results[0]));
        }
        
        /// <remarks/>
        public void p_PrintRequestWrsAsync(string pv_BarcodeStr) {
            this.p_PrintRequestWrsAsync(pv_BarcodeStr, null);
        }
        
        /// <remarks/>
        public void p_PrintRequestWrsAsync(string pv_BarcodeStr, object userState) {
            if ((this.p_PrintRequestWrsOperationCompleted == null)) {
                this.p_PrintRequestWrsOperationCompleted = new System.Threading.SendOrPostCallback(this.Onp_PrintRequestWrsOperationCompleted);
            }
            this.InvokeAsync("p_PrintRequestWrs", new object[] {
                        pv_BarcodeStr}, this.p_PrintRequestWrsOperationCompleted, userState);
        }
        
        private void Onp_PrintRequestWrsOperationCompleted(object arg) {
            if ((this.p_PrintRequestWrsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.p_PrintRequestWrsCompleted(this, new p_PrintRequestWrsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.icsvertex.nl/ICS_VRZ_Request/p_SysteembeheerGetConfigurationWrs", RequestNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", ResponseNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public cWebResultWrs p_SysteembeheerGetConfigurationWrs() {
            object[] results = this.Invoke("p_SysteembeheerGetConfigurationWrs", new object[0]);
            return ((cWebResultWrs)(results[0]));
        }
        
        /// <remarks/>
        public void p_SysteembeheerGetConfigurationWrsAsync() {
            this.p_SysteembeheerGetConfigurationWrsAsync(null);
        }
        
        /// <remarks/>
        public void p_SysteembeheerGetConfigurationWrsAsync(object userState) {
            if ((this.p_SysteembeheerGetConfigurationWrsOperationCompleted == null)) {
                this.p_SysteembeheerGetConfigurationWrsOperationCompleted = new System.Threading.SendOrPostCallback(this.Onp_SysteembeheerGetConfigurationWrsOperationCompleted);
            }
            this.InvokeAsync("p_SysteembeheerGetConfigurationWrs", new object[0], this.p_SysteembeheerGetConfigurationWrsOperationCompleted, userState);
        }
        
        private void Onp_SysteembeheerGetConfigurationWrsOperationCompleted(object arg) {
            if ((this.p_SysteembeheerGetConfigurationWrsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.p_SysteembeheerGetConfigurationWrsCompleted(this, new p_SysteembeheerGetConfigurationWrsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.icsvertex.nl/ICS_VRZ_Request/p_SysteembeheerGetWebserviceStateWrs", RequestNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", ResponseNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public cWebResultWrs p_SysteembeheerGetWebserviceStateWrs() {
            object[] results = this.Invoke("p_SysteembeheerGetWebserviceStateWrs", new object[0]);
            return ((cWebResultWrs)(results[0]));
        }
        
        /// <remarks/>
        public void p_SysteembeheerGetWebserviceStateWrsAsync() {
            this.p_SysteembeheerGetWebserviceStateWrsAsync(null);
        }
        
        /// <remarks/>
        public void p_SysteembeheerGetWebserviceStateWrsAsync(object userState) {
            if ((this.p_SysteembeheerGetWebserviceStateWrsOperationCompleted == null)) {
                this.p_SysteembeheerGetWebserviceStateWrsOperationCompleted = new System.Threading.SendOrPostCallback(this.Onp_SysteembeheerGetWebserviceStateWrsOperationCompleted);
            }
            this.InvokeAsync("p_SysteembeheerGetWebserviceStateWrs", new object[0], this.p_SysteembeheerGetWebserviceStateWrsOperationCompleted, userState);
        }
        
        private void Onp_SysteembeheerGetWebserviceStateWrsOperationCompleted(object arg) {
            if ((this.p_SysteembeheerGetWebserviceStateWrsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.p_SysteembeheerGetWebserviceStateWrsCompleted(this, new p_SysteembeheerGetWebserviceStateWrsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.icsvertex.nl/ICS_VRZ_Request/p_SysteembeheerGetDatabaseStateWrs", RequestNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", ResponseNamespace="http://www.icsvertex.nl/ICS_VRZ_Request", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public cWebResultWrs p_SysteembeheerGetDatabaseStateWrs() {
            object[] results = this.Invoke("p_SysteembeheerGetDatabaseStateWrs", new object[0]);
            return ((cWebResultWrs)(results[0]));
        }
        
        /// <remarks/>
        public void p_SysteembeheerGetDatabaseStateWrsAsync() {
            this.p_SysteembeheerGetDatabaseStateWrsAsync(null);
        }
        
        /// <remarks/>
        public void p_SysteembeheerGetDatabaseStateWrsAsync(object userState) {
            if ((this.p_SysteembeheerGetDatabaseStateWrsOperationCompleted == null)) {
                this.p_SysteembeheerGetDatabaseStateWrsOperationCompleted = new System.Threading.SendOrPostCallback(this.Onp_SysteembeheerGetDatabaseStateWrsOperationCompleted);
            }
            this.InvokeAsync("p_SysteembeheerGetDatabaseStateWrs", new object[0], this.p_SysteembeheerGetDatabaseStateWrsOperationCompleted, userState);
        }
        
        private void Onp_SysteembeheerGetDatabaseStateWrsOperationCompleted(object arg) {
            if ((this.p_SysteembeheerGetDatabaseStateWrsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.p_SysteembeheerGetDatabaseStateWrsCompleted(this, new p_SysteembeheerGetDatabaseStateWrsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.icsvertex.nl/ICS_VRZ_Request")]
    public partial class cWebResultWrs {
        
        private bool vSuccessBlnField;
        
        private string[] vResultsOblField;
        
        private bool vResultBlnField;
        
        private long vResultLngField;
        
        private System.Data.DataTable vResultDttField;
        
        private System.DateTime vTimestampDatField;
        
        /// <remarks/>
        public bool vSuccessBln {
            get {
                return this.vSuccessBlnField;
            }
            set {
                this.vSuccessBlnField = value;
            }
        }
        
        /// <remarks/>
        public string[] vResultsObl {
            get {
                return this.vResultsOblField;
            }
            set {
                this.vResultsOblField = value;
            }
        }
        
        /// <remarks/>
        public bool vResultBln {
            get {
                return this.vResultBlnField;
            }
            set {
                this.vResultBlnField = value;
            }
        }
        
        /// <remarks/>
        public long vResultLng {
            get {
                return this.vResultLngField;
            }
            set {
                this.vResultLngField = value;
            }
        }
        
        /// <remarks/>
        public System.Data.DataTable vResultDtt {
            get {
                return this.vResultDttField;
            }
            set {
                this.vResultDttField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime vTimestampDat {
            get {
                return this.vTimestampDatField;
            }
            set {
                this.vTimestampDatField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void p_OtherLabelRequestStrCompletedEventHandler(object sender, p_OtherLabelRequestStrCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class p_OtherLabelRequestStrCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal p_OtherLabelRequestStrCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void p_WebserviceBeschikbaarLngCompletedEventHandler(object sender, p_WebserviceBeschikbaarLngCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class p_WebserviceBeschikbaarLngCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal p_WebserviceBeschikbaarLngCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public long Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((long)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void p_StandaardRequestStrCompletedEventHandler(object sender, p_StandaardRequestStrCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class p_StandaardRequestStrCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal p_StandaardRequestStrCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void p_TestStrCompletedEventHandler(object sender, p_TestStrCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class p_TestStrCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal p_TestStrCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void p_PrintRequestExtendedWrsCompletedEventHandler(object sender, p_PrintRequestExtendedWrsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class p_PrintRequestExtendedWrsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal p_PrintRequestExtendedWrsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public cWebResultWrs Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((cWebResultWrs)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void p_PrintRequestWrsCompletedEventHandler(object sender, p_PrintRequestWrsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class p_PrintRequestWrsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal p_PrintRequestWrsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public cWebResultWrs Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((cWebResultWrs)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void p_SysteembeheerGetConfigurationWrsCompletedEventHandler(object sender, p_SysteembeheerGetConfigurationWrsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class p_SysteembeheerGetConfigurationWrsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal p_SysteembeheerGetConfigurationWrsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public cWebResultWrs Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((cWebResultWrs)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void p_SysteembeheerGetWebserviceStateWrsCompletedEventHandler(object sender, p_SysteembeheerGetWebserviceStateWrsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class p_SysteembeheerGetWebserviceStateWrsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal p_SysteembeheerGetWebserviceStateWrsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public cWebResultWrs Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((cWebResultWrs)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void p_SysteembeheerGetDatabaseStateWrsCompletedEventHandler(object sender, p_SysteembeheerGetDatabaseStateWrsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class p_SysteembeheerGetDatabaseStateWrsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal p_SysteembeheerGetDatabaseStateWrsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public cWebResultWrs Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((cWebResultWrs)(this.results[0]));
            }
        }
    }
}
