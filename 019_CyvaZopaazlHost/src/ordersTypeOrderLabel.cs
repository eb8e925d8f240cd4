using System;
using System.Xml.Serialization;

namespace CyvaZo.paazlHost
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.paazl.com/schemas/matrix")]
    public class ordersTypeOrderLabel
    {

        private System.DateTime createDateField;

        private System.DateTime deliveryDateField;

        private bool deliveryDateFieldSpecified;

        private labelStatusType statusField;

        private string barcodeField;

        private string trackingNumberField;

        private System.DateTime expectedDeliveryDateField;

        private bool expectedDeliveryDateFieldSpecified;

        private timeRangeType expectedDeliveryTimeFrameField;

        private carrierStatusHistoryType carrierStatusField;

        private string deliveryInformationField;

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

        public System.DateTime deliveryDate
        {
            get
            {
                return this.deliveryDateField;
            }
            set
            {
                this.deliveryDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deliveryDateSpecified
        {
            get
            {
                return this.deliveryDateFieldSpecified;
            }
            set
            {
                this.deliveryDateFieldSpecified = value;
            }
        }

        public labelStatusType status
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

        public string barcode
        {
            get
            {
                return this.barcodeField;
            }
            set
            {
                this.barcodeField = value;
            }
        }

        public string trackingNumber
        {
            get
            {
                return this.trackingNumberField;
            }
            set
            {
                this.trackingNumberField = value;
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

        public carrierStatusHistoryType carrierStatus
        {
            get
            {
                return this.carrierStatusField;
            }
            set
            {
                this.carrierStatusField = value;
            }
        }

        public string deliveryInformation
        {
            get
            {
                return this.deliveryInformationField;
            }
            set
            {
                this.deliveryInformationField = value;
            }
        }
    }
}
