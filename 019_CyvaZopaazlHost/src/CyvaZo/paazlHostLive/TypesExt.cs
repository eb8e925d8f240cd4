using System;
using System.Xml.Serialization;

namespace CyvaZo.paazlHostLive
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.paazl.com/schemas/matrix")]
    public class getExistingLabelType : baseWebshopElement {
        
        private string hashField;
        
        private long targetWebshopField;
        
        private bool targetWebshopFieldSpecified;
        
        private string orderReferenceField;
        
        private string barcodeField;
        
        private bool includeMetaDataField;
        
        private bool includeMetaDataFieldSpecified;
        
        private bool includeTrackingUrlField;
        
        private bool includeTrackingUrlFieldSpecified;
        
        public string hash {
            get {
                return this.hashField;
            }
            set {
                this.hashField = value;
            }
        }
        
        public long targetWebshop {
            get {
                return this.targetWebshopField;
            }
            set {
                this.targetWebshopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetWebshopSpecified {
            get {
                return this.targetWebshopFieldSpecified;
            }
            set {
                this.targetWebshopFieldSpecified = value;
            }
        }
        
        public string orderReference {
            get {
                return this.orderReferenceField;
            }
            set {
                this.orderReferenceField = value;
            }
        }
        
        public string barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
        
        public bool includeMetaData {
            get {
                return this.includeMetaDataField;
            }
            set {
                this.includeMetaDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeMetaDataSpecified {
            get {
                return this.includeMetaDataFieldSpecified;
            }
            set {
                this.includeMetaDataFieldSpecified = value;
            }
        }
        
        public bool includeTrackingUrl {
            get {
                return this.includeTrackingUrlField;
            }
            set {
                this.includeTrackingUrlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeTrackingUrlSpecified {
            get {
                return this.includeTrackingUrlFieldSpecified;
            }
            set {
                this.includeTrackingUrlFieldSpecified = value;
            }
        }
    }
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.paazl.com/schemas/matrix")]
    public class getExistingLabelsType : baseWebshopElement {
        
        private existingLabelType[] labelField;
        
        private bool includeMetaDataField;
        
        private bool includeMetaDataFieldSpecified;
        
        private bool includeTrackingUrlField;
        
        private bool includeTrackingUrlFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("label")]
        public existingLabelType[] label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        public bool includeMetaData {
            get {
                return this.includeMetaDataField;
            }
            set {
                this.includeMetaDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeMetaDataSpecified {
            get {
                return this.includeMetaDataFieldSpecified;
            }
            set {
                this.includeMetaDataFieldSpecified = value;
            }
        }
        
        public bool includeTrackingUrl {
            get {
                return this.includeTrackingUrlField;
            }
            set {
                this.includeTrackingUrlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeTrackingUrlSpecified {
            get {
                return this.includeTrackingUrlFieldSpecified;
            }
            set {
                this.includeTrackingUrlFieldSpecified = value;
            }
        }
    }
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.paazl.com/schemas/matrix")]
    public class generateReturnLabelType : baseWebshopElement {
        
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
        
        public string hash {
            get {
                return this.hashField;
            }
            set {
                this.hashField = value;
            }
        }
        
        public long targetWebshop {
            get {
                return this.targetWebshopField;
            }
            set {
                this.targetWebshopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetWebshopSpecified {
            get {
                return this.targetWebshopFieldSpecified;
            }
            set {
                this.targetWebshopFieldSpecified = value;
            }
        }
        
        public string orderReference {
            get {
                return this.orderReferenceField;
            }
            set {
                this.orderReferenceField = value;
            }
        }
        
        public labelProducts labelProducts {
            get {
                return this.labelProductsField;
            }
            set {
                this.labelProductsField = value;
            }
        }
        
        public string shippingOption {
            get {
                return this.shippingOptionField;
            }
            set {
                this.shippingOptionField = value;
            }
        }
        
        public bool includeMetaData {
            get {
                return this.includeMetaDataField;
            }
            set {
                this.includeMetaDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeMetaDataSpecified {
            get {
                return this.includeMetaDataFieldSpecified;
            }
            set {
                this.includeMetaDataFieldSpecified = value;
            }
        }
        
        public bool includeTrackingUrl {
            get {
                return this.includeTrackingUrlField;
            }
            set {
                this.includeTrackingUrlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeTrackingUrlSpecified {
            get {
                return this.includeTrackingUrlFieldSpecified;
            }
            set {
                this.includeTrackingUrlFieldSpecified = value;
            }
        }
    }
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.paazl.com/schemas/matrix")]
    public class generateReturnLabelsType : baseWebshopElement {
        
        private returnLabelsOrderType[] orderField;
        
        private bool includeMetaDataField;
        
        private bool includeMetaDataFieldSpecified;
        
        private bool includeTrackingUrlField;
        
        private bool includeTrackingUrlFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("order")]
        public returnLabelsOrderType[] order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        public bool includeMetaData {
            get {
                return this.includeMetaDataField;
            }
            set {
                this.includeMetaDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeMetaDataSpecified {
            get {
                return this.includeMetaDataFieldSpecified;
            }
            set {
                this.includeMetaDataFieldSpecified = value;
            }
        }
        
        public bool includeTrackingUrl {
            get {
                return this.includeTrackingUrlField;
            }
            set {
                this.includeTrackingUrlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeTrackingUrlSpecified {
            get {
                return this.includeTrackingUrlFieldSpecified;
            }
            set {
                this.includeTrackingUrlFieldSpecified = value;
            }
        }
    }
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.paazl.com/schemas/matrix")]
    public class baseCheckoutRequestType : baseWebshopElement {
        
        private string hashField;
        
        private long targetWebshopField;
        
        private bool targetWebshopFieldSpecified;
        
        private string orderReferenceField;
        
        public string hash {
            get {
                return this.hashField;
            }
            set {
                this.hashField = value;
            }
        }
        
        public long targetWebshop {
            get {
                return this.targetWebshopField;
            }
            set {
                this.targetWebshopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetWebshopSpecified {
            get {
                return this.targetWebshopFieldSpecified;
            }
            set {
                this.targetWebshopFieldSpecified = value;
            }
        }
        
        public string orderReference {
            get {
                return this.orderReferenceField;
            }
            set {
                this.orderReferenceField = value;
            }
        }
    }
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.paazl.com/schemas/matrix")]
    public class ordersType : baseWebshopElement {
        
        private string pageField;
        
        private bool hasNextPageField;
        
        private string webshopNameField;
        
        private ordersTypeOrder[] orderField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string page {
            get {
                return this.pageField;
            }
            set {
                this.pageField = value;
            }
        }
        
        public bool hasNextPage {
            get {
                return this.hasNextPageField;
            }
            set {
                this.hasNextPageField = value;
            }
        }
        
        public string webshopName {
            get {
                return this.webshopNameField;
            }
            set {
                this.webshopNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("order")]
        public ordersTypeOrder[] order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
    }
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class ordersTypeOrder {
        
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
        
        public ordersTypeOrder() {
            this.preferredDateChosenField = false;
        }
        
        public System.DateTime createDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
            }
        }
        
        public System.DateTime lastModificationDate {
            get {
                return this.lastModificationDateField;
            }
            set {
                this.lastModificationDateField = value;
            }
        }
        
        public string orderReference {
            get {
                return this.orderReferenceField;
            }
            set {
                this.orderReferenceField = value;
            }
        }
        
        public orderStatusType status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string distributor {
            get {
                return this.distributorField;
            }
            set {
                this.distributorField = value;
            }
        }
        
        public string shippingOption {
            get {
                return this.shippingOptionField;
            }
            set {
                this.shippingOptionField = value;
            }
        }
        
        public string companyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string nameOther {
            get {
                return this.nameOtherField;
            }
            set {
                this.nameOtherField = value;
            }
        }
        
        public addressType shipToAddress {
            get {
                return this.shipToAddressField;
            }
            set {
                this.shipToAddressField = value;
            }
        }
        
        public servicePointDetailsType servicePointDetails {
            get {
                return this.servicePointDetailsField;
            }
            set {
                this.servicePointDetailsField = value;
            }
        }
        
        public string emailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
            }
        }
        
        public string phoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
            }
        }
        
        public System.DateTime expectedDeliveryDate {
            get {
                return this.expectedDeliveryDateField;
            }
            set {
                this.expectedDeliveryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expectedDeliveryDateSpecified {
            get {
                return this.expectedDeliveryDateFieldSpecified;
            }
            set {
                this.expectedDeliveryDateFieldSpecified = value;
            }
        }
        
        public timeRangeType expectedDeliveryTimeFrame {
            get {
                return this.expectedDeliveryTimeFrameField;
            }
            set {
                this.expectedDeliveryTimeFrameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime preferredDeliveryDate {
            get {
                return this.preferredDeliveryDateField;
            }
            set {
                this.preferredDeliveryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool preferredDeliveryDateSpecified {
            get {
                return this.preferredDeliveryDateFieldSpecified;
            }
            set {
                this.preferredDeliveryDateFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool preferredDateChosen {
            get {
                return this.preferredDateChosenField;
            }
            set {
                this.preferredDateChosenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("label")]
        public ordersTypeOrderLabel[] label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
    }
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class ordersTypeOrderLabel {
        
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
        
        public System.DateTime createDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
            }
        }
        
        public System.DateTime deliveryDate {
            get {
                return this.deliveryDateField;
            }
            set {
                this.deliveryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deliveryDateSpecified {
            get {
                return this.deliveryDateFieldSpecified;
            }
            set {
                this.deliveryDateFieldSpecified = value;
            }
        }
        
        public labelStatusType status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
        
        public string trackingNumber {
            get {
                return this.trackingNumberField;
            }
            set {
                this.trackingNumberField = value;
            }
        }
        
        public System.DateTime expectedDeliveryDate {
            get {
                return this.expectedDeliveryDateField;
            }
            set {
                this.expectedDeliveryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expectedDeliveryDateSpecified {
            get {
                return this.expectedDeliveryDateFieldSpecified;
            }
            set {
                this.expectedDeliveryDateFieldSpecified = value;
            }
        }
        
        public timeRangeType expectedDeliveryTimeFrame {
            get {
                return this.expectedDeliveryTimeFrameField;
            }
            set {
                this.expectedDeliveryTimeFrameField = value;
            }
        }
        
        public carrierStatusHistoryType carrierStatus {
            get {
                return this.carrierStatusField;
            }
            set {
                this.carrierStatusField = value;
            }
        }
        
        public string deliveryInformation {
            get {
                return this.deliveryInformationField;
            }
            set {
                this.deliveryInformationField = value;
            }
        }
    }
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class orderDetailsRequest : baseWebshopElement {
        
        private string hashField;
        
        private long targetWebshopField;
        
        private bool targetWebshopFieldSpecified;
        
        private string orderReferenceField;
        
        private bool extendedDetailsField;
        
        private bool extendedDetailsFieldSpecified;
        
        public string hash {
            get {
                return this.hashField;
            }
            set {
                this.hashField = value;
            }
        }
        
        public long targetWebshop {
            get {
                return this.targetWebshopField;
            }
            set {
                this.targetWebshopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetWebshopSpecified {
            get {
                return this.targetWebshopFieldSpecified;
            }
            set {
                this.targetWebshopFieldSpecified = value;
            }
        }
        
        public string orderReference {
            get {
                return this.orderReferenceField;
            }
            set {
                this.orderReferenceField = value;
            }
        }
        
        public bool extendedDetails {
            get {
                return this.extendedDetailsField;
            }
            set {
                this.extendedDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool extendedDetailsSpecified {
            get {
                return this.extendedDetailsFieldSpecified;
            }
            set {
                this.extendedDetailsFieldSpecified = value;
            }
        }
    }
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class orderDetailsResponse {
        
        private object[] itemsField;
        
        private ItemsChoiceType2[] itemsElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("additionalInstruction", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("additionalShipperNotificationTarget", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("additionalShipperNotificationType", typeof(shipperNotificationTypeType))]
        [System.Xml.Serialization.XmlElementAttribute("billingAccountNumber", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("codValue", typeof(decimal))]
        [System.Xml.Serialization.XmlElementAttribute("codValueCurrency", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("collo", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("companyName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("createDate", typeof(System.DateTime))]
        [System.Xml.Serialization.XmlElementAttribute("customsValue", typeof(decimal))]
        [System.Xml.Serialization.XmlElementAttribute("customsValueCurrency", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("deliveryWindowEnd", typeof(System.DateTime), DataType="time")]
        [System.Xml.Serialization.XmlElementAttribute("deliveryWindowStart", typeof(System.DateTime), DataType="time")]
        [System.Xml.Serialization.XmlElementAttribute("description", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("dutiesAccountNumber", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("dutiesPaymentType", typeof(dutiesPaymentType))]
        [System.Xml.Serialization.XmlElementAttribute("emailAddress", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("error", typeof(errorType))]
        [System.Xml.Serialization.XmlElementAttribute("insuredValue", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("insuredValueCurrency", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("invoiceNumber", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("matrixCode", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("maxLabels", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("name", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("nameOther", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("numberOfArticles", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("orderWeight", typeof(decimal))]
        [System.Xml.Serialization.XmlElementAttribute("packagingType", typeof(packagingTypeType))]
        [System.Xml.Serialization.XmlElementAttribute("packagingWeight", typeof(decimal))]
        [System.Xml.Serialization.XmlElementAttribute("phoneNumber", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("pickupDate", typeof(System.DateTime), DataType="date")]
        [System.Xml.Serialization.XmlElementAttribute("preferredDateChosen", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("preferredDeliveryDate", typeof(System.DateTime), DataType="date")]
        [System.Xml.Serialization.XmlElementAttribute("products", typeof(orderDetailsResponseProducts))]
        [System.Xml.Serialization.XmlElementAttribute("returnAddress", typeof(addressType))]
        [System.Xml.Serialization.XmlElementAttribute("returnName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("senderAddress", typeof(addressType))]
        [System.Xml.Serialization.XmlElementAttribute("senderName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("servicePointDetails", typeof(servicePointDetailsType))]
        [System.Xml.Serialization.XmlElementAttribute("shipToAddress", typeof(addressType))]
        [System.Xml.Serialization.XmlElementAttribute("shipperNotificationTarget", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("shipperNotificationType", typeof(shipperNotificationTypeType))]
        [System.Xml.Serialization.XmlElementAttribute("shippingOption", typeof(shippingOptionDetailsType))]
        [System.Xml.Serialization.XmlElementAttribute("shippingPaymentType", typeof(shippingPaymentType))]
        [System.Xml.Serialization.XmlElementAttribute("webshopId", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType2[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class orderDetailsResponseProducts {
        
        private productType[] productField;
        
        [System.Xml.Serialization.XmlElementAttribute("product")]
        public productType[] product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
    }
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class googleMapSearchstringRequest : baseWebshopElement {
        
        private string hashField;
        
        private long targetWebshopField;
        
        private bool targetWebshopFieldSpecified;
        
        private string orderReferenceField;
        
        private string shippingOptionField;
        
        private string postcodeField;
        
        private string countryField;
        
        private int servicepointField;
        
        public googleMapSearchstringRequest() {
            this.countryField = "NL";
        }
        
        public string hash {
            get {
                return this.hashField;
            }
            set {
                this.hashField = value;
            }
        }
        
        public long targetWebshop {
            get {
                return this.targetWebshopField;
            }
            set {
                this.targetWebshopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetWebshopSpecified {
            get {
                return this.targetWebshopFieldSpecified;
            }
            set {
                this.targetWebshopFieldSpecified = value;
            }
        }
        
        public string orderReference {
            get {
                return this.orderReferenceField;
            }
            set {
                this.orderReferenceField = value;
            }
        }
        
        public string shippingOption {
            get {
                return this.shippingOptionField;
            }
            set {
                this.shippingOptionField = value;
            }
        }
        
        public string postcode {
            get {
                return this.postcodeField;
            }
            set {
                this.postcodeField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("NL")]
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        public int servicepoint {
            get {
                return this.servicepointField;
            }
            set {
                this.servicepointField = value;
            }
        }
    }
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class googleMapSearchstringResponse {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("error", typeof(errorType))]
        [System.Xml.Serialization.XmlElementAttribute("searchstring", typeof(string))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.paazl.com/schemas/matrix")]
    public class orderRequest : baseWebshopElement {
        
        private string hashField;
        
        private long targetWebshopField;
        
        private bool targetWebshopFieldSpecified;
        
        private string orderReferenceField;
        
        private productsProduct[] productsField;
        
        public string hash {
            get {
                return this.hashField;
            }
            set {
                this.hashField = value;
            }
        }
        
        public long targetWebshop {
            get {
                return this.targetWebshopField;
            }
            set {
                this.targetWebshopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetWebshopSpecified {
            get {
                return this.targetWebshopFieldSpecified;
            }
            set {
                this.targetWebshopFieldSpecified = value;
            }
        }
        
        public string orderReference {
            get {
                return this.orderReferenceField;
            }
            set {
                this.orderReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("product", IsNullable=false)]
        public productsProduct[] products {
            get {
                return this.productsField;
            }
            set {
                this.productsField = value;
            }
        }
    }
}
