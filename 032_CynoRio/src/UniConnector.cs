/*
 * Keeps the record in a dictionary, frames it with GLSUniConvertor, sends it over TCP to the first
 * IPv4 address of HostURL, and replaces the record with the parsed reply. The calls must come in
 * order: set HostURL, then ValidateHostURL to resolve the host, optionally ValidateValues, then
 * SendToHost. Most failures come back as false or an empty string, with the reason in
 * LastErrorMessage, rather than as an exception. The cursor methods share one enumerator over the
 * current dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Security;


namespace CynoRio

{
    public class UniConnector : IUniConnector
    {
        /// <summary>
        /// The most one Receive call reads. A longer reply is read over several calls and joined.
        /// </summary>
        private const int InputBuffSize = 10240;

        private string hosturl;
        /// <summary>
        /// Filled only by a successful ValidateHostURL, and read by SendToHost for its address
        /// list.
        /// </summary>
        private IPHostEntry hostEntry;
        private bool hostEntryValid;
        private string lastErrorMessage;
        private int port;
        private Dictionary<string, string> PropertySet;
        /// <summary>
        /// Created by ResetCollection. Until then the cursor methods report an error.
        /// </summary>
        private IEnumerator collectionEnumerator;



        public UniConnector()
        {
            hostEntry = null;
            lastErrorMessage = string.Empty;
            hostEntryValid = false;
            // The default port used until Port is set.
            port = 3032;
            PropertySet = new Dictionary<string, string>();
            collectionEnumerator = null;
        }

        public string HostURL
        {
            get
            {
                return hosturl;
            }
            set
            {
                hosturl = value;
                // Clears the flag, so IsValid stays false until ValidateHostURL succeeds again.
                hostEntryValid = false;
            }
        }

        public bool ValidateHostURL()
        {
            bool res = true;

            lastErrorMessage = string.Empty;
            // A HostURL that was never set is null rather than empty, so it passes this test.
            // Dns.GetHostEntry then throws, and the catch below reports it.
            if (hosturl == string.Empty)
            {
                lastErrorMessage = "Host URL empty.";
                return false;
            }
            try
            {
                hostEntry = Dns.GetHostEntry(hosturl);
                hostEntryValid = true;
            }
            catch (Exception ex)
            {
                res = false;
                lastErrorMessage = ex.Message;
            }
            return res;
        }

        public int Port
        {
            get
            { return port; }
            set
            { port = value; }
        }

        public void ClearCollection()
        {
            PropertySet.Clear();
        }

        /// <summary>
        /// Remove then Add gives the same result as the indexer. Any change to the dictionary
        /// invalidates a cursor from ResetCollection.
        /// </summary>
        public void SetValue(string keystring, string valuestring)
        {
            if (PropertySet.ContainsKey(keystring))
            {
                PropertySet.Remove(keystring);
                PropertySet.Add(keystring, valuestring);
            }
            else
            {
                PropertySet.Add(keystring, valuestring);
            }
        }

        public string GetValue(string keystring)
        {
            string _outputstring;
            // Both a missing key and a null value give an empty string, so the caller cannot tell
            // them apart.
            if (!PropertySet.TryGetValue(keystring, out _outputstring))
            {
                _outputstring = string.Empty;
            }
            if (_outputstring == null)
            {
                _outputstring = string.Empty;
            }
            return _outputstring;
        }

        /// <summary>
        /// Connects, sends the record framed as GLS text, reads until the end marker or until the
        /// peer closes, and replaces the record with the reply; uses hostEntry, so ValidateHostURL must
        /// have succeeded first.
        /// </summary>
        public bool SendToHost()
        {   // Retrieve A Network Address
            // The first IPv4 address is used, so a host that resolves only to IPv6 addresses fails
            // here.
            IPAddress ip_address = null;
            foreach (var x in hostEntry.AddressList)
            {
                if (x.AddressFamily == AddressFamily.InterNetwork)
                {
                    ip_address = x;
                    break;
                }
            }
            if (ip_address == null)
            {
                lastErrorMessage = "No IP4 address found for host.";
                return false;
            }

            // Re-Package GLS formated string
            if ( port == 0 )
            {
                lastErrorMessage = "Port must not be 0.";
                return false;
            }

            // The framed text is built before connecting, from the record as it stands now.
            string strToSend = GetRawString();

            IPEndPoint ep = new IPEndPoint(ip_address, port);
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            try
            {   // open a Stream and connect to the Server 
                s.Connect(ep);
            }
            catch (System.ArgumentNullException ex)
            {
                lastErrorMessage = ex.Message+" Endpoint address not resolved";
                return false;
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                lastErrorMessage = ex.Message;
                return false;
            }
            catch (System.Security.SecurityException ex)
            {
                lastErrorMessage = "Securityexception: " + ex.Message;
                return false;
            }
            catch (System.InvalidOperationException ex)
            {
                lastErrorMessage = ex.Message;
                return false;
            }

            // clear the input buffer
            for (int i = 0; i < InputBuffSize; i++)
            {
                InputBuffer[i] = 0x00;
            }

            // Non-ASCII characters go out as '?', and '¬' goes out as 0xAC.
            byte[] DataToSend = GLSUniConvertor.FromStringToByte(strToSend);
                        
            try
            {
                int bytecount = s.Send(DataToSend);
            }
            catch (System.ArgumentNullException ex)
            {
                lastErrorMessage = ex.Message;
                return false;
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                lastErrorMessage = ex.Message;
                return false;
            }
            catch (System.ObjectDisposedException ex)
            {
                lastErrorMessage = ex.Message;
                return false;
            }

            string receivedString = string.Empty;
            bool res1 = ReceiveAll(s, out receivedString);
           
            try
            {  // close connection
                // The socket is closed before the receive result is acted on. If closing fails
                // after a good receive, the close error is reported. If the receive had already
                // failed, its message is kept.
                s.Shutdown(SocketShutdown.Both); s.Close();
            }
            catch (Exception ex)
            {
                if (res1)
                { lastErrorMessage = ex.Message; }
                return false;
            }

            if (!res1)
            {
                return false;

            }
            if (receivedString.Length > 0)
            {
                Dictionary<string, string> NewPropSet = GLSUniConvertor.FillPropSetFromString(receivedString);
               
                // The record is replaced only if the reply parses to at least as many pairs as
                // were sent. Otherwise the old record stays and true is still returned. Example: a
                // reply without both markers parses to 0 pairs, so a sent record of 30 tags is
                // kept.
                if (NewPropSet.Count >= PropertySet.Count)
                {
                    PropertySet.Clear();
                    PropertySet = NewPropSet;
                }
            }

            else
            {
                lastErrorMessage = "No data received from UniBox.";
                return false;
            }
           
            return true;
        }

        /// <summary>
        /// Reads until the text gathered so far holds the end marker or Receive returns 0 because
        /// the peer closed. The result is true whenever the loop ends, and false only on a caught
        /// exception. Bytes after the marker in the same read stay in the string, and
        /// FillPropSetFromString then needs the text to end with the marker.
        /// </summary>
        public bool ReceiveAll( Socket soc, out string receivedString )
        {
            bool res = true;
            string strBuild = string.Empty;
            receivedString = string.Empty;
            int bytecount;
            string strInBuff = string.Empty;

            while (res)
            {
                try
                {
                    bytecount = soc.Receive(InputBuffer);
                }
                catch (System.ArgumentNullException ex)
                {
                    lastErrorMessage = ex.Message;
                    return false;
                }
                catch (System.Net.Sockets.SocketException ex)
                {
                    lastErrorMessage = ex.Message;
                    return false;
                }
                catch (System.ObjectDisposedException ex)
                {
                    lastErrorMessage = ex.Message;
                    return false;
                }
                catch( System.Security.SecurityException ex )
                {
                    lastErrorMessage = ex.Message;
                    return false;
                }

                if (bytecount > 0)
                {
                    strInBuff = GLSUniConvertor.FromByteToString(InputBuffer, bytecount);
                    int p = 0;
                    bool delim = false;
                    for (p = 0; p < bytecount; p++)
                    {
                        if (InputBuffer[p] == 0xAC)
                        {
                            delim = true;
                            break;
                        }
                    }
                    if (delim == true)
                    {
                        strInBuff.Substring(p, 1);
                    }

                    strBuild += strInBuff;
                }
                // The whole text gathered so far is searched, so a marker split across two reads
                // is still found.
                if (strBuild.Contains(GLSUniConvertor.GLSEnd))
                {
                    res = false;
                }
                if (bytecount == 0)
                {
                    res = false;
                }
            }
            receivedString = strBuild;
            return true;
        }

        public string GetRawString()
        {
            return GLSUniConvertor.FromDictToGLS(PropertySet);
        }

        public bool ValidateValues()
        {
            lastErrorMessage=string.Empty;
            // A new validator for each call, so no message from an earlier run carries over.
            GLSValidator val = new GLSValidator();
            if (!val.ValidateCollection(PropertySet))
            {
                lastErrorMessage = val.LastErrorMessage;
                return false;
            }
            return true;
        }

        public string LastErrorMessage
        {
            get
            {
                return lastErrorMessage;
            }
        }

        public void ResetCollection()
        {
            lastErrorMessage = string.Empty;
            // Call this again after SetValue, ClearCollection or SendToHost. Those change or
            // replace the dictionary, and the old cursor then throws on MoveNext or walks the old
            // record.
            collectionEnumerator = PropertySet.GetEnumerator();
            collectionEnumerator.Reset();
        }

        public bool MoveNextInCollection()
        {
            lastErrorMessage = string.Empty;
            if (collectionEnumerator == null)
            {
                lastErrorMessage = "Enumerator not initialized. Call ResetCollection first.";
                return false;
            }
            // Throws InvalidOperationException, which is not caught here, if the dictionary
            // changed since ResetCollection.
            return collectionEnumerator.MoveNext();
        }

        public string GetCurrentKeyInCollection()
        {
            lastErrorMessage = string.Empty;
            if (collectionEnumerator == null)
            {
                lastErrorMessage = "Enumerator not initialized. Call ResetCollection first.";
                return string.Empty;
            }
            // Reading Current before the first true MoveNextInCollection, or after it returned
            // false, throws InvalidOperationException.
            return ((KeyValuePair<string, string>)collectionEnumerator.Current).Key;
        }

        public string GetCurrentValueInCollection()
        {
            lastErrorMessage = string.Empty;
            if (collectionEnumerator == null)
            {
                lastErrorMessage = "Enumerator not initialized. Call ResetCollection first.";
                return string.Empty;
            }
            return ((KeyValuePair<string, string>)collectionEnumerator.Current).Value;
        }

        /// <summary>
        /// Exceptions from the length checks and parsing reach the caller here, unlike the string
        /// variant below.
        /// </summary>
        public string ConstructParcelNo(string custno, int shipmentcount)
        {
            return GLSUniConvertor.ConstructParcelNo(custno, shipmentcount);
        }

        public string ConstructParcelNoFromString(string custno, string shipmentcount)
        {
            int shpcnt = 0;
            string shpno = string.Empty;
            try
            {
                // A non-numeric count, such as "abc", or a bad customer number ends in the catch.
                // The result is then an empty string, with the exception's message as the reason.
                shpcnt = int.Parse(shipmentcount);
                shpno = GLSUniConvertor.ConstructParcelNo(custno, shpcnt);
            }
            catch(Exception ex)
            {
                lastErrorMessage = ex.Message;
                return string.Empty;
            }
            return shpno;
        }

        protected bool IsValid
        {
            // True only after ValidateHostURL has succeeded since HostURL was last set.
            get { return hostEntryValid; }
        }




        /// <summary>
        /// One buffer per connector, so exchanges on different instances keep their own data.
        /// </summary>
        private byte[] InputBuffer = new byte[InputBuffSize];


    }
}
