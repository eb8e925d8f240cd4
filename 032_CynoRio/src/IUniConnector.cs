/*
 * Defines the connector: a key/value record you set and read, validate, send to HostURL:Port to be
 * replaced by the reply, and walk with a cursor (ResetCollection, then MoveNextInCollection, then
 * the GetCurrent calls).
 */
using System;

namespace CynoRio
{
    public interface IUniConnector
    {
        string HostURL
        {
            get;
            set;
            
        }

        int Port
        {
            get;
            set;
        }
        void ClearCollection();
        void SetValue(string keystring, string valuestring);
        String GetValue(string keystring);
        bool SendToHost();
        bool ValidateHostURL();
        string GetRawString();
        bool ValidateValues();
        string LastErrorMessage { get; }
        void ResetCollection();
        bool MoveNextInCollection();
        string GetCurrentKeyInCollection();
        string GetCurrentValueInCollection();
        string ConstructParcelNo(string custno, int shipmentcount);
        string ConstructParcelNoFromString(string custno, string shipmentcount);

    }
}
