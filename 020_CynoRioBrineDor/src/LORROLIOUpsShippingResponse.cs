/*
 * Exposes a shipping-service answer, taken from a LORROLIOUpsShippingCaller, as plain strings and
 * counts, guarding each level of the nested answer so nothing throws on missing parts. Three
 * separate cursors, over alerts, packages and extracted files, start at -1 and move through
 * FindFirst and FindNext pairs; the per-item properties read the item under their cursor.
 * ExtractDataFileToDisk turns the label, receipt and shipment documents into files in folders from
 * LORROLIOUpsParameters.Instance and records their paths. The package-file getters then read those
 * records by package index, so they return paths only after an extraction has run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using CynoRio.BrineDor.ShipWebReference;

namespace CynoRio.BrineDor
{
    /// <summary>
    /// Read side of one shipping call: the fields of the service's answer with cursors over its
    /// alerts and packages, and the files ExtractDataFileToDisk writes from it. After a failed call
    /// the answer is null and every member gives an empty value.
    /// </summary>
    public class LORROLIOUpsShippingResponse
    {
        /// <summary>The files written for one package, or for the shipment's COD and control-log documents.</summary>
        private class ExtractedFile
        {
            /// <summary>
            /// Each path stays empty unless ExtractDataFileToDisk wrote that file: a package entry
            /// sets only package fields, and a shipment-document entry sets only its one field.
            /// </summary>
            public string ShippingLabelHtmlFile = string.Empty;
            public string ShippingLabelImageFile = string.Empty;
            public string ShippingLabelPDF417File = string.Empty;
            public string ShippingReceiptHtmlFile = string.Empty;
            public string CodTurnInPageHtmlFile = string.Empty;
            public string ControlReceiptDocumentFile = string.Empty;
        }

        /// <summary>
        /// Read once from the caller in the constructor; every getter below checks it for null
        /// before descending.
        /// </summary>
        private ShipmentResponse response;
        /// <summary>
        /// Selects ReturnLabelFolder instead of ShippingLabelFolder for the label files.
        /// </summary>
        private bool returnShipment;
        /// <summary>
        /// A cursor of -1 means nothing is selected; the readers treat it like any other
        /// out-of-range index and return empty values.
        /// </summary>
        private int currentAlert;
        private int currentPackage;
        private int currentExtractedFile;
        /// <summary>
        /// ExtractDataFileToDisk fills this with package entries first, in package order, then the
        /// COD and control-log entries; PackageFiles depends on that order.
        /// </summary>
        private List<ExtractedFile> extractedFiles;

        public LORROLIOUpsShippingResponse(LORROLIOUpsShippingCaller caller)
        {
            response = caller.InternalResponse;
            returnShipment = caller.returnShipment;
            currentAlert = -1;
            currentPackage = -1;
            currentExtractedFile = -1;
            extractedFiles = new List<ExtractedFile>();
        }

        private ResponseType Response
        {
            // Each getter descends one level and yields null when the level above is null, so the
            // properties only test for null.
            get { return response == null ? null : response.Response; }
        }

        private ShipmentResultsType Results
        {
            get { return response == null ? null : response.ShipmentResults; }
        }

        private CodeType[] Alerts
        {
            // A fresh empty array replaces a missing alert list, so Length is 0 and the cursor
            // methods need no null check.
            get { return Response == null || Response.Alert == null ? new CodeType[0] : Response.Alert; }
        }

        private PackageResultsType[] Packages
        {
            get { return Results == null || Results.PackageResults == null ? new PackageResultsType[0] : Results.PackageResults; }
        }

        private PackageResultsType Package
        {
            // Null when no package is selected or the cursor is past the end, for example index 2
            // with two packages.
            get { return currentPackage >= 0 && currentPackage < Packages.Length ? Packages[currentPackage] : null; }
        }

        private ExtractedFile Extracted
        {
            // An out-of-range cursor yields a new empty entry, so each CurrentExtracted method
            // returns an empty string instead of throwing.
            get { return currentExtractedFile >= 0 && currentExtractedFile < extractedFiles.Count ? extractedFiles[currentExtractedFile] : new ExtractedFile(); }
        }

        private static string Text(string value)
        {
            // A null from the service becomes an empty string; every string property goes through
            // this.
            return value ?? string.Empty;
        }

        #region Status, alerts and transaction
        /// <summary>True when the service answered with status code 1 (success).</summary>
        public bool ResposeStatus
        {
            // The code text must equal "1" exactly, so a null code, "01" or " 1" all give false.
            get { return Response != null && Response.ResponseStatus != null && Response.ResponseStatus.Code == "1"; }
        }

        public string ResponseStatusDescription
        {
            get { return Response == null || Response.ResponseStatus == null ? string.Empty : Text(Response.ResponseStatus.Description); }
        }

        public int AlertCount
        {
            get { return Alerts.Length; }
        }

        public bool FindFirstAlert()
        {
            // Index 0 is set even when there are no alerts; the return value says whether it holds
            // one, and the readers stay empty if it does not.
            currentAlert = 0;
            return currentAlert < Alerts.Length;
        }

        public bool FindNextAlert()
        {
            // Also works without FindFirstAlert: from -1 with one alert, -1 < 0 holds and the
            // cursor moves to 0; with no alerts, -1 < -1 fails. On the last alert it returns false
            // and stays there.
            if (currentAlert < Alerts.Length - 1)
            {
                currentAlert++;
                return true;
            }
            return false;
        }

        public string AlertCode
        {
            get { return currentAlert >= 0 && currentAlert < Alerts.Length ? Text(Alerts[currentAlert].Code) : string.Empty; }
        }

        public string AlertDescription
        {
            get { return currentAlert >= 0 && currentAlert < Alerts.Length ? Text(Alerts[currentAlert].Description) : string.Empty; }
        }

        public string CustomerContext
        {
            get { return Response == null || Response.TransactionReference == null ? string.Empty : Text(Response.TransactionReference.CustomerContext); }
        }

        public string TransactionIdentifier
        {
            get { return Response == null || Response.TransactionReference == null ? string.Empty : Text(Response.TransactionReference.TransactionIdentifier); }
        }
        #endregion

        #region Shipment results
        public string BillingWeight
        {
            get { return Results == null || Results.BillingWeight == null ? string.Empty : Text(Results.BillingWeight.Weight); }
        }

        public string ShipmentIdentificationNumber
        {
            get { return Results == null ? string.Empty : Text(Results.ShipmentIdentificationNumber); }
        }

        public string ShipmentDigest
        {
            get { return Results == null ? string.Empty : Text(Results.ShipmentDigest); }
        }

        public string ShipmentLabelURL
        {
            get { return Results == null ? string.Empty : Text(Results.LabelURL); }
        }

        public string ShipmentLabelURLLocalLanguage
        {
            get { return Results == null ? string.Empty : Text(Results.LocalLanguageLabelURL); }
        }

        public string ShipmentTotalCharge
        {
            get { return Results == null || Results.ShipmentCharges == null || Results.ShipmentCharges.TotalCharges == null ? string.Empty : Text(Results.ShipmentCharges.TotalCharges.MonetaryValue); }
        }

        public string ShipmentTotalChargeCurrency
        {
            get { return Results == null || Results.ShipmentCharges == null || Results.ShipmentCharges.TotalCharges == null ? string.Empty : Text(Results.ShipmentCharges.TotalCharges.CurrencyCode); }
        }

        /// <summary>The COD turn-in page as HTML text, empty when the answer has none.</summary>
        public string CODTurnInPageHtml
        {
            get
            {
                if (Results == null || Results.CODTurnInPage == null || Results.CODTurnInPage.GraphicImage == null)
                    return string.Empty;
                // The conversion runs on every read; ExtractDataFileToDisk writes this same text
                // to the COD file.
                return LORROLIOUpsCodingTools.CreateHtmlFromBase64(Results.CODTurnInPage.GraphicImage);
            }
        }
        #endregion

        #region Packages
        public int PackageCount
        {
            get { return Packages.Length; }
        }

        public int CurrentPackage
        {
            get { return currentPackage; }
        }

        public bool FindFirstPackage()
        {
            // Same rules as the alert cursor: index 0 is set even for an empty list, and the
            // return value says whether it is valid.
            currentPackage = 0;
            return currentPackage < Packages.Length;
        }

        public bool FindNextPackage()
        {
            if (currentPackage < Packages.Length - 1)
            {
                currentPackage++;
                return true;
            }
            return false;
        }

        public string PackageTrackingNumber
        {
            get { return Package == null ? string.Empty : Text(Package.TrackingNumber); }
        }

        public string PackageUSPSPICNumber
        {
            get { return Package == null ? string.Empty : Text(Package.USPSPICNumber); }
        }

        public string PackageShippingLabelLabelFormat
        {
            get { return Package == null || Package.ShippingLabel == null || Package.ShippingLabel.ImageFormat == null ? string.Empty : Text(Package.ShippingLabel.ImageFormat.Code); }
        }

        public string PackageServiceOptionsChargesCurrencyCode
        {
            get { return Package == null || Package.ServiceOptionsCharges == null ? string.Empty : Text(Package.ServiceOptionsCharges.CurrencyCode); }
        }

        public string PackageServiceOptionsChargesMonetaryValue
        {
            get { return Package == null || Package.ServiceOptionsCharges == null ? string.Empty : Text(Package.ServiceOptionsCharges.MonetaryValue); }
        }

        /// <summary>The files written for the current package (after ExtractDataFileToDisk).</summary>
        private ExtractedFile PackageFiles
        {
            // Uses the package cursor as an index into extractedFiles. This works because package
            // entries come first: with two packages and a COD entry, package 1 maps to entry 1,
            // and entry 2 is never reached here.
            get { return currentPackage >= 0 && currentPackage < extractedFiles.Count && currentPackage < Packages.Length ? extractedFiles[currentPackage] : new ExtractedFile(); }
        }

        public string GetPackageShippingLabelHtmlFile()
        {
            return PackageFiles.ShippingLabelHtmlFile;
        }

        public string GetPackageShippingLabelLabelImageFile()
        {
            return PackageFiles.ShippingLabelImageFile;
        }

        public string GetPackageShippingLabelLabelPDF417File()
        {
            return PackageFiles.ShippingLabelPDF417File;
        }

        public string GetPackageShippingReceiptHtmlFile()
        {
            return PackageFiles.ShippingReceiptHtmlFile;
        }

        public string GetCODTurnInPageHtmlFile()
        {
            // Package and control-log entries leave this field empty, so the first non-empty value
            // is the COD entry, if one was written.
            foreach (ExtractedFile file in extractedFiles)
                if (file.CodTurnInPageHtmlFile != string.Empty)
                    return file.CodTurnInPageHtmlFile;
            return string.Empty;
        }
        #endregion

        #region Extracted files
        /// <summary>
        /// Writes, per package, the label image (GIF) and its HTML page into ShippingLabelFolder
        /// (ReturnLabelFolder for a return shipment) and the receipt into HtmlDocumentFolder; then the COD turn-in page and the control-log
        /// receipts into HtmlDocumentFolder. Each package gives one extracted-file entry, followed
        /// by one entry per shipment document. False when there is no answer or a file fails.
        /// </summary>
        public bool ExtractDataFileToDisk()
        {
            LORROLIOUpsParameters p = LORROLIOUpsParameters.Instance;
            // Clearing first stops a second call from appending to the first call's entries, and
            // resetting the cursor drops a selection that could point past the new list.
            extractedFiles.Clear();
            currentExtractedFile = -1;
            if (Results == null)
                return false;
            // A missing folder setting becomes an empty string, and Path.Combine then gives a bare
            // file name, which resolves against the process's current directory.
            string labelFolder = (returnShipment ? p.ReturnLabelFolder : p.ShippingLabelFolder) ?? string.Empty;
            string htmlFolder = p.HtmlDocumentFolder ?? string.Empty;
            try
            {
                foreach (PackageResultsType package in Packages)
                {
                    // For tracking number ABC the files are labelABC.gif, ABC.html and
                    // pdf417ABC.gif in the label folder, and receiptABC.html in the HTML folder.
                    // Packages with equal tracking numbers write to the same paths.
                    ExtractedFile file = new ExtractedFile();
                    string trackingNumber = Text(package.TrackingNumber);
                    if (package.ShippingLabel != null)
                    {
                        if (package.ShippingLabel.GraphicImage != null)
                        {
                            file.ShippingLabelImageFile = Path.Combine(labelFolder, "label" + trackingNumber + ".gif");
                            // The decoded image is disposed right after saving, which releases it
                            // before the next file is written.
                            using (Image image = LORROLIOUpsCodingTools.GetImageOfString(package.ShippingLabel.GraphicImage))
                                image.Save(file.ShippingLabelImageFile);
                        }
                        if (package.ShippingLabel.HTMLImage != null)
                        {
                            file.ShippingLabelHtmlFile = Path.Combine(labelFolder, trackingNumber + ".html");
                            File.WriteAllText(file.ShippingLabelHtmlFile, LORROLIOUpsCodingTools.CreateHtmlFromBase64(package.ShippingLabel.HTMLImage));
                        }
                        if (package.ShippingLabel.PDF417 != null)
                        {
                            file.ShippingLabelPDF417File = Path.Combine(labelFolder, "pdf417" + trackingNumber + ".gif");
                            using (Image image = LORROLIOUpsCodingTools.GetImageOfString(package.ShippingLabel.PDF417))
                                image.Save(file.ShippingLabelPDF417File);
                        }
                    }
                    if (package.ShippingReceipt != null && package.ShippingReceipt.GraphicImage != null)
                    {
                        file.ShippingReceiptHtmlFile = Path.Combine(htmlFolder, "receipt" + trackingNumber + ".html");
                        File.WriteAllText(file.ShippingReceiptHtmlFile, LORROLIOUpsCodingTools.CreateHtmlFromBase64(package.ShippingReceipt.GraphicImage));
                    }
                    // Added even when the package had no label or receipt, which keeps entry index
                    // equal to package index for PackageFiles.
                    extractedFiles.Add(file);
                    p.LogError(LORROLIOUpsParameters.LogLevel.warning, "Label files written for package " + trackingNumber);
                }
                if (Results.CODTurnInPage != null && Results.CODTurnInPage.GraphicImage != null)
                {
                    ExtractedFile file = new ExtractedFile();
                    // Named by the shipment identification number, for example codturninXYZ.html;
                    // the content comes from CODTurnInPageHtml.
                    file.CodTurnInPageHtmlFile = Path.Combine(htmlFolder, "codturnin" + ShipmentIdentificationNumber + ".html");
                    File.WriteAllText(file.CodTurnInPageHtmlFile, CODTurnInPageHtml);
                    extractedFiles.Add(file);
                }
                if (Results.ControlLogReceipt != null)
                {
                    for (int i = 0; i < Results.ControlLogReceipt.Length; i++)
                    {
                        ExtractedFile file = new ExtractedFile();
                        // Numbered from 1: two receipts for shipment XYZ give controllogXYZ_1.html
                        // and controllogXYZ_2.html.
                        file.ControlReceiptDocumentFile = Path.Combine(htmlFolder, "controllog" + ShipmentIdentificationNumber + "_" + (i + 1) + ".html");
                        File.WriteAllText(file.ControlReceiptDocumentFile, LORROLIOUpsCodingTools.CreateHtmlFromBase64(Results.ControlLogReceipt[i].GraphicImage));
                        extractedFiles.Add(file);
                    }
                }
            }
            catch (Exception ex)
            {
                // Entries added before the failure remain in extractedFiles, so some paths can
                // still be read after a false result.
                p.LogError(LORROLIOUpsParameters.LogLevel.error, "Extracting files failed: " + ex.Message);
                return false;
            }
            return true;
        }

        public bool FindFirstExtractedFile()
        {
            // Same first and next rules as the alert cursor, applied to the entries of the last
            // extraction.
            currentExtractedFile = 0;
            return currentExtractedFile < extractedFiles.Count;
        }

        public bool FindNextExtractedFile()
        {
            if (currentExtractedFile < extractedFiles.Count - 1)
            {
                currentExtractedFile++;
                return true;
            }
            return false;
        }

        public int CurrentExtractedFile
        {
            get { return currentExtractedFile; }
            // No bounds check here; an out-of-range value only makes the CurrentExtracted methods
            // return empty strings.
            set { currentExtractedFile = value; }
        }

        public string CurrentExtractedShippingLabelHtmlFile()
        {
            return Extracted.ShippingLabelHtmlFile;
        }

        public string CurrentExtractedShippingLabelLabelImageFile()
        {
            return Extracted.ShippingLabelImageFile;
        }

        public string CurrentExtractedShippingLabelLabelPDF417File()
        {
            return Extracted.ShippingLabelPDF417File;
        }

        public string CurrentExtractedShippingLReceiptHtmlFile()
        {
            return Extracted.ShippingReceiptHtmlFile;
        }

        public string CurrentExtractedCodTurnInPageHtmlFile()
        {
            return Extracted.CodTurnInPageHtmlFile;
        }

        public string CurrentExtractedControlReceiptDocumentFile()
        {
            return Extracted.ControlReceiptDocumentFile;
        }
        #endregion
    }
}
