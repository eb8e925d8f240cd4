using System.CodeDom.Compiler;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


namespace CynoRio.BrineDor.ShipWebReference
{
    [GeneratedCode("System.Web.Services", "4.7.2556.0")]
    public delegate void ProcessShipAcceptCompletedEventHandler(object sender, ProcessShipAcceptCompletedEventArgs e);
    
    [GeneratedCode("System.Web.Services", "4.7.2556.0")]
    public delegate void ProcessShipConfirmCompletedEventHandler(object sender, ProcessShipConfirmCompletedEventArgs e);
    
    [GeneratedCode("System.Web.Services", "4.7.2556.0")]
    public delegate void ProcessShipmentCompletedEventHandler(object sender, ProcessShipmentCompletedEventArgs e);
}

namespace CynoRio.BrineDor.VoidWebReference
{
    
    
    [GeneratedCode("System.Web.Services", "4.7.2556.0")]
    public delegate void ProcessVoidCompletedEventHandler(object sender, ProcessVoidCompletedEventArgs e);
}
