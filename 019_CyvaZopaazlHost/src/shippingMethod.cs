namespace CyvaZo.paazlHost
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class shippingMethod
    {
        
        private deliveryTypeType typeField;
        
        private string distributorField;
        
        private string contractField;
        
        private string identifierField;
        
        private string optionField;
        
        private returnContractType returnContractField;
        
        private string servicepointAccountNumberField;
        
        private string servicepointNotificationEmailField;
        
        private string servicepointNotificationMobileField;
        
        private double priceField;
        
        private bool priceFieldSpecified;
        
        private shippingPaymentType shippingPaymentTypeField;
        
        private bool shippingPaymentTypeFieldSpecified;
        
        private string billingAccountNumberField;
        
        private string invoiceNumberField;
        
        private decimal packagingWeightField;
        
        private bool packagingWeightFieldSpecified;
        
        private decimal customsValueField;
        
        private bool customsValueFieldSpecified;
        
        private string customsValueCurrencyField;
        
        private dutiesPaymentType dutiesPaymentTypeField;
        
        private bool dutiesPaymentTypeFieldSpecified;
        
        private string dutiesAccountNumberField;
        
        private decimal orderWeightField;
        
        private bool orderWeightFieldSpecified;
        
        private int assuredAmountField;
        
        private bool assuredAmountFieldSpecified;
        
        private string assuredAmountCurrencyField;
        
        private int colloField;
        
        private bool colloFieldSpecified;
        
        private string packageCountField;
        
        private int maxLabelsField;
        
        private bool maxLabelsFieldSpecified;
        
        private packagingTypeType packagingTypeField;
        
        private bool packagingTypeFieldSpecified;
        
        private System.DateTime preferredDeliveryDateField;
        
        private bool preferredDeliveryDateFieldSpecified;
        
        private bool preferredDateChosenField;
        
        private string descriptionField;

        public shippingMethod()
        {
            this.customsValueCurrencyField = "EUR";
            this.assuredAmountCurrencyField = "EUR";
            this.preferredDateChosenField = false;
        }
        
        public deliveryTypeType type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        
        public string distributor
        {
            get
            {
                return this.distributorField;
            }
            set
            {
                this.distributorField = value;
            }
        }
        
        public string contract
        {
            get
            {
                return this.contractField;
            }
            set
            {
                this.contractField = value;
            }
        }
        
        public string identifier
        {
            get
            {
                return this.identifierField;
            }
            set
            {
                this.identifierField = value;
            }
        }
        
        public string option
        {
            get
            {
                return this.optionField;
            }
            set
            {
                this.optionField = value;
            }
        }
        
        public returnContractType returnContract
        {
            get
            {
                return this.returnContractField;
            }
            set
            {
                this.returnContractField = value;
            }
        }
        
        public string servicepointAccountNumber
        {
            get
            {
                return this.servicepointAccountNumberField;
            }
            set
            {
                this.servicepointAccountNumberField = value;
            }
        }
        
        public string servicepointNotificationEmail
        {
            get
            {
                return this.servicepointNotificationEmailField;
            }
            set
            {
                this.servicepointNotificationEmailField = value;
            }
        }
        
        public string servicepointNotificationMobile
        {
            get
            {
                return this.servicepointNotificationMobileField;
            }
            set
            {
                this.servicepointNotificationMobileField = value;
            }
        }
        
        public double price
        {
            get
            {
                return this.priceField;
            }
            set
            {
                this.priceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool priceSpecified
        {
            get
            {
                return this.priceFieldSpecified;
            }
            set
            {
                this.priceFieldSpecified = value;
            }
        }
        
        public shippingPaymentType shippingPaymentType
        {
            get
            {
                return this.shippingPaymentTypeField;
            }
            set
            {
                this.shippingPaymentTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shippingPaymentTypeSpecified
        {
            get
            {
                return this.shippingPaymentTypeFieldSpecified;
            }
            set
            {
                this.shippingPaymentTypeFieldSpecified = value;
            }
        }
        
        public string billingAccountNumber
        {
            get
            {
                return this.billingAccountNumberField;
            }
            set
            {
                this.billingAccountNumberField = value;
            }
        }
        
        public string invoiceNumber
        {
            get
            {
                return this.invoiceNumberField;
            }
            set
            {
                this.invoiceNumberField = value;
            }
        }
        
        public decimal packagingWeight
        {
            get
            {
                return this.packagingWeightField;
            }
            set
            {
                this.packagingWeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool packagingWeightSpecified
        {
            get
            {
                return this.packagingWeightFieldSpecified;
            }
            set
            {
                this.packagingWeightFieldSpecified = value;
            }
        }
        
        public decimal customsValue
        {
            get
            {
                return this.customsValueField;
            }
            set
            {
                this.customsValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool customsValueSpecified
        {
            get
            {
                return this.customsValueFieldSpecified;
            }
            set
            {
                this.customsValueFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("EUR")]
        public string customsValueCurrency
        {
            get
            {
                return this.customsValueCurrencyField;
            }
            set
            {
                this.customsValueCurrencyField = value;
            }
        }
        
        public dutiesPaymentType dutiesPaymentType
        {
            get
            {
                return this.dutiesPaymentTypeField;
            }
            set
            {
                this.dutiesPaymentTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dutiesPaymentTypeSpecified
        {
            get
            {
                return this.dutiesPaymentTypeFieldSpecified;
            }
            set
            {
                this.dutiesPaymentTypeFieldSpecified = value;
            }
        }
        
        public string dutiesAccountNumber
        {
            get
            {
                return this.dutiesAccountNumberField;
            }
            set
            {
                this.dutiesAccountNumberField = value;
            }
        }
        
        public decimal orderWeight
        {
            get
            {
                return this.orderWeightField;
            }
            set
            {
                this.orderWeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderWeightSpecified
        {
            get
            {
                return this.orderWeightFieldSpecified;
            }
            set
            {
                this.orderWeightFieldSpecified = value;
            }
        }
        
        public int assuredAmount
        {
            get
            {
                return this.assuredAmountField;
            }
            set
            {
                this.assuredAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assuredAmountSpecified
        {
            get
            {
                return this.assuredAmountFieldSpecified;
            }
            set
            {
                this.assuredAmountFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("EUR")]
        public string assuredAmountCurrency
        {
            get
            {
                return this.assuredAmountCurrencyField;
            }
            set
            {
                this.assuredAmountCurrencyField = value;
            }
        }
        
        public int collo
        {
            get
            {
                return this.colloField;
            }
            set
            {
                this.colloField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colloSpecified
        {
            get
            {
                return this.colloFieldSpecified;
            }
            set
            {
                this.colloFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string packageCount
        {
            get
            {
                return this.packageCountField;
            }
            set
            {
                this.packageCountField = value;
            }
        }
        
        public int maxLabels
        {
            get
            {
                return this.maxLabelsField;
            }
            set
            {
                this.maxLabelsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxLabelsSpecified
        {
            get
            {
                return this.maxLabelsFieldSpecified;
            }
            set
            {
                this.maxLabelsFieldSpecified = value;
            }
        }
        
        public packagingTypeType packagingType
        {
            get
            {
                return this.packagingTypeField;
            }
            set
            {
                this.packagingTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool packagingTypeSpecified
        {
            get
            {
                return this.packagingTypeFieldSpecified;
            }
            set
            {
                this.packagingTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime preferredDeliveryDate
        {
            get
            {
                return this.preferredDeliveryDateField;
            }
            set
            {
                this.preferredDeliveryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool preferredDeliveryDateSpecified
        {
            get
            {
                return this.preferredDeliveryDateFieldSpecified;
            }
            set
            {
                this.preferredDeliveryDateFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool preferredDateChosen
        {
            get
            {
                return this.preferredDateChosenField;
            }
            set
            {
                this.preferredDateChosenField = value;
            }
        }
        
        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
    }
}
