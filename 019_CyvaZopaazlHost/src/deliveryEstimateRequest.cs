namespace CyvaZo.paazlHost
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class deliveryEstimateRequest : baseWebshopElement
    {
        
        private string hashField;
        
        private long targetWebshopField;
        
        private bool targetWebshopFieldSpecified;
        
        private string orderReferenceField;
        
        private string shippingOptionField;
        
        private decimal weightField;
        
        private decimal valueField;
        
        private string valueCurrencyField;
        
        private string senderCountryField;
        
        private string senderCityField;
        
        private string senderPostcodeField;
        
        private string consigneeCountryField;
        
        private string consigneeCityField;
        
        private string consigneePostcodeField;
        
        public deliveryEstimateRequest()
        {
            this.valueCurrencyField = "EUR";
            this.senderCountryField = "NL";
            this.consigneeCountryField = "NL";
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
        
        public string shippingOption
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
        
        public decimal weight
        {
            get
            {
                return this.weightField;
            }
            set
            {
                this.weightField = value;
            }
        }
        
        public decimal value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("EUR")]
        public string valueCurrency
        {
            get
            {
                return this.valueCurrencyField;
            }
            set
            {
                this.valueCurrencyField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("NL")]
        public string senderCountry
        {
            get
            {
                return this.senderCountryField;
            }
            set
            {
                this.senderCountryField = value;
            }
        }
        
        public string senderCity
        {
            get
            {
                return this.senderCityField;
            }
            set
            {
                this.senderCityField = value;
            }
        }
        
        public string senderPostcode
        {
            get
            {
                return this.senderPostcodeField;
            }
            set
            {
                this.senderPostcodeField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("NL")]
        public string consigneeCountry
        {
            get
            {
                return this.consigneeCountryField;
            }
            set
            {
                this.consigneeCountryField = value;
            }
        }
        
        public string consigneeCity
        {
            get
            {
                return this.consigneeCityField;
            }
            set
            {
                this.consigneeCityField = value;
            }
        }
        
        public string consigneePostcode
        {
            get
            {
                return this.consigneePostcodeField;
            }
            set
            {
                this.consigneePostcodeField = value;
            }
        }
    }
}
