namespace CyvaZo.paazlHost
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class productsProduct
    {
        
        private string quantityField;
        
        private string packagesPerUnitField;
        
        private string matrixField;
        
        private decimal weightField;
        
        private bool weightFieldSpecified;
        
        private string widthField;
        
        private string heightField;
        
        private string lengthField;
        
        private decimal volumeField;
        
        private bool volumeFieldSpecified;
        
        private string codeField;
        
        private string descriptionField;
        
        private string countryOfManufactureField;
        
        private decimal unitPriceField;
        
        private bool unitPriceFieldSpecified;
        
        private string unitPriceCurrencyField;

        private string hsTariffCodeField;
        
        private directionType directionField;
        
        private bool directionFieldSpecified;
        
        private string processingDaysField;
        
        private bool promotionAbsoluteField;
        
        private bool promotionAbsoluteFieldSpecified;
        
        private decimal promotionField;
        
        private bool promotionFieldSpecified;

        private availableStoresStore[] availableStoresField;

        public productsProduct()
        {
            this.quantityField = "1";
            this.packagesPerUnitField = "1";
            this.unitPriceCurrencyField = "EUR";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        [System.ComponentModel.DefaultValueAttribute("1")]
        public string quantity
        {
            get
            {
                return this.quantityField;
            }
            set
            {
                this.quantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        [System.ComponentModel.DefaultValueAttribute("1")]
        public string packagesPerUnit
        {
            get
            {
                return this.packagesPerUnitField;
            }
            set
            {
                this.packagesPerUnitField = value;
            }
        }
        
        public string matrix
        {
            get
            {
                return this.matrixField;
            }
            set
            {
                this.matrixField = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weightSpecified
        {
            get
            {
                return this.weightFieldSpecified;
            }
            set
            {
                this.weightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string length
        {
            get
            {
                return this.lengthField;
            }
            set
            {
                this.lengthField = value;
            }
        }
        
        public decimal volume
        {
            get
            {
                return this.volumeField;
            }
            set
            {
                this.volumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool volumeSpecified
        {
            get
            {
                return this.volumeFieldSpecified;
            }
            set
            {
                this.volumeFieldSpecified = value;
            }
        }
        
        public string code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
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
        
        public string countryOfManufacture
        {
            get
            {
                return this.countryOfManufactureField;
            }
            set
            {
                this.countryOfManufactureField = value;
            }
        }
        
        public decimal unitPrice
        {
            get
            {
                return this.unitPriceField;
            }
            set
            {
                this.unitPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unitPriceSpecified
        {
            get
            {
                return this.unitPriceFieldSpecified;
            }
            set
            {
                this.unitPriceFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("EUR")]
        public string unitPriceCurrency
        {
            get
            {
                return this.unitPriceCurrencyField;
            }
            set
            {
                this.unitPriceCurrencyField = value;
            }
        }
        
        public string hsTariffCode
        {
            get
            {
                return this.hsTariffCodeField;
            }
            set
            {
                this.hsTariffCodeField = value;
            }
        }
        
        public directionType direction
        {
            get
            {
                return this.directionField;
            }
            set
            {
                this.directionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool directionSpecified
        {
            get
            {
                return this.directionFieldSpecified;
            }
            set
            {
                this.directionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string processingDays
        {
            get
            {
                return this.processingDaysField;
            }
            set
            {
                this.processingDaysField = value;
            }
        }
        
        public bool promotionAbsolute
        {
            get
            {
                return this.promotionAbsoluteField;
            }
            set
            {
                this.promotionAbsoluteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promotionAbsoluteSpecified
        {
            get
            {
                return this.promotionAbsoluteFieldSpecified;
            }
            set
            {
                this.promotionAbsoluteFieldSpecified = value;
            }
        }
        
        public decimal promotion
        {
            get
            {
                return this.promotionField;
            }
            set
            {
                this.promotionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promotionSpecified
        {
            get
            {
                return this.promotionFieldSpecified;
            }
            set
            {
                this.promotionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("store", IsNullable=false)]
        public availableStoresStore[] availableStores
        {
            get
            {
                return this.availableStoresField;
            }
            set
            {
                this.availableStoresField = value;
            }
        }
    }
}
