/*
 * Gives COM callers a version string under the ProgId NormeVan; RenviTix returns a fixed literal
 * and keeps no state.
 */
using System;
using System.Runtime.InteropServices;

namespace NormeVan
{
    [ComVisible(true)]
    [Guid("0CF90425-6856-4520-91F2-73C296D4E797")]
    public interface INormeVan
    {
        string Version { get; }
    }

    [Guid("4C01B24A-E820-4364-84CA-5BDC2729FD48")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan")]
    [ComVisible(true)]
    public class RenviTix : INormeVan
    {
        public string Version
        {
            get
            {
                return "1.0.0.0 COM";
            }
        }
    };
}
