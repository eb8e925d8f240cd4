namespace CyvaZo.paazlHost
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class shippingAddress
    {
        
        private string accountNumberField;
        
        private string customerNameField;
        
        private string companyNameField;

        private string nameOtherField;

        private string streetField;
        
        private string housenumberField;
        
        private string additionField;
        
        private string[] additionalAddressLineField;
        
        private string zipcodeField;
        
        private string cityField;
        
        private string provinceField;
        
        private string countryField;
        
        private bool localAddressValidationField;
        
        private string additionalInstructionField;

        public shippingAddress()
        {
            this.countryField = "NL";
            this.localAddressValidationField = true;
        }
        
        public string accountNumber
        {
            get
            {
                return this.accountNumberField;
            }
            set
            {
                this.accountNumberField = value;
            }
        }
        
        public string customerName
        {
            get
            {
                return this.customerNameField;
            }
            set
            {
                this.customerNameField = value;
            }
        }
        
        public string companyName
        {
            get
            {
                return this.companyNameField;
            }
            set
            {
                this.companyNameField = value;
            }
        }

        public string nameOther {
            get { return this.nameOtherField; }
            set { this.nameOtherField = value; }
        }
        
        public string street
        {
            get
            {
                return this.streetField;
            }
            set
            {
                this.streetField = value;
            }
        }
        
        public string housenumber
        {
            get
            {
                return this.housenumberField;
            }
            set
            {
                this.housenumberField = value;
            }
        }
        
        public string addition
        {
            get
            {
                return this.additionField;
            }
            set
            {
                this.additionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("additionalAddressLine")]
        public string[] additionalAddressLine
        {
            get
            {
                return this.additionalAddressLineField;
            }
            set
            {
                this.additionalAddressLineField = value;
            }
        }
        
        public string zipcode
        {
            get
            {
                return this.zipcodeField;
            }
            set
            {
                this.zipcodeField = value;
            }
        }
        
        public string city
        {
            get
            {
                return this.cityField;
            }
            set
            {
                this.cityField = value;
            }
        }
        
        public string province
        {
            get
            {
                return this.provinceField;
            }
            set
            {
                this.provinceField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("NL")]
        public string country
        {
            get
            {
                return this.countryField;
            }
            set
            {
                this.countryField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool localAddressValidation
        {
            get
            {
                return this.localAddressValidationField;
            }
            set
            {
                this.localAddressValidationField = value;
            }
        }
        
        public string additionalInstruction
        {
            get
            {
                return this.additionalInstructionField;
            }
            set
            {
                this.additionalInstructionField = value;
            }
        }
    }
}
