/*
 * Wraps a parcel web service behind a stateful object: one call stores a shipping address, and a
 * later order call reads it back to register a pending order, pick a shipping option and commit
 * it. Label generation asks the service for label images, saves each one to a folder and records
 * the paths and count so later calls can return a path or the total. Every request carries the
 * same kind of token: an uppercase hex SHA-1 of the ASCII text formed by the webshop id, the
 * password and an order reference. Address state must be set before creating an order, and labels
 * must be created before querying them.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Security.Cryptography;

using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using CyvaZo.paazlHost;


namespace CyvaZo
{
    /// <summary>
    /// Zet een paazl pakketsticker om in een .JPG plaatje
    /// </summary>
    /// 
    public class CyvaZo : ICyvaZo
    {

        /// <summary>
        /// Address and customer fields are filled only by SetShippingAddress and read by
        /// CreateOrder, so an order created before that call sends null values, including a null
        /// country.
        /// </summary>
        private string  Country;
        private string  Street;
        private string  Housenumber;
        private string  Addition;
        private string  Zipcode;
        private string  City;
        private string  CustomerName;
        private string  PhoneNo;
        private string  ExternalOrder;
        private string  Company;
        /// <summary>
        /// Holds at most two saved label paths from the last CreateLabel run that got past the
        /// service error check.
        /// </summary>
        private string[]  FileNames;
        /// <summary>
        /// Counts every label image saved in the last CreateLabel run, so it can exceed the two
        /// paths kept in FileNames.
        /// </summary>
        private int MaxLabels;
       
        /// <summary>
        /// Walks the installed image decoder list and returns the first codec whose FormatID equals
        /// the format's Guid, or null when none matches.
        /// </summary>
        private ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }

        /// <summary>
        /// Only indexes from 1 up to MaxLabels minus one are served, so the first label is never
        /// returned here and comes only from CreateLabel's result. For example, with MaxLabels 2,
        /// welke 1 gives FileNames[1], while welke 0 or 2 gives "". With MaxLabels 3 and welke 2,
        /// the two-slot array yields "length".
        /// </summary>
        public string GetSpecificLabel(int welke)
        {
            if ((welke > 0) && (welke < MaxLabels))
            {
                if (FileNames == null)
                {
                    return "null";
                }
                if (FileNames.GetLength(0) <= welke)
                {
                    return "length";
                }
                return FileNames[welke];
            }
            return "";
        }

        public int GetMaxLabels()
        {
            return MaxLabels;
        }
        
        /// <summary>
        /// The hash input is the decimal webshop id followed by password and reference, so id 123,
        /// password "pw" and reference "A1" hash the text "123pwA1".
        /// </summary>
        public string CreateLabel(string url, int webshopid, string password, string orderReference, string folder, int targetWebshop)
        {
            byte[] input = System.Text.Encoding.ASCII.GetBytes(webshopid + password + orderReference);
            SHA1Managed sha1 = new SHA1Managed();
            byte[] output;
            string hashHex = String.Empty;
            output = sha1.ComputeHash(input);

            foreach (byte b in output)
            {
                hashHex += b.ToString("X2");
            }

            paazlHost.generateImageLabelsRequest request = new paazlHost.generateImageLabelsRequest();
            paazlHost.orderType order = new paazlHost.orderType();

            request.webshop = webshopid;
            order.hash = hashHex;
            order.orderReference = orderReference;
            if (targetWebshop != 0)
            {
                order.targetWebshop = targetWebshop;
                order.targetWebshopSpecified = true;
            }

            request.order = new paazlHost.orderType[] { order };
            paazlHost.OrderService orders = new paazlHost.OrderService();
            orders.Url = url;

            // If the service returns an error, the method exits before MaxLabels and FileNames are
            // reset, so values from an earlier run stay visible.
            paazlHost.generateImageLabelsResponse response = orders.generateImageLabels(request);
            paazlHost.errorType error = new paazlHost.errorType();
            // The cast succeeds only when the first item is an error; a label item, or an empty or
            // null item list, throws, and the empty catch lets processing go on.
            try
            {
                error = (paazlHost.errorType)response.Items[0];
                return "ERROR" + error.code + ":" + error.message;
            }
            catch
            {
            }
            Image image = null;

            try
            {
                int tel = 0;
                // State is reset here, so a failure later in the loop leaves only the labels saved
                // before it recorded.
                MaxLabels = 0;
                FileNames = new string[2];
                // The loop variable is cast from each item, so any item that is not a label throws
                // and sends control to the catch that returns "".
                foreach (paazlHost.labelType item in response.Items)
                {
                    MemoryStream MemoryData = new MemoryStream(item.Value, 0, item.Value.Length);
                    MemoryData.Write(item.Value, 0, item.Value.Length);
                    image = Image.FromStream(MemoryData, true);

                    if (image != null)
                    {
                        // A folder "C:\out" and reference "A1" give "C:\out\labelA1.JPEG" for the
                        // first label and "C:\out\labelA11.JPEG" for the second, since the counter
                        // is appended only from the second label on.
                        string fileName = folder;
                        if (!fileName.EndsWith("\\"))
                        {
                            fileName += "\\";
                        }
                        fileName = fileName + "label" + orderReference;
                        if (tel > 0)
                        {
                            fileName += tel.ToString();
                        }
                        fileName += ".JPEG";

                        // The single-argument Save does not choose a format from the ".JPEG"
                        // extension; the image itself decides how it is written.
                        image.Save(fileName);
                        image.Dispose();
                        // Only the first two paths fit in the array, but every saved image is
                        // still counted in MaxLabels.
                        if (tel < 2)
                        {
                            FileNames[tel] = fileName;
                        }
                        MaxLabels++;
                        tel++;
                    }
                }
                if (MaxLabels > 0)
                {
                    return FileNames[0];
                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Runs three service calls in order: register a pending order under the temporary
        /// reference, query shipping options for the stored country, then commit with the chosen
        /// option. Results are the external order reference on success, "" when no option fits, or
        /// text starting with "ERROR1", "ERROR2" or "ERROR3" for the failing stage.
        /// </summary>
        public string CreateOrder(string url, int webshopid, string password, string orderReferenceTMP, int targetWebshop, string email)
        {
            byte[] input = System.Text.Encoding.ASCII.GetBytes(webshopid + password + orderReferenceTMP);
            SHA1Managed sha1 = new SHA1Managed();
            byte[] output;
            string hashHex = String.Empty;
            output = sha1.ComputeHash(input);

            foreach (byte b in output)
            {
                hashHex += b.ToString("X2");
            }

            paazlHost.orderRequest request = new paazlHost.orderRequest();

            // Make Token
            request.hash = hashHex;

            request.webshop = webshopid;
            request.orderReference = orderReferenceTMP;
            if (targetWebshop != 0)
            {
                request.targetWebshop = targetWebshop;
                request.targetWebshopSpecified = true;
            }

            // The pending order always carries one fixed product, so the real contents of the
            // order never reach the service from here.
            paazlHost.productsProduct Item1 = new paazlHost.productsProduct();

            Item1.countryOfManufacture = "NL";
            Item1.quantity = "1";
            Item1.description = "clothing";

            Item1.unitPriceSpecified = true;
            Item1.unitPrice = 25;
            Item1.weightSpecified = true;
            Item1.weight = 1;

            request.products = new paazlHost.productsProduct[] { Item1 };

            paazlHost.OrderService orders = new paazlHost.OrderService();

            orders.Url = url;

            paazlHost.orderSaveResponseType response = orders.order(request);
            paazlHost.errorType error = new paazlHost.errorType();
            bool found;
            // A successful cast means the order call returned an error, which skips every later
            // step and yields the "ERROR3" result at the end.
            try
            {
                error = (paazlHost.errorType)response.Item;
                found = true;
            }
            catch
            {
                found = false;
            }
            if (!found)
            {
                // ************** Find out which ship options are available

                paazlHost.shippingOptionRequest shipoption = new paazlHost.shippingOptionRequest();

                shipoption.hash = hashHex;
                shipoption.webshop = webshopid;
                shipoption.orderReference = orderReferenceTMP;
                // Country comes from SetShippingAddress and also drives option choice, language
                // and the shipping address below.
                shipoption.country = Country;
                if (targetWebshop != 0)
                {
                    shipoption.targetWebshop = targetWebshop;
                    shipoption.targetWebshopSpecified = true;
                }

                paazlHost.shippingOptionResponse response2 = orders.shippingOption(shipoption);
                try
                {
                    paazlHost.errorType errGeefAdres = (paazlHost.errorType)response2.Items[0];
                    return "ERROR1" + errGeefAdres.code + ":" + errGeefAdres.message;
                }
                catch
                {
                }
                // This cast assumes a non-error first item holds the options; anything else throws
                // out of the method.
                paazlHost.shippingOptionResponseShippingOptions opties = (paazlHost.shippingOptionResponseShippingOptions)response2.Items[0];
                string sAvailableShipOption1 = string.Empty;
                string sLastOption = string.Empty;
                {
                    // first loop defaults
                    foreach (paazlHost.shippingOptionResponseShippingOptionsShippingOption item in opties.shippingOption)
                    {
                        sLastOption = item.type; // we set this one last
                        if ((sLastOption == "AVG") && (Country == "NL"))
                        {
                            sAvailableShipOption1 = sLastOption;
                            break;
                        }
                        if ((sLastOption == "BPACK_HOME") && (Country == "BE"))
                        {
                            sAvailableShipOption1 = sLastOption;
                            break;
                        }
                        if ((sLastOption == "DHL_DE_PAKET") && (Country == "DE"))
                        {
                            sAvailableShipOption1 = sLastOption;
                            break;
                        }
                        if ((sLastOption == "DHL_DE_WELTPAKET") && (Country != "NL") && (Country != "BE") && (Country != "DE"))
                        {
                            sAvailableShipOption1 = sLastOption;
                            break;
                        }
                        if (sLastOption != "SERVICE_POINT")
                        {
                            sAvailableShipOption1 = sLastOption;
                        }
                    }
                }

                if (sAvailableShipOption1 != string.Empty)
                {
                    paazlHost.commitOrderRequest request3 = new paazlHost.commitOrderRequest();

                    // The committed order takes the external reference stored by
                    // SetShippingAddress, while the temporary one links it to the pending order.
                    string orderReference = ExternalOrder;

                    // The commit token hashes the temporary reference, so it equals the token used
                    // for the earlier calls.
                    byte[] input2 = System.Text.Encoding.ASCII.GetBytes(webshopid + password + orderReferenceTMP);
                    SHA1Managed commitSha1 = new SHA1Managed();
                    byte[] output2;
                    string commitHashHex = String.Empty;
                    output2 = commitSha1.ComputeHash(input2);

                    foreach (byte b in output2)
                    {
                        commitHashHex += b.ToString("X2");
                    }
                    request3.hash = commitHashHex;
                    request3.webshop = webshopid;
                    request3.orderReference = orderReference;
                    request3.pendingOrderReference = orderReferenceTMP;
                    if (targetWebshop != 0)
                    {
                        request3.targetWebshop = targetWebshop;
                        request3.targetWebshopSpecified = true;
                    }
                    request3.totalAmount = 0;
                    request3.totalAmountCurrency = "EUR";
                    // NL, BE and DE pass their country code as the language; any other country
                    // gets "EN".
                    if ((Country != "NL") && (Country != "BE") && (Country != "DE"))
                    {
                        request3.language = "EN";
                    }
                    else
                    {
                        request3.language = Country;
                    }
                    request3.customerPhoneNumber = PhoneNo;
                    // Only an empty string is skipped, so a null email is still assigned.
                    if (email != string.Empty)
                    {
                        request3.customerEmail = email;
                    }

                    paazlHost.shippingMethod shippingMethod = new paazlHost.shippingMethod();

                    // The shipping method uses fixed values for price, weight, customs value and
                    // label limit; only the option comes from the search above.
                    shippingMethod.type = paazlHost.deliveryTypeType.delivery;
                    shippingMethod.identifier = "";
                    shippingMethod.option = sAvailableShipOption1;
                    shippingMethod.priceSpecified = true;
                    shippingMethod.price = 0;
                    shippingMethod.orderWeightSpecified = true;
                    shippingMethod.orderWeight = 1;
                    shippingMethod.description = "Clothing";
                    shippingMethod.customsValueSpecified = true;
                    shippingMethod.customsValue = 10;
                    shippingMethod.customsValueCurrency = "EUR";
                    shippingMethod.maxLabels = 1;
                    shippingMethod.maxLabelsSpecified = true;



                    request3.shippingMethod = shippingMethod;

                    paazlHost.shippingAddress shipping = new paazlHost.shippingAddress();

                    shipping.customerName = CustomerName;
                    shipping.street = Street;
                    shipping.housenumber = Housenumber;
                    shipping.addition = Addition;
                    shipping.zipcode = Zipcode;
                    shipping.city = City;
                    shipping.country = Country;
                    shipping.localAddressValidation = false;
                    shipping.companyName = Company;

                    request3.shippingAddress = shipping;

                    paazlHost.orderSaveResponseType response3 = orders.commitOrder(request3);

                    paazlHost.errorType error3 = new paazlHost.errorType();

                    bool found3;
                    try
                    {
                        error3 = (paazlHost.errorType)response3.Item;
                        found3 = true;
                    }
                    catch
                    {
                        found3 = false;
                    }
                    // A non-error commit returns the external reference, which callers can then
                    // use for labels.
                    if (!found3)
                    {
                        return orderReference;
                    }
                    return "ERROR2" + error3.code + ":" + error3.message;
                }
                // Reached when every offered option was SERVICE_POINT or none was offered.
                return "";
            }
            return "ERROR3" + error.code + ":" + error.message;
        }



        /// <summary>
        /// Must run before CreateOrder, because that method reads these fields for the shipping
        /// query and the commit.
        /// </summary>
        public void SetShippingAddress(string country, string street, string housenumber, string addition, string zipcode, string city,
            string customerName, string phoneNo, string externalOrder, string company)
        {
            Country = country;
            Street = street;
            Housenumber = housenumber;
            Addition = addition;
            Zipcode = zipcode;
            City = city;
            CustomerName = NormalizeName(customerName);
            PhoneNo = phoneNo;
            ExternalOrder = externalOrder;
            Company = company;
        }

        /// <summary>
        /// Sends a change request that carries only the shortened customer name, under the same
        /// token scheme as the other calls. The service response is discarded, so callers get no
        /// sign of success or failure.
        /// </summary>
        public void ChangeOrder(string url, int webshopid, string password, string orderReference, int targetWebshop, string customerName)
        {
            // calc hash
            byte[] input = System.Text.Encoding.ASCII.GetBytes(webshopid + password + orderReference);
            SHA1Managed sha1 = new SHA1Managed();
            byte[] output;
            string hashHex = String.Empty;
            output = sha1.ComputeHash(input);

            foreach (byte b in output)
            {
                hashHex += b.ToString("X2");
            }

            //----------Initialize Soap
            paazlHost.changeOrderRequest request = new paazlHost.changeOrderRequest();
            request.hash = hashHex;
            request.webshop = webshopid;
            request.orderReference = orderReference;
            if (targetWebshop != 0)
            {
                request.targetWebshop = targetWebshop;
                request.targetWebshopSpecified = true;
            }
            paazlHost.changeShippingAddress changeShippingAddress = new paazlHost.changeShippingAddress();
            changeShippingAddress.customerName = NormalizeName(customerName);

            request.shippingAddress = changeShippingAddress;

            paazlHost.OrderService orders = new paazlHost.OrderService();
            orders.Url = url;

            orders.changeOrder(request);

        }

        /// <summary>
        /// Names of 25 characters or fewer, and null, pass unchanged; longer names keep their first
        /// 20 and last 5 characters, so the result is always 25. For a 30-character name
        /// "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234", characters 21 to 25 ("UVWXY") are dropped, giving
        /// "ABCDEFGHIJKLMNOPQRSTZ1234".
        /// </summary>
        private string NormalizeName(string name)
        {

            // in DB max 50-5 , 5=len(houseNrStr)
            // so cut off first 20 of max 25
            if (name == null || name.Length <= 25)
            {
                return name;
            }
            string sS = name.Substring(0, name.Length - 5);
            if (name.Length > 25)
            {
                sS = name.Substring(0, 20);
            }
            // Keeping the tail preserves the last five characters of the name.
            string sE = name.Substring(name.Length - 5, 5);
            sS += sE;
            return sS;
        }
    }
};
