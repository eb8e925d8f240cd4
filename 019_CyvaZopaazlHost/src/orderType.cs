namespace CyvaZo.paazlHost
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.paazl.com/schemas/matrix")]
    public class orderType
    {
        
        private string orderReferenceField;
        
        private long targetWebshopField;
        
        private bool targetWebshopSpecifiedField;
        
        private string hashField;
        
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
    }
}
