namespace CyvaZo.paazlHost
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="OrderServiceSoapBinding", Namespace="http://www.paazl.com/schemas/matrix")]
    public class OrderService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("orderResponse", Namespace="http://www.paazl.com/schemas/matrix")]
        public orderSaveResponseType order([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.paazl.com/schemas/matrix")] orderRequest orderRequest)
        {
            object[] results = this.Invoke("order", new object[] {
                        orderRequest});
            return ((orderSaveResponseType)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("shippingOptionResponse", Namespace="http://www.paazl.com/schemas/matrix")]
        public shippingOptionResponse shippingOption([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.paazl.com/schemas/matrix")] shippingOptionRequest shippingOptionRequest)
        {
            object[] results = this.Invoke("shippingOption", new object[] {
                        shippingOptionRequest});
            return ((shippingOptionResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("commitOrderResponse", Namespace="http://www.paazl.com/schemas/matrix")]
        public orderSaveResponseType commitOrder([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.paazl.com/schemas/matrix")] commitOrderRequest commitOrderRequest)
        {
            object[] results = this.Invoke("commitOrder", new object[] {
                        commitOrderRequest});
            return ((orderSaveResponseType)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("changeOrderResponse", Namespace="http://www.paazl.com/schemas/matrix")]
        public orderSaveResponseType changeOrder([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.paazl.com/schemas/matrix")] changeOrderRequest changeOrderRequest)
        {
            object[] results = this.Invoke("changeOrder", new object[] {
                        changeOrderRequest});
            return ((orderSaveResponseType)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("generateImageLabelsResponse", Namespace="http://www.paazl.com/schemas/matrix")]
        public generateImageLabelsResponse generateImageLabels([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.paazl.com/schemas/matrix")] generateImageLabelsRequest generateImageLabelsRequest)
        {
            object[] results = this.Invoke("generateImageLabels", new object[] {
                        generateImageLabelsRequest});
            return ((generateImageLabelsResponse)(results[0]));
        }
    }
}
