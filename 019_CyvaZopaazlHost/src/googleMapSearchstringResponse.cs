using System;
using System.Xml.Serialization;

namespace CyvaZo.paazlHost
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.paazl.com/schemas/matrix")]
    public class googleMapSearchstringResponse
    {

        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("error", typeof(errorType))]
        [System.Xml.Serialization.XmlElementAttribute("searchstring", typeof(string))]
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
