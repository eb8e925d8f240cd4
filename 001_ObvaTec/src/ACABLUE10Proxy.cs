/*
 * Sends a transaction or function XML for a subsidiary to the Blue10 SOAP service. ACABLUE10Proxy
 * keeps the endpoint URL and the user, password and domain between calls. LoadTransactionEx builds
 * a fresh Blue10Service from them on every call, invokes LoadTransaction and reports the outcome
 * as a bool. The answer, or a fault's detail, comes back through the ref argument, and the error
 * text through LastErrorMessage.
 */
namespace CynoRio {
    using System;
    using System.Net;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Client of the Blue10 web service that ObvaTec forwards to: loads a transaction or function
    /// XML for a subsidiary into Blue10 with the configured URL and credentials.
    /// </summary>
    public class ACABLUE10Proxy {
        
        /// <summary>
        /// Empty until set; it is copied into the client's Url on each LoadTransactionEx call, so
        /// set it before the first call.
        /// </summary>
        private string url = string.Empty;
        
        private string user = string.Empty;
        
        /// <summary>
        /// Together with user and domain, it builds the NetworkCredential at call time, so a change
        /// applies from the next call on.
        /// </summary>
        private string pw = string.Empty;
        
        private string domain = string.Empty;
        
        /// <summary>
        /// Cleared at the start of every LoadTransactionEx call, so it only ever describes the most
        /// recent call.
        /// </summary>
        private string lastErrorMessage = string.Empty;
        
        public string setURL {
            get { return url; }
            set { url = value; }
        }
        
        public string setUser {
            get { return user; }
            set { user = value; }
        }
        
        public string setPW {
            get { return pw; }
            set { pw = value; }
        }
        
        public string setDomain {
            get { return domain; }
            set { domain = value; }
        }
        
        public string LastErrorMessage {
            get { return lastErrorMessage; }
            set { lastErrorMessage = value; }
        }
        
        /// <summary>
        /// True with the service's answer in responsemessage; false with the reason in
        /// LastErrorMessage and the fault's detail, if any, in responsemessage.
        /// </summary>
        public bool LoadTransactionEx(string subsidiary, string efunction, string b10functionxml, ref string responsemessage) {
            // Without this reset, a successful call would still show the error text of an earlier
            // failure.
            lastErrorMessage = string.Empty;
            try {
                // The using block disposes the client after each call, so no connection state is
                // carried from one call to the next.
                using (Blue10Service service = new Blue10Service()) {
                    service.Url = url;
                    service.Credentials = new NetworkCredential(user, pw, domain);
                    // responsemessage is written only when the call returns; an exception leaves
                    // the caller's value in place unless the SOAP fault branch replaces it.
                    responsemessage = service.LoadTransaction(subsidiary, efunction, b10functionxml);
                }
                return true;
            }
            catch (SoapException ex) {
                lastErrorMessage = ex.Message;
                // Detail can be null; in that case responsemessage keeps whatever the caller
                // passed in.
                if (ex.Detail != null) {
                    responsemessage = ex.Detail.InnerText;
                }
            }
            catch (Exception ex) {
                // Transport failures, a bad URL or credential errors land here; only the message
                // is kept, and responsemessage is left unchanged.
                lastErrorMessage = ex.Message;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Blue10ServiceSoap", Namespace="http://www.blue10.com/webservices/")]
    public partial class Blue10Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.blue10.com/webservices/LoadTransaction", RequestNamespace="http://www.blue10.com/webservices/", ResponseNamespace="http://www.blue10.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string LoadTransaction(string subsidiary, string efunction, string b10functionxml) {
            // Invoke serialises the arguments in this order as the wrapped literal SOAP body, so
            // the array must match the parameter order of LoadTransaction.
            object[] results = this.Invoke("LoadTransaction", new object[] {
                        subsidiary,
                        efunction,
                        b10functionxml});
            // The first element of the result array holds the operation's return value.
            return ((string)(results[0]));
        }
    }
}
