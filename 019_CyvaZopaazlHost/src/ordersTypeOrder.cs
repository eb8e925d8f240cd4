using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace CyvaZo.paazlHost
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.paazl.com/schemas/matrix")]
    public class ordersTypeOrder
    {

        private System.DateTime createDateField;

        private System.DateTime lastModificationDateField;

        private string orderReferenceField;

        private orderStatusType statusField;

        private string distributorField;

        private string shippingOptionField;

        private string companyNameField;

        private string nameField;

        private string nameOtherField;

        private addressType shipToAddressField;

        private servicePointDetailsType servicePointDetailsField;

        private string emailAddressField;

        private string phoneNumberField;

        private System.DateTime expectedDeliveryDateField;

        private bool expectedDeliveryDateFieldSpecified;

        private timeRangeType expectedDeliveryTimeFrameField;

        private System.DateTime preferredDeliveryDateField;

        private bool preferredDeliveryDateFieldSpecified;

        private bool preferredDateChosenField;

        private ordersTypeOrderLabel[] labelField;

        public ordersTypeOrder()
        {
            this.preferredDateChosenField = false;
        }

        public System.DateTime createDate
        {
            get
            {
                return this.createDateField;
            }
            set
            {
                this.createDateField = value;
            }
        }

        public System.DateTime lastModificationDate
        {
            get
            {
                return this.lastModificationDateField;
            }
            set
            {
                this.lastModificationDateField = value;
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

        public orderStatusType status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        public string distributor
        {
            get
            {
                return this.distributorField;
            }
            set
            {
                this.distributorField = value;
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

        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public string nameOther
        {
            get
            {
                return this.nameOtherField;
            }
            set
            {
                this.nameOtherField = value;
            }
        }

        public addressType shipToAddress
        {
            get
            {
                return this.shipToAddressField;
            }
            set
            {
                this.shipToAddressField = value;
            }
        }

        public servicePointDetailsType servicePointDetails
        {
            get
            {
                return this.servicePointDetailsField;
            }
            set
            {
                this.servicePointDetailsField = value;
            }
        }

        public string emailAddress
        {
            get
            {
                return this.emailAddressField;
            }
            set
            {
                this.emailAddressField = value;
            }
        }

        public string phoneNumber
        {
            get
            {
                return this.phoneNumberField;
            }
            set
            {
                this.phoneNumberField = value;
            }
        }

        public System.DateTime expectedDeliveryDate
        {
            get
            {
                return this.expectedDeliveryDateField;
            }
            set
            {
                this.expectedDeliveryDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expectedDeliveryDateSpecified
        {
            get
            {
                return this.expectedDeliveryDateFieldSpecified;
            }
            set
            {
                this.expectedDeliveryDateFieldSpecified = value;
            }
        }

        public timeRangeType expectedDeliveryTimeFrame
        {
            get
            {
                return this.expectedDeliveryTimeFrameField;
            }
            set
            {
                this.expectedDeliveryTimeFrameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime preferredDeliveryDate
        {
            get
            {
                return this.preferredDeliveryDateField;
            }
            set
            {
                this.preferredDeliveryDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool preferredDeliveryDateSpecified
        {
            get
            {
                return this.preferredDeliveryDateFieldSpecified;
            }
            set
            {
                this.preferredDeliveryDateFieldSpecified = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool preferredDateChosen
        {
            get
            {
                return this.preferredDateChosenField;
            }
            set
            {
                this.preferredDateChosenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("label")]
        public ordersTypeOrderLabel[] label
        {
            get
            {
                return this.labelField;
            }
            set
            {
                this.labelField = value;
            }
        }
    }
}
