using System;
using System.Xml.Serialization;

namespace CyvaZo.paazlHost
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.paazl.com/schemas/matrix")]
    public class orderDetailsResponse
    {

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
        [System.Xml.Serialization.XmlElementAttribute("deliveryWindowEnd", typeof(System.DateTime), DataType = "time")]
        [System.Xml.Serialization.XmlElementAttribute("deliveryWindowStart", typeof(System.DateTime), DataType = "time")]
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
        [System.Xml.Serialization.XmlElementAttribute("pickupDate", typeof(System.DateTime), DataType = "date")]
        [System.Xml.Serialization.XmlElementAttribute("preferredDateChosen", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("preferredDeliveryDate", typeof(System.DateTime), DataType = "date")]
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
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType2[] ItemsElementName
        {
            get
            {
                return this.itemsElementNameField;
            }
            set
            {
                this.itemsElementNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.paazl.com/schemas/matrix")]
    public class orderDetailsResponseProducts
    {
        private productType[] productField;

        [System.Xml.Serialization.XmlElementAttribute("product")]
        public productType[] product
        {
            get
            {
                return this.productField;
            }
            set
            {
                this.productField = value;
            }
        }
    }

}
