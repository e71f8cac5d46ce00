using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AgentClient.Core.Snom;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;
using Tapi32;

namespace AgentClient.Core.TapiCore
{
    /// <summary>
    /// The application's session with the telephony service: its line devices (or the desk phone
    /// set up in SnomInfo, which then stands in for them), the calls on them, the requests that wait
    /// for their reply, and a thread that hands every TAPI message to the line or call it concerns.
    /// </summary>
    public class Tapi : IDisposable, IEnumerable<TapiLine>
    {
        private const int ApiVersionLow = 0x00010004;
        private const int ApiVersionHigh = 0x00020002;
        private const string SnomSetting = "SnomSetting";

        private readonly IntPtr lineApp;
        private readonly List<TapiLine> allLines = new List<TapiLine>();
        private readonly List<ITapiLine> lines = new List<ITapiLine>();
        private readonly Dictionary<IntPtr, ITapiCall> calls = new Dictionary<IntPtr, ITapiCall>();
        private readonly Dictionary<int, AsyncResultTapi> pendingRequests = new Dictionary<int, AsyncResultTapi>();
        private readonly List<PendingTapiCall> pendingCalls = new List<PendingTapiCall>();
        private SnomInfo snomInfo;
        private bool shutdown;

        public Tapi(string appName, int internalLength, TapiSetting tapiSetting)
        {
            TapiSetting = tapiSetting;
            int apiVersion = ApiVersionHigh;
            int ret = Telephony.lineInitializeEx(out lineApp, appName, out int numDevs, ref apiVersion);
            if (ret != (int)LineReturn.OK) throw new TapiException("lineInitializeEx", ret);
            for (int deviceId = 0; deviceId < numDevs; deviceId++)
            {
                try
                {
                    allLines.Add(new TapiLine(this, deviceId, internalLength));
                }
                catch (TapiException e)
                {
                    Logger.Warn("Tapi device {0} left out: {1}", deviceId, e.Message);
                }
            }
            Logger.Debug("Tapi initialized with {0} of {1} lines", allLines.Count, numDevs);
            SnomInfo = new SnomInfo(RegistryHelper.LoadRegistryValue<string>(SnomSetting, string.Empty, true));
            new Thread(ReadMessages) { IsBackground = true, Name = "TapiMessages" }.Start();
        }

        #region TAPI functions

        public static int lineMakeCall(IntPtr hLine, out IntPtr hCall, string destAddress, int countryCode, byte[] callParams) =>
            Telephony.lineMakeCall(hLine, out hCall, destAddress, countryCode, callParams);

        public static int lineSetupTransfer(IntPtr hCall, out IntPtr hConsultCall, byte[] callParams) =>
            Telephony.lineSetupTransfer(hCall, out hConsultCall, callParams);

        public static int lineCompleteTransfer(IntPtr hCall, IntPtr hConsultCall, out IntPtr hConfCall, LINETRANSFERMODE mode) =>
            Telephony.lineCompleteTransfer(hCall, hConsultCall, out hConfCall, (int)mode);

        public static int lineAccept(IntPtr hCall, string userUserInfo, int size) => Telephony.lineAccept(hCall, userUserInfo, size);

        public static int lineAnswer(IntPtr hCall, string userUserInfo, int size) => Telephony.lineAnswer(hCall, userUserInfo, size);

        public static int lineDrop(IntPtr hCall, string userUserInfo, int size) => Telephony.lineDrop(hCall, userUserInfo, size);

        public static int lineDial(IntPtr hCall, string destAddress, int countryCode) => Telephony.lineDial(hCall, destAddress, countryCode);

        public static int lineRedirect(IntPtr hCall, string destAddress, int countryCode) => Telephony.lineRedirect(hCall, destAddress, countryCode);

        public static int lineBlindTransfer(IntPtr hCall, string destAddress, int countryCode) => Telephony.lineBlindTransfer(hCall, destAddress, countryCode);

        public static int lineAddToConference(IntPtr hConfCall, IntPtr hConsultCall) => Telephony.lineAddToConference(hConfCall, hConsultCall);

        public static int lineRemoveFromConference(IntPtr hCall) => Telephony.lineRemoveFromConference(hCall);

        public static int lineHold(IntPtr hCall) => Telephony.lineHold(hCall);

        public static int lineUnhold(IntPtr hCall) => Telephony.lineUnhold(hCall);

        public static int lineSetCallPrivilege(IntPtr hCall, LINECALLPRIVILEGE privilege) => Telephony.lineSetCallPrivilege(hCall, (int)privilege);

        public static int lineGetCallInfo(IntPtr hCall, byte[] callInfo) => Telephony.lineGetCallInfo(hCall, callInfo);

        public static int lineDeallocateCall(IntPtr hCall) => Telephony.lineDeallocateCall(hCall);

        public static LineReturn lineClose(IntPtr hLine) => (LineReturn)Telephony.lineClose(hLine);

        #endregion

        #region Devices

        public int NegotiateVersion(int deviceId)
        {
            int ret = Telephony.lineNegotiateAPIVersion(lineApp, deviceId, ApiVersionLow, ApiVersionHigh, out int apiVersion);
            if (ret != (int)LineReturn.OK) throw new TapiException("lineNegotiateAPIVersion", ret);
            return apiVersion;
        }

        public LineReturn GetDevCaps(int deviceId, out Linedevcaps devCaps)
        {
            devCaps = new Linedevcaps(2048);
            devCaps.Store();
            var ret = (LineReturn)Telephony.lineGetDevCaps(lineApp, deviceId, NegotiateVersion(deviceId), devCaps.Data);
            if (ret == LineReturn.OK) devCaps.Load();
            return ret;
        }

        public LineReturn GetAddressCaps(int deviceId, out LINEADDRESSCAPS addressCaps)
        {
            addressCaps = new LINEADDRESSCAPS(2048);
            addressCaps.Store();
            var ret = (LineReturn)Telephony.lineGetAddressCaps(lineApp, deviceId, 0, NegotiateVersion(deviceId), addressCaps.Data);
            if (ret == LineReturn.OK) addressCaps.Load();
            return ret;
        }

        public LineReturn OpenLine(int deviceId, int mediaModes, LINECALLPRIVILEGE privileges, out IntPtr hLine, int apiVersion) =>
            (LineReturn)Telephony.lineOpen(lineApp, deviceId, out hLine, apiVersion, (int)privileges, mediaModes);

        /// <summary>Null when TAPI cannot tell the status of the call.</summary>
        public LINECALLSTATUS LineGetCallStatus(IntPtr hCall)
        {
            var status = new LINECALLSTATUS(1024);
            status.Store();
            if (Telephony.lineGetCallStatus(hCall, status.Data) != (int)LineReturn.OK) return null;
            status.Load();
            return status;
        }

        /// <summary>The lines in use: the desk phone's line when one is set up, else the TAPI lines.</summary>
        public List<ITapiLine> Lines => lines;

        public List<TapiLine> AllLines => allLines;

        public Dictionary<IntPtr, ITapiLine> OpenLines => lines.Where(l => l.Handle != IntPtr.Zero).ToDictionary(l => l.Handle);

        public ITapiLine GetLine(int permanentLineId) => allLines.FirstOrDefault(l => l.PermanentLineId == permanentLineId);

        /// <summary>The line in use whose dialable address ends the given number.</summary>
        public ITapiLine GetTapiLine(string number)
        {
            string digits = PhoneNumberHelper.Validate(number ?? string.Empty);
            return lines.FirstOrDefault(l =>
            {
                string address = PhoneNumberHelper.CleanPhonenumber(l.DialableAddress ?? string.Empty);
                return address.Length > 0 && digits.EndsWith(address);
            });
        }

        public SnomInfo SnomInfo
        {
            get { return snomInfo; }
            set
            {
                foreach (var line in lines.OfType<SnomLine>()) line.Dispose();
                lines.Clear();
                snomInfo = value;
                if (snomInfo != null && snomInfo.IsValid) lines.Add(new SnomLine(this, snomInfo));
                else lines.AddRange(allLines);
            }
        }

        public TapiSetting TapiSetting { get; }

        #endregion

        #region Calls and replies

        public Dictionary<IntPtr, ITapiCall> Calls => calls;

        public void AddCall(ITapiCall tapiCall)
        {
            lock (calls)
            {
                if (tapiCall.Handle == IntPtr.Zero || calls.ContainsKey(tapiCall.Handle)) return;
                calls.Add(tapiCall.Handle, tapiCall);
            }
            tapiCall.Disposed += (sender, args) => { lock (calls) calls.Remove(args.TapiCall.Handle); };
        }

        /// <summary>A call whose handle the provider did not hand back; it takes the next unknown call handle.</summary>
        internal void NoticePendingCall(PendingTapiCall pendingCall)
        {
            lock (pendingCalls) pendingCalls.Add(pendingCall);
        }

        /// <summary>The result of an asynchronous TAPI function, completed by its LINE_REPLY.</summary>
        internal AsyncResultTapi AddPendingRequest(int replyId, AsyncCallback callback, object state)
        {
            var result = new AsyncResultTapi(replyId, callback, state);
            lock (pendingRequests) pendingRequests[replyId] = result;
            return result;
        }

        private void CompleteRequest(int replyId, LineReturn result)
        {
            AsyncResultTapi request;
            lock (pendingRequests)
            {
                if (!pendingRequests.TryGetValue(replyId, out request)) return;
                pendingRequests.Remove(replyId);
            }
            request.Result = result;
            request.IsCompleted = true;
            ((ManualResetEvent)request.AsyncWaitHandle).Set();
            request.Callback?.Invoke(request);
        }

        #endregion

        #region Messages

        private void ReadMessages()
        {
            var fields = new IntPtr[6];
            while (!shutdown)
            {
                int ret = Telephony.lineGetMessage(lineApp, fields, -1);
                if (ret == (int)LineReturn.INVALAPPHANDLE || ret == (int)LineReturn.UNINITIALIZED) return;
                if (ret != (int)LineReturn.OK) continue;
                var message = new Linemessage
                {
                    hDevice = fields[0], dwMessageID = (LINEMESSAGES)fields[1].ToInt32(), dwCallbackInstance = fields[2],
                    dwParam1 = fields[3], dwParam2 = fields[4], dwParam3 = fields[5]
                };
                try
                {
                    HandleMessage(message);
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }
        }

        private void HandleMessage(Linemessage message)
        {
            switch (message.dwMessageID)
            {
                case LINEMESSAGES.LINE_REPLY:
                    CompleteRequest(message.dwParam1.ToInt32(), (LineReturn)message.dwParam2.ToInt32());
                    break;
                case LINEMESSAGES.LINE_APPNEWCALL:
                    NewCall(message.dwParam2, lines.FirstOrDefault(l => l.Handle == message.hDevice));
                    break;
                case LINEMESSAGES.LINE_CALLSTATE:
                case LINEMESSAGES.LINE_CALLINFO:
                case LINEMESSAGES.LINE_GATHERDIGITS:
                case LINEMESSAGES.LINE_GENERATE:
                case LINEMESSAGES.LINE_MONITORDIGITS:
                case LINEMESSAGES.LINE_MONITORMEDIA:
                case LINEMESSAGES.LINE_MONITORTONE:
                    ITapiCall call;
                    lock (calls) calls.TryGetValue(message.hDevice, out call);
                    (call ?? AdoptCall(message.hDevice)).HandleMessage(message);
                    break;
                default:
                    lines.FirstOrDefault(l => l.Handle == message.hDevice)?.HandleMessage(message);
                    break;
            }
        }

        /// <summary>An unknown call handle belongs to the oldest call waiting for its handle, or is a new call.</summary>
        private ITapiCall AdoptCall(IntPtr hCall)
        {
            PendingTapiCall pendingCall;
            lock (pendingCalls)
            {
                pendingCall = pendingCalls.FirstOrDefault();
                if (pendingCall != null) pendingCalls.Remove(pendingCall);
            }
            if (pendingCall == null) return NewCall(hCall, null);
            Logger.Debug("Tapi {0} takes call handle {1}", pendingCall, hCall);
            pendingCall.Call.Handle = hCall;
            AddCall(pendingCall.Call);
            pendingCall.Line.AddCall(pendingCall.Call);
            return pendingCall.Call;
        }

        private ITapiCall NewCall(IntPtr hCall, ITapiLine line)
        {
            var tapiCall = new TapiCall(hCall, this);
            line = line ?? lines.FirstOrDefault(l => l.Handle == tapiCall.LineHandle);
            AddCall(tapiCall);
            if (line != null)
            {
                tapiCall.Line = line;
                line.OnNewCall(tapiCall);
            }
            return tapiCall;
        }

        #endregion

        public void Shutdown()
        {
            if (shutdown) return;
            shutdown = true;
            foreach (var line in lines.ToList()) line.Close();
            Telephony.lineShutdown(lineApp);
        }

        public void Dispose()
        {
            Shutdown();
        }

        public IEnumerator<TapiLine> GetEnumerator() => allLines.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
