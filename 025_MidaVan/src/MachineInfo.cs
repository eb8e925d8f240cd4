/*
 * Reads the client computer name of the current Remote Desktop session through the Windows
 * Terminal Services API. The public method calls a private helper, which queries the session,
 * copies the returned ANSI string into managed memory and then frees the native buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace MidaVan
{
    public class MachineInfo
    {
        /// <summary>
        /// Members take implicit values from zero, which must match the native enumeration, so
        /// WTSClientName is sent as 10; reordering them would query a different field.
        /// </summary>
        private enum WTS_INFO_CLASS
        {
            WTSInitialProgram,
            WTSApplicationName,
            WTSWorkingDirectory,
            WTSOEMId,
            WTSSessionId,
            WTSUserName,
            WTSWinStationName,
            WTSDomainName,
            WTSConnectState,
            WTSClientBuildNumber,
            WTSClientName,
            WTSClientDirectory,
            WTSClientProductId,
            WTSClientHardwareId,
            WTSClientAddress,
            WTSClientDisplay,
            WTSClientProtocolType
        }

        [DllImport("Wtsapi32.dll")]
        private static extern bool WTSQuerySessionInformation(
           System.IntPtr hServer, int sessionId, WTS_INFO_CLASS wtsInfoClass, out System.IntPtr ppBuffer, out System.UInt32 pBytesReturned);

        [DllImport("Wtsapi32.dll")]
        private static extern void WTSFreeMemory(System.IntPtr pMemory);

        public static String GetClientMachineName() {

            return GetTerminalServerClientNameWTSAPI(); 
        }        

        private static String GetTerminalServerClientNameWTSAPI()
        {
            System.IntPtr bufferPointer = System.IntPtr.Zero;
            uint bytesReturned = 0;
            String retValue = "";

            try
            {
                // A zero server handle and session id -1 select the local server and the session
                // this process runs in.
                WTSQuerySessionInformation(System.IntPtr.Zero, -1, WTS_INFO_CLASS.WTSClientName, out bufferPointer, out bytesReturned);

                retValue = Marshal.PtrToStringAnsi(bufferPointer);
            }
            finally
            {
                // The API allocates this buffer, so it is freed here after the copy, even when
                // copying throws.
                if (bufferPointer != System.IntPtr.Zero)
                {
                    WTSFreeMemory(bufferPointer);
                }
                bufferPointer = System.IntPtr.Zero;
            }

            return retValue;
        }
    }
}
