using System;
using System.Text;
using System.Net;
using System.IO;

namespace CynoRio
{
    /// <summary>
    /// Managed wrapper implementation around ICS LabelingWS.
    /// </summary>
    public class TordaLia
    {
        /// <summary>
        /// Every public property forwards to this object. Replacing it through Parameters swaps all
        /// settings at once for later calls.
        /// </summary>
        private ICSLabelingParm parm;
        /// <summary>
        /// Empty means the last call reported no error. Each public send or reprint method clears
        /// it first.
        /// </summary>
        private string lastErrorMessage;


        /// <summary>
        /// Constructor
        /// </summary>
        public TordaLia()
        {
            parm = new ICSLabelingParm();
            lastErrorMessage = string.Empty;
        }

        /// <summary>
        /// LogFileName is the file name of the log file.
        /// </summary>
        public string LogFileName
        {
            set
            {
                this.parm.LogFileName = value;
            }
            get
            {
                return this.parm.LogFileName;
            }
        }


        /// <summary>
        /// BaseURL is set as the base URL of the website used for testing or production.
        /// 
        /// ICS-VRZ Test web site: https://test.icsvertex.nl/services/eplink-vrz/ICS_VRZ_Request.asmx
		/// ICS-VRZ Production web site: https://service.icsvertex.nl/services/eplink-vrz/ICS_VRZ_Request.asmx
        /// </summary>
        public string BaseURL
        {
            set
            { 
                this.parm.BaseUrl = value;
            }
            get
            {
                return this.parm.BaseUrl;
            }
        }

        /// <summary>
        /// UserName is set as the user name for authentication with the webservice.
        /// </summary>
        public string UserName
        {
            set
            {
                this.parm.UserName = value;
            }
            get
            {
                return this.parm.UserName;
            }
        }

        /// <summary>
        /// Password is set as the password for authentication with the webservice.
        /// </summary>
        public string Password
        {
            set
            {
                this.parm.Password = value;
            }
            get
            {
                return this.parm.Password;
            }
        }


        /// <summary>
        /// If set Domain is used as the domain name for authentication with the webservice.
        /// </summary>
        public string Domain
        {
            set
            {
                this.parm.Domain = value;
            }
            get
            {
                return this.parm.Domain;
            }
        }

        /// <summary>
        /// Read this after a call returns "Error" or false. It holds either an exception message or
        /// the reason text from ICS.
        /// </summary>
        public string LastErrorMessage
        {
            get
            {
                return this.lastErrorMessage;
            }
        }

        /// <summary>
        /// Call this method to reset the message returned by LastErrorMessage.
        /// </summary>
        public void ResetLastErrorMessage()
        {
            this.lastErrorMessage = string.Empty;
        }

        /// <summary>
        /// Use this class instance to access and modify all ICS Labeling Webservice parameters.
        /// </summary>
        public ICSLabelingParm Parameters
        {
            set
            {
                // The send methods only test fields against string.Empty. Use empty, not null, to
                // mean "not set", because a null value passes those tests.
                this.parm = value;
            }
            get
            {
                return this.parm;
            }
        }

        /// <summary>
        /// Sends an ICSVertex Request message automatically encoded to Base64 to ICSVertex for processing and labeling. 
        /// </summary>
        /// <param name="XMLContent">
        /// Use this property for a message as content of an XML string to ICSVertex
        /// </param>
        /// <param name="FileName">
        /// FileName is used for logging purposes basically. Use a useful name to identify and order logging for this XML message.
        /// </param>
        /// 
        /// <returns>
        /// Returns the result XML for the Request.
        /// See Vertex_ICS_ProcessWebservice V2.0 ReleaseNote_Labeling_V02.pdf for a description of the returned XML.
        /// </returns>
        public string SendXMLString(string XMLContent, string FileName)
        {
            // On failure the method returns the literal "Error" and the text goes to
            // LastErrorMessage. An empty reply from the service is passed back unchanged.
            this.ResetLastErrorMessage();
            // The request is sent as the UTF-8 bytes of the XML in Base64, e.g. "<a/>" becomes
            // "PGEvPg==".
            string Base64String = Convert.ToBase64String(Encoding.UTF8.GetBytes(XMLContent));
            string Base64Result = string.Empty;

            try
            {
                Base64Result = this.SendBase64String(Base64String, FileName);
            }
            catch (Exception exc)
            {
                Base64Result = "Error";
                lastErrorMessage = exc.Message;
            }

            // Both sentinel values are returned before decoding. Neither "Error" nor an empty
            // string is a reply that can be decoded.
            if ((Base64Result == "Error") || (Base64Result == string.Empty))
            {
                return Base64Result;
            }

            string ResultContent = string.Empty;
            string LabelImageContent = string.Empty;

            try
            {
                // A reply that is not valid Base64 throws a FormatException here. It is reported
                // as "Error" rather than returned as text.
                byte[] encodedDataAsBytes = System.Convert.FromBase64String(Base64Result);
                ResultContent = Encoding.UTF8.GetString(encodedDataAsBytes);
            }
            catch (Exception exc)
            {
                lastErrorMessage = exc.Message;
                return "Error";
            }

            return ResultContent;
        }
      
        /// <summary>
        /// Sends an ICSVertex Request file, automatically reads the file contents, to ICSVertex for processing and labeling. 
        /// </summary>
        /// <param name="FileName">
        /// FileName specifies the full path to an XML for a ICS Request message.
        /// </param>
        /// 
        /// <returns>
        /// Returns the result XML for the Request.
        /// See Vertex_ICS_ProcessWebservice V2.0 ReleaseNote_Labeling_V02.pdf for a description of the returned XML.
        /// </returns>
        public string SendXMLFile(string FileName, string resultFileName)
        {
            // Starts as "Error" so that a failed read still returns the sentinel.
            string Base64String = "Error";
            this.ResetLastErrorMessage();

            try
            {
                if (File.Exists(FileName) == false)
                {
                    // A missing file is reported without throwing, and nothing is sent.
                    lastErrorMessage = string.Format("File {0} does not exists.", FileName);
                    return "Error";
                }

                // Read the file.
                string XMLContent = File.ReadAllText(FileName, System.Text.Encoding.UTF8);
                // The full path is passed on, but only its file name part reaches the service.
                Base64String = this.SendXMLString(XMLContent, FileName);

                if (Base64String == "Error")
                {
                    return Base64String;
                }

                // The result file is written only after a non-"Error" reply, and it holds the
                // decoded result XML. An empty reply still creates an empty file.
                File.WriteAllText(resultFileName, Base64String, System.Text.Encoding.UTF8);
            }
            catch (Exception exc)
            {
                // If writing the result file throws, the decoded reply is still returned while
                // LastErrorMessage is set. Callers need to check both.
                lastErrorMessage = exc.Message;
            }

            return Base64String;
        }

        /// <summary>
        /// Sends an ICSVertex Request message, already encoded to Base64, for Labeling to ICSVertex for processing and labeling. 
        /// </summary>
        /// <param name="Base64String">
        /// Use this method for a message already encoded to Base64 to ICSVertex.
        /// </param>
        /// 
        /// <param name="FileName">
        /// FileName is used for logging purposes basically. Use a useful name to identify and order logging for this XML message.
        /// </param>
        /// 
        /// <returns>
        /// Returns the result XML for the Request.
        /// See Vertex_ICS_ProcessWebservice V2.0 ReleaseNote_Labeling_V02.pdf for a description of the returned XML.
        /// </returns>
        public string SendBase64String(string Base64String, string FileName)
        {
            string Base64Result = string.Empty;

            // This clears any message set earlier in the same SendXMLString call.
            this.ResetLastErrorMessage();

            try
            {
                CynoRio.nl.icsvertex.ics_vrz.ICS_VRZ_Request_webservice LabelService = new CynoRio.nl.icsvertex.ics_vrz.ICS_VRZ_Request_webservice();

                // An empty BaseUrl keeps the URL the generated client reads from its settings in
                // its constructor.
                if (this.parm.BaseUrl != string.Empty)
                {
                    LabelService.Url = this.parm.BaseUrl;
                }

                // Credentials are attached only when both user name and password are non-empty.
                // Domain is optional and only used when non-empty.
                if ((this.parm.UserName != string.Empty) && (this.parm.Password != string.Empty))
                {
                    if (this.parm.Domain != string.Empty)
                    {
                        LabelService.Credentials = new NetworkCredential(this.parm.UserName, this.parm.Password, this.parm.Domain);
                    }
                    else
                    {
                        LabelService.Credentials = new NetworkCredential(this.parm.UserName, this.parm.Password);
                    }
                }

                // This is an availability probe made before every request. Only the value 1 lets
                // the request go on, and any other value aborts without sending.
                long TestLng = LabelService.p_WebserviceBeschikbaarLng();

                if (TestLng != 1)
                {
                    lastErrorMessage = string.Format("Error: WebserviceBeschikbaarLng returned {0}", TestLng);
                    return "Error";
                }

                // Only the file name part is sent, e.g. "C:\in\order1.xml" becomes "order1.xml".
                string FileNameOnly = Path.GetFileName(FileName);
                // The reply is returned still Base64-encoded. SendXMLString decodes it.
                return LabelService.p_StandaardRequestStr(Base64String, FileNameOnly);
            }
            catch (Exception exc)
            {
                // Any exception, including SOAP faults and network errors, becomes the "Error"
                // sentinel.
                string ResultContent = "Error";
                lastErrorMessage = exc.Message;
                return ResultContent;
            }
        }

        /// <summary>
        /// Sends a reprint for a request identifier already known to ICS, which for example is present in the Barcode inside a label.
        /// </summary>
        /// <param name="RequestId">The request is typically an ID which is included in the Barcode inside a label. For example: ICS00000001841365</param>
        /// <returns>True if the request was successfull, other False. Call LastErrorMessage for the reason in case a request failed.</returns>
        public bool ReprintRequest(string RequestId)
        {
            this.ResetLastErrorMessage();

            try
            {
                CynoRio.nl.icsvertex.ics_vrz.ICS_VRZ_Request_webservice LabelService = new CynoRio.nl.icsvertex.ics_vrz.ICS_VRZ_Request_webservice();

                if (this.parm.BaseUrl != string.Empty)
                {
                    LabelService.Url = this.parm.BaseUrl;
                }

                if ((this.parm.UserName != string.Empty) && (this.parm.Password != string.Empty))
                {
                    if (this.parm.Domain != string.Empty)
                    {
                        LabelService.Credentials = new NetworkCredential(this.parm.UserName, this.parm.Password, this.parm.Domain);
                    }
                    else
                    {
                        LabelService.Credentials = new NetworkCredential(this.parm.UserName, this.parm.Password);
                    }
                }

                long TestLng = LabelService.p_WebserviceBeschikbaarLng();

                if (TestLng != 1)
                {
                    lastErrorMessage = string.Format("Error: WebserviceBeschikbaarLng returned {0}", TestLng);
                    return false;
                }

                // RequestId is sent as the barcode value of p_PrintRequestWrs.
                nl.icsvertex.ics_vrz.cWebResultWrs Result = LabelService.p_PrintRequestWrs(RequestId);

                if (Result == null)
                {
                    lastErrorMessage = "ICS returned null for this request.";
                    return false;
                }

                // vResultBln says the call was processed and vSuccessBln gives the reprint outcome,
                // as in ReprintRequestExtended.
                if (Result.vResultBln == true && Result.vSuccessBln == true)
                {
                    return true;
                }

                if (Result.vResultsObl == null)
                {
                    lastErrorMessage = "ICS returned null result for this request message.";
                    return false;
                }

                // Only the first reason is reported. An empty array throws, and the catch below
                // then reports that exception's message.
                if (Result.vResultsObl[0] == null)
                {
                    lastErrorMessage = "ICS returned null reason for this request message.";
                    return false;
                }

                lastErrorMessage = Result.vResultsObl[0];
                return false;
            }
            catch (Exception exc)
            {
                lastErrorMessage = exc.Message;
                return false;
            }
        }

        /// <summary>
        /// Sends a reprint for a request identifier created by Vertex program such as e-Commerce software. 
        /// </summary>
        /// <param name="ShippingAgentAccountStr">Normally this is the POSTNL account</param>
        /// <param name="CustomerOrderNumber">The CustomerOrderNumber will typically be the sales Order Identifier like SO23210001</param>
        /// <param name="RequestedLabels">Set in this parameter which labels to reproduce, for example: LABEL_A6_PRINTER_300DPI,LABEL_A4_PDF</param>
        /// <param name="WorkSpace">WorkSpace serves as a separate administration area by market or product.</param>
        /// <returns>True if the request was successfull, other False. Call LastErrorMessage for the reason in case a request failed.</returns>
        public bool ReprintRequestExtended(string ShippingAgentAccountStr, string CustomerOrderNumber, string RequestedLabels, string WorkSpace)
        {
            this.ResetLastErrorMessage();

            try
            {
                CynoRio.nl.icsvertex.ics_vrz.ICS_VRZ_Request_webservice LabelService = new CynoRio.nl.icsvertex.ics_vrz.ICS_VRZ_Request_webservice();

                if (this.parm.BaseUrl != string.Empty)
                {
                    LabelService.Url = this.parm.BaseUrl;
                }

                if ((this.parm.UserName != string.Empty) && (this.parm.Password != string.Empty))
                {
                    if (this.parm.Domain != string.Empty)
                    {
                        LabelService.Credentials = new NetworkCredential(this.parm.UserName, this.parm.Password, this.parm.Domain);
                    }
                    else
                    {
                        LabelService.Credentials = new NetworkCredential(this.parm.UserName, this.parm.Password);
                    }
                }

                long TestLng = LabelService.p_WebserviceBeschikbaarLng();

                if (TestLng != 1)
                {
                    lastErrorMessage = string.Format("Error: WebserviceBeschikbaarLng returned {0}", TestLng);
                    return false;
                }

                nl.icsvertex.ics_vrz.cWebResultWrs Result = LabelService.p_PrintRequestExtendedWrs(ShippingAgentAccountStr, CustomerOrderNumber, RequestedLabels, WorkSpace);

                if (Result == null)
                {
                    lastErrorMessage = "ICS returned null for this request.";
                    return false;
                }

                // This must be checked before vSuccessBln. A false vResultBln means the call
                // itself failed, whatever vSuccessBln holds.
                if (Result.vResultBln == false)
                {
                    lastErrorMessage = "Technical error. ICS returned false for ResultBln";
                    return false;
                }

                // The service processed the call, and this flag gives the reprint outcome.
                if (Result.vSuccessBln == true)
                {
                    return true;
                }

                if (Result.vResultsObl == null)
                {
                    lastErrorMessage = "ICS returned null result for this request message.";
                    return false;
                }

                if (Result.vResultsObl[0] == null)
                {
                    lastErrorMessage = "ICS returned null reason for this request message.";
                    return false;
                }

                // Only the first entry of vResultsObl is kept as the failure reason.
                lastErrorMessage = Result.vResultsObl[0];
                return false;
            }
            catch (Exception exc)
            {
                lastErrorMessage = exc.Message;
                return false;
            }
        }

    }

     /// <summary>
     /// Parameters for calls to the ICS labeling webservice.
     /// </summary>
    public class ICSLabelingParm
    {
        /// <summary>
        /// LogFileName is the filename including complete path name for the logfile.
        /// </summary>
        public string LogFileName;

        /// <summary>
        /// BaseUrl is the URL of the webservice. Keep it blank to let tool use the default which is defined once when the
        /// tool is created.
        /// </summary>
        public string BaseUrl;

        /// <summary>
        /// UserName must be set when using NetworkCredentials.
        /// </summary>
        public string UserName;

        /// <summary>
        /// Password must be set when using NetworkCredentials.
        /// </summary>
        public string Password;

        /// <summary>
        /// Domain must be set when using NetworkCredentials.
        /// </summary>
        public string Domain;

        /// <summary>
        /// Constructor
        /// </summary>
        public ICSLabelingParm()
        {
            // All fields start empty, which every send method reads as "not set". BaseUrl then
            // falls back to the client's default, and no credentials are attached.
            this.LogFileName = String.Empty;
            this.BaseUrl = String.Empty;

            this.UserName = String.Empty;
            this.Password = String.Empty;
            this.Domain = String.Empty;
        }
    }; // End of class.
}
