using System.Xml.Serialization;

namespace CyvaZo.paazlHost
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.paazl.com/schemas/matrix")]
    public class generateReturnLabelsType : baseWebshopElement
    {
        private returnLabelsOrderType[] orderField;
        private bool includeMetaDataField;
        private bool includeMetaDataFieldSpecified;
        private bool includeTrackingUrlField;
        private bool includeTrackingUrlFieldSpecified;
        [System.Xml.Serialization.XmlElementAttribute("order")]
        public returnLabelsOrderType[] order
        {
            get { return this.orderField; }
            set { this.orderField = value; }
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
