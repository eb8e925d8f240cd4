using System;

namespace LORROLIOUtilities
{
    /// <summary>
    /// Marks a web-service proxy method as one whose calls may be traced. It carries no behaviour of
    /// its own, so the SOAP call goes through unchanged.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class TraceExtensionAttribute : Attribute
    {
        public TraceExtensionAttribute()
        {
        }
    }
}
