using System.Xml.Serialization;

namespace CyvaZo.paazlHost
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.paazl.com/schemas/matrix")]
    public class generateReturnLabelType : baseWebshopElement
    {
        private string hashField;
        private long targetWebshopField;
        private bool targetWebshopFieldSpecified;
        private string orderReferenceField;
        private labelProducts labelProductsField;
        private string shippingOptionField;
        private bool includeMetaDataField;
        private bool includeMetaDataFieldSpecified;
        private bool includeTrackingUrlField;
        private bool includeTrackingUrlFieldSpecified;
        public string hash
        {
            get { return this.hashField; }
            set { this.hashField = value; }
        }

        public long targetWebshop
        {
            get { return this.targetWebshopField; }
            set { this.targetWebshopField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetWebshopSpecified
        {
            get { return this.targetWebshopFieldSpecified; }
            set { this.targetWebshopFieldSpecified = value; }
        }

        public string orderReference
        {
            get { return this.orderReferenceField; }
            set { this.orderReferenceField = value; }
        }

        public labelProducts labelProducts
        {
            get { return this.labelProductsField; }
            set { this.labelProductsField = value; }
        }

        public string shippingOption
        {
            get { return this.shippingOptionField; }
            set { this.shippingOptionField = value; }
        }

        public bool includeMetaData
        {
            get { return this.includeMetaDataField; }
            set { this.includeMetaDataField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeMetaDataSpecified
        {
            get { return this.includeMetaDataFieldSpecified; }
            set { this.includeMetaDataFieldSpecified = value; }
        }

        public bool includeTrackingUrl
        {
            get { return this.includeTrackingUrlField; }
            set { this.includeTrackingUrlField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeTrackingUrlSpecified
        {
            get { return this.includeTrackingUrlFieldSpecified; }
            set { this.includeTrackingUrlFieldSpecified = value; }
        }
    }
}
