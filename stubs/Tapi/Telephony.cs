// Stand-in for the Windows telephony service (tapi32.dll): the line functions that the TAPI layer
// of AgentClient.Core calls, on a machine with the line devices that tapi.txt beside this assembly
// lists ("line <permanent line id> <dialable address> <name>"; without the file there are none).
// A call placed on a line goes through dialtone, proceeding and ringback to
// connected on its own, and answer, hold, unhold and drop change its state at once. Each
// asynchronous function answers a request id and then its LINE_REPLY; each state change comes as
// LINE_CALLSTATE; lineGetMessage hands them out in order and waits until lineShutdown.
// Where tapi.txt names the switch ("switch <file>": the agent server stand-in, listening on 127.0.0.1
// at the port it leaves in that file of the temp folder), an opened line links to it with its
// address: a call the switch offers there comes in as a new OFFERING call, the switch hears when it
// is answered, and it drops it when the agent's call ends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tapi32
{
    public static class Telephony
    {
        private const int OK = 0;
        private const int BADDEVICEID = unchecked((int)0x80000002);
        private const int INVALAPPHANDLE = unchecked((int)0x80000014);
        private const int INVALCALLHANDLE = unchecked((int)0x80000018);
        private const int INVALCALLSTATE = unchecked((int)0x8000001C);
        private const int INVALLINEHANDLE = unchecked((int)0x8000002B);
        private const int INVALPOINTER = unchecked((int)0x80000035);
        private const int OPERATIONFAILED = unchecked((int)0x80000048);
        private const int OPERATIONUNAVAIL = unchecked((int)0x80000049);

        // LINEMESSAGES, LINECALLSTATE, LINECALLFEATURE and the other TAPI constants the line answers with.
        private const int LINE_CALLSTATE = 2, LINE_REPLY = 12, LINE_APPNEWCALL = 23;
        private const int IDLE = 0x1, OFFERING = 0x2, ACCEPTED = 0x4, DIALTONE = 0x8, RINGBACK = 0x20, CONNECTED = 0x100,
            PROCEEDING = 0x200, ONHOLD = 0x400, DISCONNECTED = 0x4000;
        private const int FEATURE_ACCEPT = 0x1, FEATURE_ANSWER = 0x4, FEATURE_DROP = 0x80, FEATURE_HOLD = 0x800, FEATURE_UNHOLD = 0x8000000;
        private const int DISCONNECTMODE_NORMAL = 0x1, ORIGIN_OUTBOUND = 0x1, ORIGIN_INBOUND = 0x80, PRIVILEGE_OWNER = 0x4, BEARERMODE_VOICE = 0x1,
            MEDIAMODE_INTERACTIVEVOICE = 0x4, API_VERSION = 0x00020002;

        // The fixed parts of LINEDEVCAPS, LINEADDRESSCAPS, LINECALLINFO and LINECALLSTATUS in their
        // order, as the layer reads them: a field 4 bytes, an "h" field (handle) the pointer size.
        private const string DevCaps = "Total Needed Used ProviderInfoSize ProviderInfoOffset SwitchInfoSize SwitchInfoOffset "
            + "PermanentLineID LineNameSize LineNameOffset StringFormat AddressModes NumAddresses BearerModes MaxRate MediaModes";
        private const string AddressCaps = "Total Needed Used LineDeviceID AddressSize AddressOffset DevSpecificSize DevSpecificOffset "
            + "AddressSharing AddressStates CallInfoStates CallerIDFlags CalledIDFlags ConnectedIDFlags RedirectionIDFlags "
            + "RedirectingIDFlags CallStates DialToneModes BusyModes SpecialInfo DisconnectModes MaxNumActiveCalls MaxNumOnHoldCalls "
            + "MaxNumOnHoldPendingCalls MaxNumConference MaxNumTransConf AddrCapFlags CallFeatures";
        private const string CallInfo = "Total Needed Used hLine LineDeviceID AddressID BearerMode Rate MediaMode AppSpecific CallID "
            + "RelatedCallID CallParamFlags CallStates MonitorDigitModes MonitorMediaModes Dial1 Dial2 Dial3 Dial4 Origin Reason "
            + "CompletionID NumOwners NumMonitors CountryCode Trunk CallerIDFlags CallerIDSize CallerIDOffset CallerIDNameSize "
            + "CallerIDNameOffset CalledIDFlags CalledIDSize CalledIDOffset CalledIDNameSize CalledIDNameOffset";
        private const string CallStatus = "Total Needed Used CallState CallStateMode CallPrivilege CallFeatures";

        /// <summary>The steps and their pause in milliseconds that a placed call goes through.</summary>
        private static readonly int[] Steps = { DIALTONE, PROCEEDING, RINGBACK, CONNECTED };
        private const int StepTime = 500, ReplyTime = 50;

        private class Application
        {
            public readonly Queue<IntPtr[]> Messages = new Queue<IntPtr[]>();
            public bool Shutdown;
        }

        private class Device
        {
            public int PermanentLineId;
            public string Address;
            public string Name;
        }

        private class Line
        {
            public IntPtr Handle;
            public int DeviceId;
            public IntPtr Application;
            public TcpClient Switch;
        }

        private class Call
        {
            public IntPtr Handle;
            public Line Line;
            public int State;
            public string Called;
            /// <summary>The caller of a call the switch offered; null for a call placed on the line.</summary>
            public string Caller;
        }

        private static readonly Dictionary<IntPtr, Application> Applications = new Dictionary<IntPtr, Application>();
        private static readonly Dictionary<IntPtr, Line> Lines = new Dictionary<IntPtr, Line>();
        private static readonly Dictionary<IntPtr, Call> Calls = new Dictionary<IntPtr, Call>();
        private static readonly List<Device> Devices = LoadDevices();
        private static readonly string SwitchFile = LoadSwitchFile();
        private static int lastHandle;
        private static int lastRequest;

        private static List<Device> LoadDevices()
        {
            var file = Path.Combine(Path.GetDirectoryName(typeof(Telephony).Assembly.Location), "tapi.txt");
            if (!File.Exists(file)) return new List<Device>();
            return File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.StartsWith("line "))
                .Select(l => l.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries))
                .Select(f => new Device { PermanentLineId = int.Parse(f[1]), Address = f[2], Name = f.Length > 3 ? f[3] : f[2] }).ToList();
        }

        private static string LoadSwitchFile()
        {
            var file = Path.Combine(Path.GetDirectoryName(typeof(Telephony).Assembly.Location), "tapi.txt");
            return (File.Exists(file) ? File.ReadAllLines(file) : new string[0]).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(f => f.Length == 2 && f[0] == "switch").Select(f => Path.Combine(Path.GetTempPath(), f[1])).FirstOrDefault();
        }

        private static IntPtr NextHandle() => new IntPtr(Interlocked.Increment(ref lastHandle));

        /// <summary>Registers an application; it gets the line devices of tapi.txt.</summary>
        public static int lineInitializeEx(out IntPtr hLineApp, string appName, out int numDevs, ref int apiVersion)
        {
            numDevs = Devices.Count;
            lock (Applications)
            {
                hLineApp = NextHandle();
                Applications.Add(hLineApp, new Application());
            }
            return OK;
        }

        public static int lineShutdown(IntPtr hLineApp)
        {
            lock (Applications)
            {
                if (!Applications.TryGetValue(hLineApp, out var application)) return INVALAPPHANDLE;
                Applications.Remove(hLineApp);
                foreach (var line in Lines.Values.Where(l => l.Application == hLineApp).ToList()) lineClose(line.Handle);
                application.Shutdown = true;
                Monitor.PulseAll(Applications);
                return OK;
            }
        }

        /// <summary>
        /// Waits up to timeout milliseconds (-1: without end) for the application's next message:
        /// OPERATIONFAILED when none came, INVALAPPHANDLE once the application is shut down.
        /// message receives the six LINEMESSAGE fields.
        /// </summary>
        public static int lineGetMessage(IntPtr hLineApp, IntPtr[] message, int timeout)
        {
            if (message == null || message.Length < 6) return INVALPOINTER;
            lock (Applications)
            {
                if (!Applications.TryGetValue(hLineApp, out var application)) return INVALAPPHANDLE;
                while (application.Messages.Count == 0 && !application.Shutdown)
                    if (!Monitor.Wait(Applications, timeout)) return OPERATIONFAILED;
                if (application.Shutdown) return INVALAPPHANDLE;
                Array.Copy(application.Messages.Dequeue(), message, 6);
                return OK;
            }
        }

        private static void Post(IntPtr hLineApp, IntPtr device, int messageId, int param1, int param2)
        {
            lock (Applications)
            {
                if (!Applications.TryGetValue(hLineApp, out var application)) return;
                application.Messages.Enqueue(new[] { device, new IntPtr(messageId), IntPtr.Zero, new IntPtr(param1), new IntPtr(param2), IntPtr.Zero });
                Monitor.PulseAll(Applications);
            }
        }

        /// <summary>
        /// An asynchronous function's request id; once the caller has it, its LINE_REPLY comes, then
        /// the call's new states.
        /// </summary>
        private static int Request(Call call, int result, params int[] states)
        {
            var request = Interlocked.Increment(ref lastRequest);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(ReplyTime);
                Post(call.Line.Application, IntPtr.Zero, LINE_REPLY, request, result);
                if (result == OK)
                    foreach (var state in states) SetState(call, state);
            });
            return request;
        }

        private static void SetState(Call call, int state)
        {
            lock (Calls)
            {
                if (call.State == state || !Calls.ContainsKey(call.Handle)) return;
                call.State = state;
            }
            Post(call.Line.Application, call.Handle, LINE_CALLSTATE, state, state == DISCONNECTED ? DISCONNECTMODE_NORMAL : 0);
            if (call.Caller != null && state == CONNECTED) Tell(call.Line, "answered");
        }

        /// <summary>Links the opened line to the switch, if tapi.txt names one and it runs, and takes its calls.</summary>
        private static void LinkSwitch(Line line)
        {
            try
            {
                if (SwitchFile == null || !int.TryParse(File.ReadAllText(SwitchFile), out var port)) return;
                line.Switch = new TcpClient("127.0.0.1", port);
            }
            catch (IOException)
            {
                return;
            }
            catch (SocketException)
            {
                return;
            }
            Tell(line, "line " + Devices[line.DeviceId].Address);
            new Thread(() =>
            {
                try
                {
                    var reader = new StreamReader(line.Switch.GetStream());
                    string text;
                    while ((text = reader.ReadLine()) != null)
                        if (text.StartsWith("offer ")) Offer(line, text.Substring(6));
                        else if (text == "drop") Drop(line);
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }) { IsBackground = true, Name = "Tapi32 switch link" }.Start();
        }

        private static void Tell(Line line, string text)
        {
            try
            {
                var bytes = Encoding.UTF8.GetBytes(text + "\n");
                line.Switch?.GetStream().Write(bytes, 0, bytes.Length);
            }
            catch (IOException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>A call the switch offers on the line: a new call, then its OFFERING state.</summary>
        private static void Offer(Line line, string caller)
        {
            lock (Lines)
                if (!Lines.ContainsKey(line.Handle)) return;
            var call = new Call { Handle = NextHandle(), Line = line, Called = Devices[line.DeviceId].Address, Caller = caller };
            lock (Calls) Calls.Add(call.Handle, call);
            Post(line.Application, line.Handle, LINE_APPNEWCALL, 0, call.Handle.ToInt32());
            SetState(call, OFFERING);
        }

        /// <summary>The switch ended the agent's call: the offered calls still on the line are disconnected, then idle.</summary>
        private static void Drop(Line line)
        {
            List<Call> offered;
            lock (Calls) offered = Calls.Values.Where(c => c.Line == line && c.Caller != null && c.State != IDLE).ToList();
            foreach (var call in offered)
            {
                SetState(call, DISCONNECTED);
                SetState(call, IDLE);
            }
        }

        private static bool Known(int deviceId) => deviceId >= 0 && deviceId < Devices.Count;

        public static int lineNegotiateAPIVersion(IntPtr hLineApp, int deviceId, int apiLowVersion, int apiHighVersion, out int apiVersion)
        {
            apiVersion = Known(deviceId) ? Math.Min(apiHighVersion, API_VERSION) : 0;
            return Known(deviceId) ? OK : BADDEVICEID;
        }

        public static int lineGetDevCaps(IntPtr hLineApp, int deviceId, int apiVersion, byte[] lineDevCaps)
        {
            if (!Known(deviceId)) return BADDEVICEID;
            var device = Devices[deviceId];
            var end = Size(DevCaps);
            Put(lineDevCaps, DevCaps, "PermanentLineID", device.PermanentLineId);
            Put(lineDevCaps, DevCaps, "NumAddresses", 1);
            Put(lineDevCaps, DevCaps, "BearerModes", BEARERMODE_VOICE);
            Put(lineDevCaps, DevCaps, "MediaModes", MEDIAMODE_INTERACTIVEVOICE);
            end = PutString(lineDevCaps, DevCaps, "LineName", device.Name, end);
            end = PutString(lineDevCaps, DevCaps, "ProviderInfo", "Tapi32 stand-in", end);
            Put(lineDevCaps, DevCaps, "Used", end);
            Put(lineDevCaps, DevCaps, "Needed", end);
            return OK;
        }

        public static int lineGetAddressCaps(IntPtr hLineApp, int deviceId, int addressId, int apiVersion, byte[] addressCaps)
        {
            if (!Known(deviceId)) return BADDEVICEID;
            var end = PutString(addressCaps, AddressCaps, "Address", Devices[deviceId].Address, Size(AddressCaps));
            Put(addressCaps, AddressCaps, "LineDeviceID", deviceId);
            Put(addressCaps, AddressCaps, "CallStates", IDLE | OFFERING | ACCEPTED | DIALTONE | RINGBACK | CONNECTED | PROCEEDING | ONHOLD | DISCONNECTED);
            Put(addressCaps, AddressCaps, "DisconnectModes", DISCONNECTMODE_NORMAL);
            Put(addressCaps, AddressCaps, "MaxNumActiveCalls", 1);
            Put(addressCaps, AddressCaps, "MaxNumOnHoldCalls", 1);
            Put(addressCaps, AddressCaps, "CallFeatures", FEATURE_ACCEPT | FEATURE_ANSWER | FEATURE_DROP | FEATURE_HOLD | FEATURE_UNHOLD);
            Put(addressCaps, AddressCaps, "Used", end);
            Put(addressCaps, AddressCaps, "Needed", end);
            return OK;
        }

        public static int lineOpen(IntPtr hLineApp, int deviceId, out IntPtr hLine, int apiVersion, int privileges, int mediaModes)
        {
            hLine = IntPtr.Zero;
            if (!Known(deviceId)) return BADDEVICEID;
            lock (Applications)
                if (!Applications.ContainsKey(hLineApp)) return INVALAPPHANDLE;
            var line = new Line { Handle = NextHandle(), DeviceId = deviceId, Application = hLineApp };
            lock (Lines) Lines.Add(line.Handle, line);
            hLine = line.Handle;
            LinkSwitch(line);
            return OK;
        }

        /// <summary>Closes the line; its calls go with it, without messages.</summary>
        public static int lineClose(IntPtr hLine)
        {
            lock (Lines)
            {
                if (!Lines.TryGetValue(hLine, out var line)) return INVALLINEHANDLE;
                Lines.Remove(hLine);
                line.Switch?.Close();
            }
            lock (Calls)
                foreach (var call in Calls.Values.Where(c => c.Line.Handle == hLine).ToList()) Calls.Remove(call.Handle);
            return OK;
        }

        /// <summary>Places a call: its handle at once, then the reply and, a step at a time, its states up to connected.</summary>
        public static int lineMakeCall(IntPtr hLine, out IntPtr hCall, string destAddress, int countryCode, byte[] callParams)
        {
            hCall = IntPtr.Zero;
            Line line;
            lock (Lines)
                if (!Lines.TryGetValue(hLine, out line)) return INVALLINEHANDLE;
            var call = new Call { Handle = NextHandle(), Line = line, Called = destAddress ?? string.Empty };
            lock (Calls) Calls.Add(call.Handle, call);
            hCall = call.Handle;
            var request = Request(call, OK);
            new Thread(() =>
            {
                foreach (var state in Steps)
                {
                    Thread.Sleep(StepTime);
                    lock (Calls)
                        if (call.State == DISCONNECTED || call.State == IDLE || call.State == ONHOLD) return;
                    SetState(call, state);
                }
            }) { IsBackground = true }.Start();
            return request;
        }

        private static Call Find(IntPtr hCall)
        {
            lock (Calls) return Calls.TryGetValue(hCall, out var call) ? call : null;
        }

        /// <summary>A request on a known call that the state allows; else the matching error.</summary>
        private static int Change(IntPtr hCall, int[] from, params int[] states)
        {
            var call = Find(hCall);
            if (call == null) return INVALCALLHANDLE;
            return Request(call, from.Contains(call.State) ? OK : INVALCALLSTATE, states);
        }

        public static int lineSetupTransfer(IntPtr hCall, out IntPtr hConsultCall, byte[] callParams)
        {
            hConsultCall = IntPtr.Zero;
            return Find(hCall) == null ? INVALCALLHANDLE : OPERATIONUNAVAIL;
        }

        public static int lineCompleteTransfer(IntPtr hCall, IntPtr hConsultCall, out IntPtr hConfCall, int transferMode)
        {
            hConfCall = IntPtr.Zero;
            return Find(hCall) == null ? INVALCALLHANDLE : OPERATIONUNAVAIL;
        }

        public static int lineAccept(IntPtr hCall, string userUserInfo, int size) => Change(hCall, new[] { OFFERING }, ACCEPTED);

        public static int lineAnswer(IntPtr hCall, string userUserInfo, int size) => Change(hCall, new[] { OFFERING, ACCEPTED }, CONNECTED);

        /// <summary>Drops the call in any state but idle: disconnected, then idle.</summary>
        public static int lineDrop(IntPtr hCall, string userUserInfo, int size) =>
            Change(hCall, new[] { OFFERING, ACCEPTED, DIALTONE, PROCEEDING, RINGBACK, CONNECTED, ONHOLD, DISCONNECTED, 0 }, DISCONNECTED, IDLE);

        public static int lineDial(IntPtr hCall, string destAddress, int countryCode) => Find(hCall) == null ? INVALCALLHANDLE : OPERATIONUNAVAIL;

        public static int lineRedirect(IntPtr hCall, string destAddress, int countryCode) => Find(hCall) == null ? INVALCALLHANDLE : OPERATIONUNAVAIL;

        public static int lineBlindTransfer(IntPtr hCall, string destAddress, int countryCode) => Find(hCall) == null ? INVALCALLHANDLE : OPERATIONUNAVAIL;

        public static int lineAddToConference(IntPtr hConfCall, IntPtr hConsultCall) => Find(hConfCall) == null ? INVALCALLHANDLE : OPERATIONUNAVAIL;

        public static int lineRemoveFromConference(IntPtr hCall) => Find(hCall) == null ? INVALCALLHANDLE : OPERATIONUNAVAIL;

        public static int lineHold(IntPtr hCall) => Change(hCall, new[] { CONNECTED }, ONHOLD);

        public static int lineUnhold(IntPtr hCall) => Change(hCall, new[] { ONHOLD }, CONNECTED);

        public static int lineSetCallPrivilege(IntPtr hCall, int callPrivilege) => Find(hCall) == null ? INVALCALLHANDLE : OK;

        public static int lineGetCallInfo(IntPtr hCall, byte[] callInfo)
        {
            var call = Find(hCall);
            if (call == null) return INVALCALLHANDLE;
            var end = PutString(callInfo, CallInfo, "CallerID", call.Caller ?? Devices[call.Line.DeviceId].Address, Size(CallInfo));
            end = PutString(callInfo, CallInfo, "CalledID", call.Called, end);
            Put(callInfo, CallInfo, "hLine", call.Line.Handle.ToInt64());
            Put(callInfo, CallInfo, "LineDeviceID", call.Line.DeviceId);
            Put(callInfo, CallInfo, "BearerMode", BEARERMODE_VOICE);
            Put(callInfo, CallInfo, "MediaMode", MEDIAMODE_INTERACTIVEVOICE);
            Put(callInfo, CallInfo, "CallID", call.Handle.ToInt32());
            Put(callInfo, CallInfo, "Origin", call.Caller == null ? ORIGIN_OUTBOUND : ORIGIN_INBOUND);
            Put(callInfo, CallInfo, "Used", end);
            Put(callInfo, CallInfo, "Needed", end);
            return OK;
        }

        public static int lineGetCallStatus(IntPtr hCall, byte[] callStatus)
        {
            var call = Find(hCall);
            if (call == null) return INVALCALLHANDLE;
            var features = call.State == CONNECTED ? FEATURE_DROP | FEATURE_HOLD
                : call.State == ONHOLD ? FEATURE_DROP | FEATURE_UNHOLD
                : call.State == OFFERING ? FEATURE_ACCEPT | FEATURE_ANSWER | FEATURE_DROP
                : call.State == IDLE ? 0 : FEATURE_DROP;
            Put(callStatus, CallStatus, "CallState", call.State);
            Put(callStatus, CallStatus, "CallPrivilege", PRIVILEGE_OWNER);
            Put(callStatus, CallStatus, "CallFeatures", features);
            Put(callStatus, CallStatus, "Used", Size(CallStatus));
            return OK;
        }

        public static int lineDeallocateCall(IntPtr hCall)
        {
            lock (Calls) return Calls.Remove(hCall) ? OK : INVALCALLHANDLE;
        }

        private static int FieldSize(string field) => field.StartsWith("h") ? IntPtr.Size : 4;

        private static int Size(string layout) => layout.Split(' ').Sum(FieldSize);

        private static void Put(byte[] data, string layout, string field, long value)
        {
            var fields = layout.Split(' ');
            var offset = fields.TakeWhile(f => f != field).Sum(FieldSize);
            for (var i = 0; i < FieldSize(field); i++) data[offset + i] = (byte)(value >> (8 * i));
        }

        /// <summary>Writes text (UTF-16 with its closing zero) at offset behind the fixed part, with its size and offset fields; returns its end.</summary>
        private static int PutString(byte[] data, string layout, string field, string text, int offset)
        {
            var bytes = Encoding.Unicode.GetBytes(text + "\0");
            if (offset + bytes.Length > data.Length) return offset;
            Buffer.BlockCopy(bytes, 0, data, offset, bytes.Length);
            Put(data, layout, field + "Size", bytes.Length);
            Put(data, layout, field + "Offset", offset);
            return offset + bytes.Length;
        }
    }
}
