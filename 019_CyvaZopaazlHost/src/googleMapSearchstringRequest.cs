using System.ComponentModel;
using System.Xml.Serialization;

namespace CyvaZo.paazlHost
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.paazl.com/schemas/matrix")]
    public class googleMapSearchstringRequest : baseWebshopElement
    {

        private string hashField;

        private long targetWebshopField;

        private bool targetWebshopFieldSpecified;

        private string orderReferenceField;

        private string shippingOptionField;

        private string postcodeField;

        private string countryField;

        private int servicepointField;

        public googleMapSearchstringRequest()
        {
            this.countryField = "NL";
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
                return this.targetWebshopFieldSpecified;
            }
            set
            {
                this.targetWebshopFieldSpecified = value;
            }
        }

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

        public string shippingOption
        {
            get
            {
                return this.shippingOptionField;
            }
            set
            {
                this.shippingOptionField = value;
            }
        }

        public string postcode
        {
            get
            {
                return this.postcodeField;
            }
            set
            {
                this.postcodeField = value;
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

        public int servicepoint
        {
            get
            {
                return this.servicepointField;
            }
            set
            {
                this.servicepointField = value;
            }
        }
    }
}
