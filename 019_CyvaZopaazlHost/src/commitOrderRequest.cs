namespace CyvaZo.paazlHost
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class commitOrderRequest : baseWebshopElement
    {
        
        private string hashField;
        
        private long targetWebshopField;
        
        private bool targetWebshopFieldSpecified;
        
        private string orderReferenceField;

        private string pendingOrderReferenceField;

        private int totalAmountField;
        
        private string totalAmountCurrencyField;
        
        private string languageField;
        
        private string customerEmailField;
        
        private string customerPhoneNumberField;
        
        private shippingMethod shippingMethodField;
        
        private senderAddress shipperAddressField;
        
        private senderAddress returnAddressField;
        
        private shippingAddress shippingAddressField;

        public commitOrderRequest()
        {
            this.totalAmountCurrencyField = "EUR";
        }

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
                return this.targetWebshopFieldSpecified;
            }
            set
            {
                this.targetWebshopFieldSpecified = value;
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

        public string pendingOrderReference {
            get { return this.pendingOrderReferenceField; }
            set { this.pendingOrderReferenceField = value; }
        }

        public int totalAmount
        {
            get
            {
                return this.totalAmountField;
            }
            set
            {
                this.totalAmountField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("EUR")]
        public string totalAmountCurrency
        {
            get
            {
                return this.totalAmountCurrencyField;
            }
            set
            {
                this.totalAmountCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="language")]
        public string language
        {
            get
            {
                return this.languageField;
            }
            set
            {
                this.languageField = value;
            }
        }
        
        public string customerEmail
        {
            get
            {
                return this.customerEmailField;
            }
            set
            {
                this.customerEmailField = value;
            }
        }
        
        public string customerPhoneNumber
        {
            get
            {
                return this.customerPhoneNumberField;
            }
            set
            {
                this.customerPhoneNumberField = value;
            }
        }
        
        public shippingMethod shippingMethod
        {
            get
            {
                return this.shippingMethodField;
            }
            set
            {
                this.shippingMethodField = value;
            }
        }
        
        public senderAddress shipperAddress
        {
            get
            {
                return this.shipperAddressField;
            }
            set
            {
                this.shipperAddressField = value;
            }
        }
        
        public senderAddress returnAddress
        {
            get
            {
                return this.returnAddressField;
            }
            set
            {
                this.returnAddressField = value;
            }
        }
        
        public shippingAddress shippingAddress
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
