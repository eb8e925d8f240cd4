namespace CyvaZo.paazlHost
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class generatePdfLabelsRequest : baseWebshopElement
    {
        
        private printerType printerField;
        
        private orderType[] orderField;
        
        private bool includeMetaDataField;
        
        private bool includeMetaDataFieldSpecified;
        
        private bool includeTrackingUrlField;
        
        private bool includeTrackingUrlFieldSpecified;
        
        public generatePdfLabelsRequest()
        {
            this.printerField = printerType.zebra;
        }
        
        [System.ComponentModel.DefaultValueAttribute(printerType.zebra)]
        public printerType printer
        {
            get
            {
                return this.printerField;
            }
            set
            {
                this.printerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("order")]
        public orderType[] order
        {
            get
            {
                return this.orderField;
            }
            set
            {
                this.orderField = value;
            }
        }
        
        public bool includeMetaData
        {
            get
            {
                return this.includeMetaDataField;
            }
            set
            {
                this.includeMetaDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeMetaDataSpecified
        {
            get
            {
                return this.includeMetaDataFieldSpecified;
            }
            set
            {
                this.includeMetaDataFieldSpecified = value;
            }
        }
        
        public bool includeTrackingUrl
        {
            get
            {
                return this.includeTrackingUrlField;
            }
            set
            {
                this.includeTrackingUrlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeTrackingUrlSpecified
        {
            get
            {
                return this.includeTrackingUrlFieldSpecified;
            }
            set
            {
                this.includeTrackingUrlFieldSpecified = value;
            }
        }
    }
}
