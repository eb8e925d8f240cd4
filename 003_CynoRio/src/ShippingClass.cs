/*
 * Requests shipping labels for one or more label requests. LabelRequestsEx gathers the requests.
 * RequestShipment first sets up the shared file log from the settings, then validates each
 * request, gets a barcode for it from the barcode service and builds a Shipment. All shipments
 * then go to the labelling service in one GenerateLabel call over SOAP 1.1 on HTTPS, with an
 * apikey HTTP header. Every outcome returns a LabellingResult with the first request's document
 * and shipment numbers; failures carry errors and no shipments.
 */
using LORROLIOFileLogging;
using CynoRio.LabellingService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace CynoRio
{
    /// <summary>
    /// Several label requests sent in one RequestShipment call.
    /// </summary>
    public class LabelRequestsEx
    {
        private LabelRequests labelRequests = new LabelRequests();

        public void ClearLabelRequests()
        {
            labelRequests.Clear();
        }

        public int LabelRequestCount()
        {
            return labelRequests.Count;
        }

        /// <summary>
        /// Nothing is checked here, and the same request object can be added more than once;
        /// validation happens only in RequestShipment.
        /// </summary>
        public bool AddLabelRequest(LabelRequest request)
        {
            labelRequests.Add(request);
            return true;
        }

        internal LabelRequests Requests
        {
            get { return labelRequests; }
        }

        public string LogString
        {
            // Joins each request's log text with newlines; with no requests it yields an empty
            // string.
            get { return string.Join(Environment.NewLine, labelRequests.Select(r => r.LogString)); }
        }
    }

    /// <summary>
    /// Requests the labels of one or more shipments: a barcode per shipment from the barcode
    /// service, then one GenerateLabel call to the labelling service.
    /// </summary>
    public class ShippingClass
    {
        /// <summary>
        /// GetInstance hands out a shared logger, so each RequestShipment call overwrites its log
        /// name and level for everyone using it.
        /// </summary>
        private FileLogging fileLog = FileLogging.GetInstance();

        public LabellingResult RequestShipment(CifSettings settings, LabelRequest request)
        {
            LabelRequestsEx requests = new LabelRequestsEx();
            requests.AddLabelRequest(request);
            return RequestShipment(settings, requests);
        }

        public LabellingResult RequestShipment(CifSettings settings, LabelRequestsEx requests)
        {
            try
            {
                // As RequestBarcode: a bad log setting falls back to Basic, LoggingStatus false
                // turns logging off.
                fileLog.LogName = settings.LogFileName;
                fileLog.CurrentLevel = (FileLogging.LogLevel)settings.LogLevel;
                if (!settings.LoggingStatus)
                {
                    fileLog.CurrentLevel = FileLogging.LogLevel.Off;
                }
            }
            catch (Exception)
            {
                fileLog.CurrentLevel = FileLogging.LogLevel.Basic;
            }
            fileLog.LogMessage(FileLogging.LogLevel.High, "RequestShipment");
            fileLog.LogMessage(FileLogging.LogLevel.Basic, settings.LogString);

            // Both the success and the failure results take their ExternalDocumentNo and
            // ShipmentNo from this first request only.
            LabelRequest first = requests.Requests.FirstOrDefault();
            // A single empty-shipment response is reused by every failure path, so a failed result
            // reports zero shipments.
            GenerateLabelResponse noLabels = new GenerateLabelResponse() { ResponseShipments = new ResponseShipment[0] };
            List<Shipment> shipments = new List<Shipment>();
            // The first invalid request or barcode failure ends the call before GenerateLabel is
            // ever sent. For example, with three requests where the second fails validation, one
            // barcode has been fetched, nothing is labelled and an error result comes back.
            foreach (LabelRequest request in requests.Requests)
            {
                fileLog.LogMessage(FileLogging.LogLevel.High, request.LogString);
                if (!request.Validatelabel())
                {
                    // Validation failures are reported with Description "LabelRequest" and
                    // ErrorNumber "0", carrying the request's own error message.
                    return Failed(settings, noLabels, first, new ErrorResult(new ExceptionData[] { new ExceptionData() { Description = "LabelRequest", ErrorMsg = request.ErrorMessage, ErrorNumber = "0" } }));
                }
                // One barcode service call per request, each finished before any labelling call;
                // the shipment cannot be built without its barcode.
                BarcodeResult barcode = new BarcodeClass().RequestBarcode(settings, request.BarcodRequest);
                if (barcode.HasErrors)
                {
                    return Failed(settings, noLabels, first, barcode.Errors);
                }
                // Copies the request's addresses, contacts, box dimensions and product options
                // into the service's own types and adds the barcode just obtained.
                shipments.Add(new Shipment()
                {
                    Addresses = request.labelAddresses.Values.Select(a => new Address()
                    {
                        AddressType = a.AddressType, City = a.City, CompanyName = a.CompanyName, Countrycode = a.CountryCode, FirstName = a.FirstName,
                        HouseNr = a.HouseNo, HouseNrExt = a.HouseNoExt, Name = a.Name, Street = a.Street, StreetHouseNrExt = a.StreetHouseNrExt, Zipcode = a.ZipCode
                    }).ToArray(),
                    Barcode = barcode.Barcode,
                    Contacts = request.labelContacts.Values.Select(c => new Contact() { ContactType = c.ContactType, Email = c.Email, SMSNr = c.SMSNr, TelNr = c.Telnr }).ToArray(),
                    Dimension = new Dimension() { Height = request.BoxHeight, Length = request.BoxLength, Weight = request.BoxWeight, Width = request.BoxWidth },
                    ProductCodeDelivery = request.ProductDeliveryCode,
                    ProductOptions = request.labelProductOptions.Select(o => new ProductOption() { Characteristic = o.Characteristic, Option = o.Option }).ToArray(),
                    Reference = request.Reference,
                    ReferenceCollect = request.ReferenceCollect,
                    Remark = request.Remark
                });
            }

            // Customer data comes from the settings; each call gets a new GUID message id and a
            // local timestamp in day-month-year, 24-hour form.
            GenerateLabelRequest message = new GenerateLabelRequest()
            {
                Customer = new Customer()
                {
                    CustomerCode = settings.CifCustomerCode,
                    CustomerNumber = settings.CifCustomerNumber,
                    CollectionLocation = settings.CifCollectionLocation
                },
                Message = new LabellingMessage()
                {
                    MessageID = Guid.NewGuid().ToString(),
                    MessageTimeStamp = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"),
                    Printertype = settings.CifPrinterType
                },
                Shipments = shipments.ToArray()
            };

            // Raises the received-message limit from WCF's default of 65536 bytes to 20000000 so
            // that responses carrying label images fit; the HTTPS transport needs an https
            // endpoint address.
            CustomBinding binding = new CustomBinding(new TextMessageEncodingBindingElement() { MessageVersion = MessageVersion.Soap11 },
                new HttpsTransportBindingElement() { MaxReceivedMessageSize = 20000000 });
            LabellingWebServiceClient port = new LabellingWebServiceClient(binding, new EndpointAddress(settings.CifEndPointAddressLabel));
            GenerateLabelResponse response;
            // The scope makes OperationContext.Current refer to this channel, so the apikey header
            // added below is sent only with calls made inside it.
            using (new OperationContextScope(port.InnerChannel))
            {
                HttpRequestMessageProperty requestMessage = new HttpRequestMessageProperty();
                requestMessage.Headers["apikey"] = settings.ApiKey;
                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = requestMessage;
                try
                {
                    response = port.GenerateLabel(message);
                    // Only a count of returned shipments is logged, not the labels themselves.
                    fileLog.LogMessage(FileLogging.LogLevel.High, string.Format("Labels returned for {0} shipments", response.ResponseShipments.Count()));
                }
                catch (FaultException<CifException> ex)
                {
                    // Each service error is logged at Low level before all of them are wrapped
                    // into the result.
                    foreach (ExceptionData data in ex.Detail.Errors)
                    {
                        fileLog.LogMessage(FileLogging.LogLevel.Low, string.Format("Call error: {0} {1}", data.Description, data.ErrorMsg));
                    }
                    return Failed(settings, noLabels, first, new ErrorResult(ex.Detail.Errors));
                }
                catch (ProtocolException ex)
                {
                    fileLog.LogMessage(FileLogging.LogLevel.Low, ex.Message);
                    return Failed(settings, noLabels, first, new ErrorResult(ex));
                }
            }
            // On success the result is built from the service response, with the first request's
            // document and shipment numbers copied in.
            return new LabellingResult(settings, response) { ExternalDocumentNo = first.ExternalDocumentNo, ShipmentNo = first.ShipmentNo };
        }

        /// <summary>
        /// Builds the common failure result: the empty response, the first request's numbers and
        /// the given errors.
        /// </summary>
        private static LabellingResult Failed(CifSettings settings, GenerateLabelResponse noLabels, LabelRequest first, ErrorResult errors)
        {
            return new LabellingResult(settings, noLabels) { ExternalDocumentNo = first.ExternalDocumentNo, ShipmentNo = first.ShipmentNo, Errors = errors };
        }
    }
}
