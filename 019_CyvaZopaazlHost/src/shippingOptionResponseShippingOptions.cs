namespace CyvaZo.paazlHost
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class shippingOptionResponseShippingOptions
    {
        
        private shippingOptionResponseShippingOptionsShippingOption[] shippingOptionField;
        
        [System.Xml.Serialization.XmlElementAttribute("shippingOption")]
        public shippingOptionResponseShippingOptionsShippingOption[] shippingOption
        {
            get
            {
                return this.shippingOptionField;
            }
            set
            {
                this.shippingOptionField = value;
            }
        }
    }
}
