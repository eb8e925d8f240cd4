namespace CyvaZo.paazlHost
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class changeOrderRequest : baseWebshopElement
    {
        
        private string hashField;
        
        private long targetWebshopField;
        
        private bool targetWebshopSpecifiedField;
        
        private string orderReferenceField;
        
        private changeShippingAddress shippingAddressField;
        
        public string hash
        {
            get
            {
                return this.hashField;
            }
            set
            {
                this.hashField = value;
            }
        }
        
        public long targetWebshop
        {
            get
            {
                return this.targetWebshopField;
            }
            set
            {
                this.targetWebshopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetWebshopSpecified
        {
            get
            {
                return this.targetWebshopSpecifiedField;
            }
            set
            {
                this.targetWebshopSpecifiedField = value;
            }
        }
        
        public string orderReference
        {
            get
            {
                return this.orderReferenceField;
            }
            set
            {
                this.orderReferenceField = value;
            }
        }
        
        public changeShippingAddress shippingAddress
        {
            get
            {
                return this.shippingAddressField;
            }
            set
            {
                this.shippingAddressField = value;
            }
        }
    }
}
