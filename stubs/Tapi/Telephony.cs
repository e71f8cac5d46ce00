// Stand-in for the Windows telephony service (tapi32.dll): the line functions that the TAPI layer
// of AgentClient.Core calls, on a machine without telephony devices. An application initialises
// and gets no lines; a device id, line handle or call handle is never valid, so every line or call
// function answers with the matching TAPI error; lineGetMessage waits until lineShutdown.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Tapi32
{
    public static class Telephony
    {
        private const int OK = 0;
        private const int BADDEVICEID = unchecked((int)0x80000002);
        private const int INVALAPPHANDLE = unchecked((int)0x80000014);
        private const int INVALCALLHANDLE = unchecked((int)0x80000018);
        private const int INVALLINEHANDLE = unchecked((int)0x8000002B);
        private const int INVALPOINTER = unchecked((int)0x80000035);
        private const int OPERATIONFAILED = unchecked((int)0x80000048);

        private static readonly Dictionary<IntPtr, ManualResetEvent> Applications = new Dictionary<IntPtr, ManualResetEvent>();
        private static int lastApplication;

        /// <summary>Registers an application; it has no line devices.</summary>
        public static int lineInitializeEx(out IntPtr hLineApp, string appName, out int numDevs, ref int apiVersion)
        {
            numDevs = 0;
            var shutdown = new ManualResetEvent(false);
            lock (Applications)
            {
                hLineApp = new IntPtr(++lastApplication);
                Applications.Add(hLineApp, shutdown);
            }
            return OK;
        }

        public static int lineShutdown(IntPtr hLineApp)
        {
            lock (Applications)
            {
                if (!Applications.TryGetValue(hLineApp, out var shutdown)) return INVALAPPHANDLE;
                Applications.Remove(hLineApp);
                shutdown.Set();
                return OK;
            }
        }

        /// <summary>
        /// Waits up to timeout milliseconds (-1: without end) for a message of the application.
        /// Without devices none comes: the wait ends with OPERATIONFAILED, or with INVALAPPHANDLE
        /// once the application is shut down. message receives the six LINEMESSAGE fields.
        /// </summary>
        public static int lineGetMessage(IntPtr hLineApp, IntPtr[] message, int timeout)
        {
            if (message == null || message.Length < 6) return INVALPOINTER;
            ManualResetEvent shutdown;
            lock (Applications)
            {
                if (!Applications.TryGetValue(hLineApp, out shutdown)) return INVALAPPHANDLE;
            }
            return shutdown.WaitOne(timeout) ? INVALAPPHANDLE : OPERATIONFAILED;
        }

        public static int lineNegotiateAPIVersion(IntPtr hLineApp, int deviceId, int apiLowVersion, int apiHighVersion, out int apiVersion)
        {
            apiVersion = 0;
            return BADDEVICEID;
        }

        public static int lineGetDevCaps(IntPtr hLineApp, int deviceId, int apiVersion, byte[] lineDevCaps) => BADDEVICEID;

        public static int lineGetAddressCaps(IntPtr hLineApp, int deviceId, int addressId, int apiVersion, byte[] addressCaps) => BADDEVICEID;

        public static int lineOpen(IntPtr hLineApp, int deviceId, out IntPtr hLine, int apiVersion, int privileges, int mediaModes)
        {
            hLine = IntPtr.Zero;
            return BADDEVICEID;
        }

        public static int lineClose(IntPtr hLine) => INVALLINEHANDLE;

        public static int lineMakeCall(IntPtr hLine, out IntPtr hCall, string destAddress, int countryCode, byte[] callParams)
        {
            hCall = IntPtr.Zero;
            return INVALLINEHANDLE;
        }

        public static int lineSetupTransfer(IntPtr hCall, out IntPtr hConsultCall, byte[] callParams)
        {
            hConsultCall = IntPtr.Zero;
            return INVALCALLHANDLE;
        }

        public static int lineCompleteTransfer(IntPtr hCall, IntPtr hConsultCall, out IntPtr hConfCall, int transferMode)
        {
            hConfCall = IntPtr.Zero;
            return INVALCALLHANDLE;
        }

        public static int lineAccept(IntPtr hCall, string userUserInfo, int size) => INVALCALLHANDLE;

        public static int lineAnswer(IntPtr hCall, string userUserInfo, int size) => INVALCALLHANDLE;

        public static int lineDrop(IntPtr hCall, string userUserInfo, int size) => INVALCALLHANDLE;

        public static int lineDial(IntPtr hCall, string destAddress, int countryCode) => INVALCALLHANDLE;

        public static int lineRedirect(IntPtr hCall, string destAddress, int countryCode) => INVALCALLHANDLE;

        public static int lineBlindTransfer(IntPtr hCall, string destAddress, int countryCode) => INVALCALLHANDLE;

        public static int lineAddToConference(IntPtr hConfCall, IntPtr hConsultCall) => INVALCALLHANDLE;

        public static int lineRemoveFromConference(IntPtr hCall) => INVALCALLHANDLE;

        public static int lineHold(IntPtr hCall) => INVALCALLHANDLE;

        public static int lineUnhold(IntPtr hCall) => INVALCALLHANDLE;

        public static int lineSetCallPrivilege(IntPtr hCall, int callPrivilege) => INVALCALLHANDLE;

        public static int lineGetCallInfo(IntPtr hCall, byte[] callInfo) => INVALCALLHANDLE;

        public static int lineGetCallStatus(IntPtr hCall, byte[] callStatus) => INVALCALLHANDLE;

        public static int lineDeallocateCall(IntPtr hCall) => INVALCALLHANDLE;
    }
}
