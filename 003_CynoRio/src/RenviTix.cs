/*
 * Requests barcodes from a SOAP web service and holds the inputs and outputs of label generation.
 * BarcodeClass takes CifSettings to set up logging, builds a WCF client, sends the API key as an
 * HTTP header and turns either a returned barcode or a service fault into a BarcodeResult. Faults
 * from both the barcode and the labelling service are converted into ErrorResult/ErrorReport, so
 * callers read errors in one shape. LabellingResult wraps a GenerateLabelResponse: index-checked
 * accessors read single labels, SaveAllLabels writes labels to disk and records each written file,
 * and a cursor then walks those records. LabelRequest collects addresses, contacts and product
 * options plus box and reference fields.
 */
using LORROLIOFileLogging;
using CynoRio.BarcodeService;
using CynoRio.LabellingService;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml.Serialization;

namespace CynoRio
{
    /// <summary>
    /// Caller-side parameters for one barcode; RequestBarcode copies the three values unchanged
    /// into the service's Barcode element.
    /// </summary>
    public class BarcodeRequest
    {
        public string Type { get; set; }
        public string Range { get; set; }
        public string Serie { get; set; }
    }

    /// <summary>
    /// Outcome of RequestBarcode: on success only Barcode is set, and on a handled fault only
    /// Errors is set.
    /// </summary>
    public class BarcodeResult
    {
        public string Barcode { get; set; }

        // need the errors too
        public ErrorResult Errors { get; set; }
        /// <summary>
        /// True only when Errors, its list and at least one entry all exist.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                // iret is the "no errors" case: a missing ErrorResult, a missing list or an empty
                // list all make it true, so the negation below reports errors only for a non-empty
                // list.
                bool iret = !(this.Errors != null && this.Errors.Errors != null) || this.Errors.Errors.Count == 0;
                return !iret;
            }
        }
    }

    /// <summary>
    /// Converts the error forms of both web services, and of a WCF communication failure, into one
    /// list of ErrorReport entries.
    /// </summary>
    public class ErrorResult
    {
        /// <summary>
        /// Filled only by the constructors; callers can read and change the list but cannot replace
        /// it.
        /// </summary>
        public List<ErrorReport> Errors { get; private set; }

        /// <summary>
        /// Adds one report per barcode-service error, in the order the service returned them.
        /// </summary>
        public ErrorResult(BarcodeService.ExceptionData[] errors)
        {
            this.Errors = new List<ErrorReport>();
            for (int i = 0; i < errors.Length; i++)
            {
                BarcodeService.ExceptionData data = errors[i];
                this.Errors.Add(new ErrorReport(data));
            }
        }

        /// <summary>
        /// A communication failure has no error array, so the list holds exactly one report built
        /// from the exception.
        /// </summary>
        public ErrorResult(CommunicationException ex)
        {
            this.Errors = new List<ErrorReport>();
            this.Errors.Add(new ErrorReport(ex)); ;
        }

        /// <summary>
        /// Same mapping as the barcode-service constructor, for the labelling service's separately
        /// generated ExceptionData type.
        /// </summary>
        public ErrorResult(LabellingService.ExceptionData[] errors)
        {
            this.Errors = new List<ErrorReport>();
            for (int i = 0; i < errors.Length; i++)
            {
                LabellingService.ExceptionData data = errors[i];
                this.Errors.Add(new ErrorReport(data));
            }
        }

        /// <summary>
        /// One error with number, message and description kept as strings, whatever the source.
        /// </summary>
        public class ErrorReport
        {
            public string Description { get; private set; }
            public string ErrorMessage { get; private set; }
            public string ErrorNumber { get; private set; }

            /// <summary>
            /// Formats "number: message [description]" and cuts it to at most 250 characters; for
            /// example a 300-character result keeps only its first 250 characters.
            /// </summary>
            public string NavError
            {
                get
                {
                    string message = string.Format("{0}: {1} [{2}]", this.ErrorNumber, this.ErrorMessage, this.Description);
                    return (message.Length > 250) ? message.Substring(0, 250) : message;
                }
            }


            /// <summary>
            /// Copies the three fields one to one; the service's ErrorMsg becomes ErrorMessage.
            /// </summary>
            public ErrorReport(BarcodeService.ExceptionData data)
            {
                Description = data.Description;
                ErrorMessage = data.ErrorMsg;
                ErrorNumber = data.ErrorNumber;
            }

            /// <summary>
            /// Description is always the fixed text "System.ServiceModel.ProtocolException",
            /// whatever the actual exception subtype, and the error number is the exception's
            /// HResult in decimal.
            /// </summary>
            public ErrorReport(CommunicationException data)
            {
                Description = "System.ServiceModel.ProtocolException";
                ErrorMessage = data.Message; ;
                ErrorNumber = data.HResult.ToString();
            }

            public ErrorReport(LabellingService.ExceptionData data)
            {
                Description = data.Description;
                ErrorMessage = data.ErrorMsg;
                ErrorNumber = data.ErrorNumber;
            }

            /// <summary>
            /// Builds a report from plain strings when no service or exception object is involved.
            /// </summary>
            public ErrorReport(string desc, string errormsg, string errorno)
            {
                Description = desc;
                ErrorMessage = errormsg;
                ErrorNumber = errorno;
            }
        }
    }

    /// <summary>
    /// Connection, customer and logging settings that the barcode request and label saving read.
    /// </summary>
    public class CifSettings
    {
        public string LogFileName { get; set; }
        public bool LoggingStatus { get; set; }
        /// <summary>
        /// Cast directly to FileLogging.LogLevel in RequestBarcode; if setting the logger fails,
        /// the level falls back to Basic.
        /// </summary>
        public int LogLevel { get; set; }

        public string ApiKey { get; set; }
        public string CifCustomerNumber { get; set; }
        public string CifCustomerCode { get; set; }
        public string CifCollectionLocation { get; set; }
        /// <summary>
        /// SaveAllLabels picks the file extension by checking whether this contains GIF, then JPG,
        /// then PDF, in that order.
        /// </summary>
        public string CifPrinterType { get; set; }
        public string CifEndPointAddressLabel { get; set; }
        /// <summary>
        /// When empty, CreateRealWebserviceClient substitutes its built-in address.
        /// </summary>
        public string CifEndPointAddressBarcode { get; set; }

        /// <summary>
        /// Renders "name: value, " for a filled value and "name: null" for a null or empty one.
        /// </summary>
        private string MakeString(string name, string value)
        {
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(value))
            {
                sb.Append(name);
                sb.Append(": null");
            } 
            else
            {
                sb.Append(name);
                sb.Append(": ");
                sb.Append(value);
                sb.Append(", ");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Single-line settings summary for the log; the API key is replaced by "***" whenever it
        /// has a value, so the key itself is not written.
        /// </summary>
        public string LogString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // An empty key is passed through unchanged and MakeString renders it as null.
                sb.Append(MakeString("ApiKey", string.IsNullOrEmpty(ApiKey) ? ApiKey : "***"));
                sb.Append(MakeString("CifCustomerNumber", CifCustomerNumber));
                sb.Append(MakeString("CifCustomerCode", CifCustomerCode));
                sb.Append(MakeString("CifCollectionLocation", CifCollectionLocation));
                sb.Append(MakeString("CifPrinterType", CifPrinterType));
                sb.Append(MakeString("CifEndPointAddressLabel", CifEndPointAddressLabel));
                sb.Append(MakeString("CifEndPointAddressBarcode", CifEndPointAddressBarcode));
                return sb.ToString();
            }
        }
    }

    /// <summary>
    /// Calls the barcode web service; each call takes its settings as an argument, and the logger
    /// comes from FileLogging.GetInstance() in the constructor.
    /// </summary>
    public class BarcodeClass
    {
        private CifSettings settings;
        private FileLogging fileLog;
        /// <summary>
        /// Configures logging, builds the client and message, sends the API key as an HTTP header
        /// and maps the reply or a known fault into a BarcodeResult; exceptions other than the two
        /// caught below reach the caller.
        /// </summary>
        public BarcodeResult RequestBarcode(CifSettings set, BarcodeRequest request)
        {
            // Stored in the field so the rest of the call reads the same settings.
            settings = set;
            try
            {
                fileLog.LogName = set.LogFileName;
                fileLog.CurrentLevel = (FileLogging.LogLevel)settings.LogLevel;
                // LoggingStatus false overrides any configured level, so nothing is logged for
                // this call.
                if (!settings.LoggingStatus)
                {
                    fileLog.CurrentLevel = FileLogging.LogLevel.Off;
                }
            }
            catch (Exception)
            {
                // If applying the log settings throws, logging continues at Basic instead of
                // failing the barcode request.
                fileLog.CurrentLevel = FileLogging.LogLevel.Basic;
            }

            // Create the webservice client for generating barcodes
            BarcodeWebServiceClient port = CreateRealWebserviceClient(settings.CifEndPointAddressBarcode);

            // create the barcode generation message, with the request parameters
            GenerateBarcodeMessage message = new GenerateBarcodeMessage()
            {
                Customer = new GenerateBarcodeCustomer()
                {
                    CustomerCode = settings.CifCustomerCode,
                    CustomerNumber = settings.CifCustomerNumber,
                },
                Message = new BarcodeService.Message()
                {
                    MessageID = Guid.NewGuid().ToString(),
                    MessageTimeStamp = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"),
                },
                Barcode = new BarcodeService.Barcode()
                {
                    Type = request.Type,
                    Range = request.Range,
                    Serie = request.Serie
               }
            };

            // Stays null unless GenerateBarcode returns; both catch blocks return early, so the
            // code after the using block runs only with a reply.
            GenerateBarcodeResponse response = null; 
                

            // call the webservice client
            using (new OperationContextScope(port.InnerChannel))
            {
                // Add a HTTP Header to an outgoing request
                HttpRequestMessageProperty requestMessage = new HttpRequestMessageProperty();
                // The header must be set inside the OperationContextScope, because
                // OperationContext.Current only refers to this channel's outgoing call while the
                // scope is open.
                requestMessage.Headers["apikey"] = settings.ApiKey;
                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = requestMessage;

                try
                {
                    fileLog.LogMessage(FileLogging.LogLevel.High, "RequestBarcode");
                    // Basic level logs the settings summary, where the API key is masked.
                    fileLog.LogMessage(FileLogging.LogLevel.Basic, settings.LogString);
                    response = port.GenerateBarcode(message);
                    fileLog.LogMessage(FileLogging.LogLevel.High, string.Format("Barcode returned {0}", response.Barcode));
                }
                catch (System.ServiceModel.ProtocolException ex)
                {
                    // A protocol-level failure carries no service error data, so the exception
                    // message becomes the single error report.
                    fileLog.LogMessage(FileLogging.LogLevel.Low, "System.ServiceModel.ProtocolException");
                    fileLog.LogMessage(FileLogging.LogLevel.Low, ex.Message);

                    ErrorResult errors = new ErrorResult(ex);
                    BarcodeResult iret = new BarcodeResult()
                    {
                        Errors = errors
                    };
                    return iret;
                }
                catch (System.ServiceModel.FaultException<BarcodeService.CifException> ex)
                {
                    // A SOAP fault of type CifException carries the service's own error list in
                    // its Detail.
                    BarcodeService.ExceptionData[] errs = ex.Detail.Errors;

                    // our own error variable
                    ErrorResult errors = new ErrorResult(errs);
                    BarcodeResult iret = new BarcodeResult()
                    {
                        Errors = errors
                    };
                    // Each service error is also written to the log at Low level before the result
                    // is returned.
                    foreach (ErrorResult.ErrorReport report in errors.Errors)
                    {
                        fileLog.LogMessage(FileLogging.LogLevel.Low, string.Format("Call error: {0} {1}", report.Description, report.ErrorMessage));

                    }
                    return iret;
                }
            }
            // Only the barcode is taken from the reply; Errors stays null, so HasErrors is false.
            BarcodeResult result = new BarcodeResult()
            {
                Barcode = response.Barcode
            };
            return result;
        }

        /// <summary>
        /// Builds a client for SOAP 1.1 text messages over HTTPS, without a client certificate.
        /// </summary>
        private static BarcodeWebServiceClient CreateRealWebserviceClient(string url)
        {
            // A null or empty URL is replaced by the fixed address below.
            if (string.IsNullOrEmpty(url))
            {
                // do it the original way
                url = @"https://ditisnietdegoedeurl.example:443/niet/goed/";
            }

            // End to End Security no client certificate needed
            CustomBinding binding = new CustomBinding();
            TextMessageEncodingBindingElement encode = new TextMessageEncodingBindingElement();
            encode.MessageVersion = MessageVersion.Soap11;

            HttpsTransportBindingElement https = new HttpsTransportBindingElement();
            // Raises the largest accepted reply to 20,000,000 bytes.
            https.MaxReceivedMessageSize = 20000000;

            // Encoding is added before transport because a WCF custom binding requires the
            // transport element to be last in the stack.
            binding.Elements.Add(encode);
            binding.Elements.Add(https);

            EndpointAddress ep = new EndpointAddress(url);
            BarcodeWebServiceClient port = new BarcodeWebServiceClient(binding, ep);
            return port;
        }

        /// <summary>
        /// Takes the logger once; RequestBarcode sets its file name and level on every call.
        /// </summary>
        public BarcodeClass()
        {
            fileLog = FileLogging.GetInstance();
        }
    }

    /// <summary>
    /// Flat record of one label saved to disk, with the shipment-level barcode and partner fields
    /// copied from its shipment.
    /// </summary>
    public class ResultLabelInfo2
    { 
        public string Labeltype { get; set; }
        public string Filename { get; set; }
        public string DownPartnerBarcode { get; set; }
        public string DownPartnerId { get; set; }
        public string DownPartnerLocation { get; set; }
        public string Barcode { get; set; }
    }

    /// <summary>
    /// Pairs the 1-based shipment position (Item1) with the saved label's details (Item2); the
    /// properties below read through those two items.
    /// </summary>
    public class LabellingResultLabel : Tuple<int, ResultLabelInfo2>
    {
        public LabellingResultLabel(int shipment, ResultLabelInfo2 labelinfo) : base(shipment, labelinfo)
        {}

        public int Shipment { get => this.Item1; }
        public string LabelType { get => this.Item2.Labeltype; }
        public string Filename { get => this.Item2.Filename; }
        public string Barcode { get => this.Item2.Barcode; }
        public string DownPartnerBarcode { get => this.Item2.DownPartnerBarcode; }
        public string DownPartnerId { get => this.Item2.DownPartnerId; }
        public string DownPartnerLocation { get => this.Item2.DownPartnerLocation; }

    }

    /// <summary>
    /// Wraps one label-service reply; index-checked accessors read single labels, and SaveAllLabels
    /// fills responseFiles, which the cursor methods then walk.
    /// </summary>
    public class LabellingResult
    {
        private GenerateLabelResponse response;
        private CifSettings settings;
        /// <summary>
        /// Filled only by SaveAllLabels, one entry per file written.
        /// </summary>
        private List<LabellingResultLabel> responseFiles;
        /// <summary>
        /// Cursor position into responseFiles; set to 0 by FindFirstLabelResult and advanced by
        /// FindNextLabelResult.
        /// </summary>
        private int labelresultPointer;

        public string ExternalDocumentNo { get; set; }
        public string ShipmentNo { get; set; }

        /// <summary>
        /// The parameterless form leaves response null, so the shipment and label methods need the
        /// two-argument constructor.
        /// </summary>
        public LabellingResult()
        {
            responseFiles = new List<LabellingResultLabel>();
        }

        public LabellingResult(CifSettings set, GenerateLabelResponse resp) : this()
        {
            settings = set;
            response = resp;
        }

        /// <summary>
        /// Number of shipments in the reply.
        /// </summary>
        public int ShipmentCount
        {
            get { return this.response.ResponseShipments.Count() ; }
        }

        /// <summary>
        /// Labels in a shipment by 0-based index; negative or too large indexes give 0 instead of
        /// throwing.
        /// </summary>
        public int LabelCount(int shipmentno)
        {
            if (shipmentno<0)
                return 0 ;

            if (shipmentno < this.response.ResponseShipments.Count())
            {
                var labels = this.response.ResponseShipments[shipmentno].Labels;
                return labels.Count();
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// returns labeltype
        /// </summary>
        public string GetLabelTypeForLabel(int whichShipment, int which)
        {
            // Invalid indexes give an empty string; the reason is only written to the log.
            if (!CheckLabelParam(whichShipment, which))
            {
                return string.Empty;
            }
            return this.response.ResponseShipments[whichShipment].Labels[which].Labeltype;
        }

        /// <summary>
        /// returns contenttype
        /// </summary>
        public string GetContentTypeForLabel(int whichShipment, int which)
        {
            // Invalid indexes give an empty string, as for GetLabelTypeForLabel.
            if (!CheckLabelParam(whichShipment, which))
            {
                return string.Empty;
            }
            return this.response.ResponseShipments[whichShipment].Labels[which].Contenttype;
        }

        /// <summary>
        /// Decodes the label bytes as an image with System.Drawing and saves the image to the given
        /// path; the result is true only when both steps succeed.
        /// </summary>
        public bool SaveLabelImage(int whichShipment, int which, string labelFileName)
        {
            FileLogging fileLog = FileLogging.GetInstance();

            fileLog.LogMessage(FileLogging.LogLevel.High, string.Format("SaveLabelImage {0},{1} to: {2}", whichShipment, which, labelFileName));

            if (!CheckLabelParam(whichShipment, which))
            { 
                return false;
            }

            LabellingService.Label[] labels = this.response.ResponseShipments[whichShipment].Labels;

            // Content that is not an image, such as a PDF, fails the decoding and returns false.
            try
            {
                // Both the stream and the image are disposed when the save ends or throws.
                using (MemoryStream stream = new System.IO.MemoryStream(labels[which].Content))
                using (Image image = Image.FromStream(stream))
                    image.Save(labelFileName);
            }
            catch (Exception ex)
            {
                // Failures are logged at Low level and turned into false rather than passed up.
                fileLog.LogMessage(FileLogging.LogLevel.Low, string.Format("Save {0} failed: {1}", labelFileName, ex.Message));
                return false;
            }

            return true;
        }


        /// <summary>
        /// Checks the shipment index against 0 and ShipmentCount, then that the shipment has a
        /// label array and that the label index is below its length; each failed check is logged at
        /// Low level and returns false.
        /// </summary>
        protected bool CheckLabelParam(int whichShipment, int which)
        {
            FileLogging fileLog = FileLogging.GetInstance();
            fileLog.LogMessage(FileLogging.LogLevel.High, string.Format("Cheking Labels Parameters Shipment {0}, Label {1}", whichShipment, which));

            if (whichShipment < 0)
            {
                fileLog.LogMessage(FileLogging.LogLevel.Low, @"ShipmentNo must be >= 0");
                return false;
            }

            // Example: with 2 shipments, index 2 fails here and index 1 passes.
            if (!(whichShipment < this.ShipmentCount))
            {
                fileLog.LogMessage(FileLogging.LogLevel.Low, string.Format(@"ShipmentNo must be smaller than {0}", this.ShipmentCount));
                return false;
            }


            LabellingService.Label[] labels = this.response.ResponseShipments[whichShipment].Labels;
            if (labels == null)
            {
                fileLog.LogMessage(FileLogging.LogLevel.Low, string.Format(@"No labels returned for shipment {0}", whichShipment));
                return false;
            }

            // Example: with 3 labels, index 3 fails and indexes 0 to 2 pass.
            if (!(which < labels.Count()))
            {
                fileLog.LogMessage(FileLogging.LogLevel.Low, string.Format(@"Label {0} does not exists. There are only {1} labels for shipment {2}", which, labels.Count(), whichShipment));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the label's bytes exactly as received, with no decoding, so this also serves
        /// content that SaveLabelImage cannot decode.
        /// </summary>
        public bool SaveLabelByteStream(int whichShipment, int which, string labelFileName)
        {
            if (!CheckLabelParam(whichShipment, which))
            {
                return false;
            }
            // Safe to index here because CheckLabelParam has already accepted both indexes.
            var labels = this.response.ResponseShipments[whichShipment].Labels;
            try
            { 
                System.IO.File.WriteAllBytes(labelFileName, labels[which].Content);
            }
            catch (Exception ex)
            {
                FileLogging fileLog = FileLogging.GetInstance();
                fileLog.LogMessage(FileLogging.LogLevel.Low, ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes every label of every shipment to foldername and records each file in
        /// responseFiles; the settings argument, not the stored field, chooses the extension.
        /// </summary>
        public bool SaveAllLabels(string foldername, string basename, CifSettings settings)
        {
            FileLogging fileLog = FileLogging.GetInstance();

            fileLog.LogMessage(FileLogging.LogLevel.High, string.Format(@"SaveAllLavels {0} {1}", foldername, basename));

            // labelcount runs across all shipments, so label numbers in file names keep rising
            // from one shipment to the next.
            int labelcount = 0;
            // Counted before a shipment's labels are checked, so it gives a 1-based shipment
            // position that also counts shipments without labels.
            int shipmentcount = 0;

            // A reply with no shipments is reported as a failure.
            if (response.ResponseShipments.Count() > 0)
            {
                foreach (var s in response.ResponseShipments)
                {
                    shipmentcount ++;
                    // A shipment returned without labels has nothing to save.
                    if (s.Labels == null)
                        continue;
                    foreach ( var l in s.Labels)
                    { 
                        labelcount++;
                        StringBuilder sb = new StringBuilder();
                        sb.Append(foldername);
                        sb.Append("\\");
                        sb.Append(basename);
                        sb.Append("_");
                        sb.Append(l.Labeltype);
                        sb.Append("_");
                        // Hours, minutes, seconds and hundredths keep names apart between runs;
                        // for example 14:03:22.45 gives "14032245".
                        DateTime now = DateTime.Now;
                        sb.Append(now.ToString("HHmmssff"));
                        sb.Append("_");
                        // Example name: folder "C:\out", base "lbl", type "Label", time above,
                        // ExternalDocumentNo "ED1", empty ShipmentNo, first label and a PDF
                        // printer type give "C:\out\lbl_Label_14032245_ED1_1.pdf".
                        if (!string.IsNullOrEmpty(this.ExternalDocumentNo))
                        {
                            sb.Append(this.ExternalDocumentNo);
                            sb.Append("_");
                        }
                        if (!string.IsNullOrEmpty(this.ShipmentNo))
                        {
                            sb.Append(this.ShipmentNo);
                            sb.Append("_");
                        }
                        sb.Append(labelcount.ToString());

                        // GIF is checked first, so a type naming more than one format takes the
                        // earliest match in the order GIF, JPG, PDF.
                        if (settings.CifPrinterType.Contains("GIF"))
                        {
                            sb.Append(@".gif");
                        }
                        else
                        {
                            if (settings.CifPrinterType.Contains("JPG"))
                            {
                                sb.Append(@".jpg");
                            }
                            else
                            {
                                if (settings.CifPrinterType.Contains("PDF"))
                                {
                                    sb.Append(@".pdf");
                                }
                                else
                                {
                                    sb.Append(@".unknown");
                                }
                            }
                        }

                        string filename = sb.ToString();

                        try
                        {
                            // The record is added only after the write succeeds, so responseFiles
                            // lists only files that exist.
                            System.IO.File.WriteAllBytes(filename, l.Content);
                            LabellingResultLabel file = new LabellingResultLabel(shipmentcount, new ResultLabelInfo2() { Labeltype = l.Labeltype, Filename = filename,
                                DownPartnerBarcode = s.DownPartnerBarcode, DownPartnerId = s.DownPartnerID, DownPartnerLocation = s.DownPartnerLocation,
                                Barcode = s.Barcode});
                            this.responseFiles.Add(file);
                        }
                        catch (Exception ex)
                        {
                            fileLog.LogMessage(FileLogging.LogLevel.High, string.Format("Tried to write {0}", filename));  
                            fileLog.LogMessage(FileLogging.LogLevel.Low, ex.Message);
                            // Stops at the first failed write; files already written and their
                            // records stay.
                            return false;
                        }
                        fileLog.LogMessage(FileLogging.LogLevel.High, string.Format("Writen {0}", filename));

                    }
                }
            }
            else
            {
                fileLog.LogMessage(FileLogging.LogLevel.Low, string.Format("No labels to save. Labelcount = 0"));
                return false;
            }


            return true;
        }

        /// <summary>
        /// Set inside the assembly when the label call failed; HasErrors, ErrorCount and GetError
        /// read it.
        /// </summary>
        public ErrorResult Errors { get; internal set; }
            

        public bool HasErrors
        { 
            get
            {
                // True only when the result, its list and at least one entry exist.
                return (this.Errors != null && this.Errors.Errors != null && this.Errors.Errors.Count > 0);
            }
         }

        /// <summary>
        /// Gives 0 instead of throwing when Errors is missing.
        /// </summary>
        public int ErrorCount
        {
            get
            {
                if (this.HasErrors)
                {
                    return this.Errors.Errors.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns the NavError text for a 1-based error number, clamping out-of-range numbers into
        /// range.
        /// </summary>
        public string GetError(int errorNo)
        {
            // error no is 1 based
            // Errors is 0 based
            if (!(errorNo > 0))
                errorNo = 1;

            if (errorNo > this.Errors.Errors.Count)
                errorNo = this.Errors.Errors.Count;

            return this.Errors.Errors[errorNo - 1].NavError;
         }
        #region Label stream
        public Stream DecodedLabelStream
        {
            get
            {
                return new MemoryStream();
            }
        }
        #endregion
        #region Helpers for the webservices client
        /// <summary>
        /// Resets the cursor to the first saved label and reports whether any exist; the GetCurrent
        /// methods may only be called after this or FindNextLabelResult returns true.
        /// </summary>
        public bool FindFirstLabelResult()
        {
            this.labelresultPointer = 0;
            if (this.responseFiles == null)
            { 
                return false;
            }

            if (this.responseFiles.Count() == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moves to the next saved label and reports whether one exists there.
        /// </summary>
        public bool FindNextLabelResult()
        {
            // The pointer moves before the checks, so it stays past the end after a false return.
            this.labelresultPointer ++;
            if (this.responseFiles == null)
            {
                return false;
            }

            if (this.responseFiles.Count() == 0)
            {
                return false;
            }

            // Example with 2 files: the first call moves to 1 and returns true, the next moves to
            // 2 and returns false.
            if (!(this.labelresultPointer < this.responseFiles.Count()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the current record directly; a pointer outside responseFiles makes the List
        /// indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public int GetCurrentLabelResultShipment()
        {
            return this.responseFiles[this.labelresultPointer].Shipment;
        }
        public string GetCurrentLabelResultLabelType()
        {
            return this.responseFiles[this.labelresultPointer].LabelType;
        }
        public string GetCurrentLabelResultFilename()
        {
            return this.responseFiles[this.labelresultPointer].Filename;
        }

        public string GetCurrentLabelBarcode()
        {
            return this.responseFiles[this.labelresultPointer].Barcode;
        }

        public string GetCurrentDownstreamBarcode()
        {
            return this.responseFiles[this.labelresultPointer].DownPartnerBarcode;
        }

        /// <summary>
        /// Returns the full stored record, including the partner fields that have no separate
        /// getter.
        /// </summary>
        public ResultLabelInfo2 GetCurrent()
        {
            return this.responseFiles[this.labelresultPointer].Item2;
        }
        #endregion
    }

    /// <summary>
    /// One address for a label request; AddressType is the key under which LabelRequest stores it.
    /// </summary>
    public class LabelAddress
    { 
        public string AddressType { get; set; }
        public string City { get; set; }
        public string FirstName { get; set; }
        public string Name { get; set; }
        public string CompanyName { get; set; }
        public string CountryCode { get; set; }
        public string Street { get; set; }
        public string HouseNo { get; set; }
        public string HouseNoExt { get; set; }
        public string StreetHouseNrExt { get; set; }
        public string Email { get; set; }
        public string ZipCode { get; set; }

        /// <summary>
        /// Starts AddressType as an empty string rather than null, so the address can be added as a
        /// dictionary key without setting a type.
        /// </summary>
        public LabelAddress()
        {
            this.AddressType = string.Empty;
        }
    }

    /// <summary>
    /// One contact for a label request; ContactType is its key in LabelRequest.
    /// </summary>
    public class LabelContact
    { 
        public string ContactType { get; set; }
        public string Email { get; set; }
        public string SMSNr { get; set; }
        public string Telnr { get; set; }

        /// <summary>
        /// Same empty-string default as LabelAddress, so the contact has a usable key.
        /// </summary>
        public LabelContact()
        {
            this.ContactType = string.Empty;
        }
    }

    /// <summary>
    /// One characteristic and option pair; kept in a list, so duplicates are allowed.
    /// </summary>
    public class LabelProductOption
    {
        public string Characteristic { get; set; }
        public string Option { get; set; }
    }

    public class LabelProductOptions : List<LabelProductOption>
    {
        public LabelProductOptions()
        { }
    }

    /// <summary>
    /// Contacts keyed by ContactType.
    /// </summary>
    public class LabelContacts : Dictionary<string, LabelContact>
    {
        public LabelContacts() { }
    }

    /// <summary>
    /// Addresses keyed by AddressType.
    /// </summary>
    public class LabelAddresses : Dictionary<string, LabelAddress>
    {
        public LabelAddresses() { }
    }

    /// <summary>
    /// Input for one label: keyed addresses and contacts, product options, box data and reference
    /// fields.
    /// </summary>
    public class LabelRequest
    {
        /// <summary>
        /// XmlSerializer cannot handle types that implement IDictionary, so the public dictionary
        /// is excluded from LogString's serialization.
        /// </summary>
        [XmlIgnore]
        public LabelAddresses labelAddresses;

        /// <summary>
        /// Internal, so XmlSerializer, which writes only public members, leaves it out.
        /// </summary>
        internal LabelContacts labelContacts;

        internal LabelProductOptions labelProductOptions;
        /// <summary>
        /// Stores the address under its AddressType; Dictionary.Add throws ArgumentException when
        /// that type is already present and ArgumentNullException for a null type.
        /// </summary>
        public bool AddLabelAddress(LabelAddress lbl)
        {
            this.labelAddresses.Add(lbl.AddressType, lbl);
            return true;
        }
        public void ClearLabelAddress()
        {
            this.labelAddresses.Clear();
        }
        public int LabelAddressesCount()
        {
            return this.labelAddresses.Count();
        }
        /// <summary>
        /// A missing key gives a new, empty LabelAddress rather than null.
        /// </summary>
        public LabelAddress GetLabelAddressAt(string key)
        {
            if (labelAddresses.ContainsKey(key))
            {
                return labelAddresses[key];
            }
            else
            { 
                return new LabelAddress();
            }

        }

        /// <summary>
        /// Same keying as AddAddress: a second contact with the same ContactType throws instead of
        /// replacing the first.
        /// </summary>
        public bool AddLabelContact(LabelContact c)
        {
            this.labelContacts.Add(c.ContactType, c);
            return true;
        }
        public void ClearLabelContacts()
        {
            this.labelContacts.Clear();
        }
        public int LabelContactsCount()
        {
            return this.labelContacts.Count();
        }
        /// <summary>
        /// A missing key gives a new, empty LabelContact rather than null.
        /// </summary>
        public LabelContact GetLabelContactAt(string key)
        {
            if (labelContacts.ContainsKey(key))
            {
                return labelContacts[key];
            }
            else
            {
                return new LabelContact();
            }
        }

        /// <summary>
        /// Appended in call order; no check for duplicates.
        /// </summary>
        public bool AddLabelProductOption(LabelProductOption o)
        {
            labelProductOptions.Add(o);
            return true;
        }
        public void ClearLabelProductOptions()
        {
            labelProductOptions.Clear();
        }


        public BarcodeRequest BarcodRequest { get; set; }
        public string BoxWidth { get; set; }
        public string BoxHeight { get; set; }
        public string BoxLength { get; set; }
        public string BoxWeight { get; set; }
        public bool UseCustoms { get; set; }
        public string PrinterType { get; set; }
        public string ProductDeliveryCode { get; set; }
        /// <summary>
        /// Creates all three collections, so the add, clear and count methods can be used right
        /// away.
        /// </summary>
        public LabelRequest()
        {
            this.labelAddresses = new LabelAddresses();
            this.labelContacts = new LabelContacts();
            this.labelProductOptions = new LabelProductOptions();
        }

        public string ErrorMessage { get; set; }
        /// <summary>
        /// The only check made is that customs is off; on failure ErrorMessage holds the reason and
        /// the result is false.
        /// </summary>
        public bool Validatelabel()
        { 
            if (this.UseCustoms)
            {
                ErrorMessage = "Customs not supported";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Serializes the request's public read-write properties to XML for the log; the address,
        /// contact and option collections do not appear.
        /// </summary>
        public string LogString
        {
            get
            {
                XmlSerializer serializer = new XmlSerializer(this.GetType());
                using (StringWriter sw = new StringWriter())
                {
                    serializer.Serialize(sw, this);
                    return sw.ToString();
                }
            }
        }

        public string ExternalDocumentNo { get; set; }
        public string ShipmentNo { get; set; }
        public string Reference { get; set; }
        public string ReferenceCollect { get; set; }

        public string Remark { get; set; }

    }

    public class LabelRequests : List<LabelRequest>
    {
        public LabelRequests()
        {
        }

    }

}
