namespace CyvaZo.paazlHost
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class batchStatusResponse
    {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("batch", typeof(batchStatusType))]
        [System.Xml.Serialization.XmlElementAttribute("error", typeof(errorType))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }
}
