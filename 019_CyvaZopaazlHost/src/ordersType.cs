using System.Xml.Serialization;

namespace CyvaZo.paazlHost
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.paazl.com/schemas/matrix")]
    public class ordersType : baseWebshopElement
    {
        private string pageField;
        private bool hasNextPageField;
        private string webshopNameField;
        private ordersTypeOrder[] orderField;
        [System.Xml.Serialization.XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string page
        {
            get { return this.pageField; }
            set { this.pageField = value; }
        }

        public bool hasNextPage
        {
            get { return this.hasNextPageField; }
            set { this.hasNextPageField = value; }
        }

        public string webshopName
        {
            get { return this.webshopNameField; }
            set { this.webshopNameField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("order")]
        public ordersTypeOrder[] order
        {
            get { return this.orderField; }
            set { this.orderField = value; }
        }
    }
}
