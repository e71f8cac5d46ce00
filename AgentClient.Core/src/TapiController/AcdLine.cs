/*
 * Abstract base that wraps one ITapiLine together with its LineSetupInfo. Its constructor
 * subscribes to the line's new-call, call-count, open and close events and re-raises them as its
 * own events, and subclasses can filter new calls in OnNewCall. It creates AcdCall objects bound
 * to itself and holds the number helpers the calls use: Validate and AddPrefix prepare numbers for
 * dialing, while CleanPhonenumber and RemovePrefix normalize numbers for display. The IAddress
 * members read country, area code and main number from the setup info and the extension from the
 * line.
 */
using System;
using System.Text;
using System.Threading;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.TapiCore;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;

namespace AgentClient.Core.TapiController {
    public abstract class AcdLine : ILineDeviceId, IAddress {
        #region ctor()

        /// <summary>
        /// line must be non-null, because Init attaches handlers to it at once.
        /// </summary>
        protected AcdLine(ITapiLine line, LineSetupInfo setupInfo) {
            Init(line, setupInfo);
        }

        private void Init(ITapiLine line, LineSetupInfo setupInfo) {
            TapiLine = line;
            SetupInfo = setupInfo;
            TapiLine.NewCall += OnNewCall;
            TapiLine.CallsCountChanged += OnCallsCountChanged;
            TapiLine.Closed += OnTapiLineClosed;
            TapiLine.Opened += OnTapiLineOpened;
        }

        #endregion ctor()

        #region public...

        #region Events

        public delegate void NewCallHandler(ITapiCall tapiCall, AcdLine acdLine);
        public event NewCallHandler NewCall;

        public delegate void LineStatusChangedHandler(AcdLine line);
        public event LineStatusChangedHandler Closed;
        public event LineStatusChangedHandler Opened;
        public delegate void CallsCountChangedHandler(AcdLine line, int count);
        public event CallsCountChangedHandler CallsCountChanged;

        #endregion Events

        #region Actions

        /// <summary>
        /// Returns quietly when there is no line and wraps any failure in an exception that keeps
        /// the cause as its inner exception; Open's result is only traced.
        /// </summary>
        public void Open() {
            try {
                if (tapiLine == null) return;
                var res = tapiLine.Open();
                Logger.Trace($"Open {this} returns {res}");
            } catch (Exception ex) {
                throw new Exception("Open failed", ex);
            }
        }

        /// <summary>
        /// Same pattern as Open: nothing happens without a line, and failures are wrapped with the
        /// cause kept.
        /// </summary>
        public void Close() {
            try {
                if (tapiLine == null) return;
                var res = tapiLine.Close();
                Logger.Trace($"Close {this} returns {res}");
            } catch (Exception ex) {
                throw new Exception("Close failed", ex);
            }
        }

        /// <summary>
        /// Without a line the callback runs at once with the given state. With a line, state is not
        /// passed on, and the line decides when to call back.
        /// </summary>
        public void DropLineComplete(WaitCallback callback, object state) {
            if (tapiLine != null) {
                tapiLine.DropLineComplete(callback);
            } else {
                callback?.Invoke(state);
            }
        }

        #endregion Actions

        #region string...

        /// <summary>
        /// Keeps only characters that char.IsNumber accepts, so '+', spaces, brackets and dashes
        /// are dropped; "+49 (30) 12-34" gives "49301234". A null argument throws.
        /// </summary>
        public static string CleanPhonenumber(string phonenumber) {
            var sb = new StringBuilder();
            foreach (var c in phonenumber.ToCharArray()) {
                if (char.IsNumber(c)) sb.Append(c);
            }
            return sb.ToString();
        }

        #endregion string...

        #region Properties

        public int NumCalls {
            get { return tapiLine?.CallsCount ?? 0; }
        }

        #endregion Properties

        #endregion public ...

        #region TapiLineHandling

        /// <summary>
        /// The base version passes on every new call; AcdEntranceLine overrides it to filter calls.
        /// </summary>
        protected virtual void OnNewCall(object sender, TapiCallEventArgs args) {
            FireNewCall(args.TapiCall);
        }

        protected void OnTapiLineClosed(object sender, TapiLineEventArgs args) {
            FireClosed();
        }

        protected void OnTapiLineOpened(object sender, TapiLineEventArgs args) {
            FireOpened();
        }

        protected void OnCallsCountChanged(object sender, IntegerEventArgs args) {
            FireCallsCountChanged(args.IntegerValue);
        }

        #endregion TapiLineHandling

        #region Fire Events

        protected void FireNewCall(ITapiCall tapiCall) {
            NewCall?.Invoke(tapiCall, this);
        }

        protected void FireCallsCountChanged(int count) {
            CallsCountChanged?.Invoke(this, count);
        }

        protected void FireClosed() {
            Closed?.Invoke(this);
        }

        protected void FireOpened() {
            Opened?.Invoke(this);
        }

        #endregion Fire Events

        #region TapiCallController e.g. for AcdTransitCallFactory
        /// <summary>
        /// The new call subscribes to the telephony call's events and to this line's Closed event.
        /// </summary>
        public AcdCall CreateAcdCall(ITapiCall tapiCall, ICallControl callControl) {
            return new AcdCall(this, tapiCall, callControl);
        }
        #endregion

        #region IAcdLine

        public ITapiLine TapiLine {
            get { return tapiLine; }
            private set { tapiLine = value; }
        }

        public LineSetupInfo SetupInfo {
            get { return setupInfo; }
            set { setupInfo = value; }
        }

        /// <summary>
        /// Taken from the setup info, so it is 0 until SetupInfo is set.
        /// </summary>
        public int LineDeviceId {
            get { return SetupInfo?.LineDeviceId ?? 0; }
        }

        #endregion IAcdLine

        #region owerides

        public override string ToString() {
            return $"{nameof(AcdLine)} LineDeviceId={LineDeviceId}, PermanentLineId={tapiLine.PermanentLineId}, {tapiLine.Name}";
        }

        #endregion owerides

        #region private...

        #region private static string...

        /// <summary>
        /// Replaces every '+' with the national trunk prefix and then keeps only the digits; with
        /// trunk "0", "+49 30 1234" becomes "049301234". Without setup info the number comes back
        /// untouched, '+' included.
        /// </summary>
        public string Validate(string phonenumber) {
            return SetupInfo != null ? CleanPhonenumber(phonenumber.Replace("+", SetupInfo.TrunkPrefixNat)) : phonenumber;
        }

        /// <summary>
        /// Numbers longer than the line's internal length count as external and get the setup
        /// prefix. With internal length 3 and prefix "9", "123" stays and "0301234" becomes
        /// "90301234". Without a line or setup info nothing changes.
        /// </summary>
        public string AddPrefix(string phonenumber) {
            if (tapiLine == null || SetupInfo == null) return phonenumber;
            Logger.Trace("AcdLine.AddPrefix Number={0}, Prefix={1}, InternalLength={2} ", phonenumber, SetupInfo.Prefix, tapiLine.InternalLength);
            return phonenumber.Length > tapiLine.InternalLength ? SetupInfo.Prefix + phonenumber : phonenumber;
        }

        public string RemovePrefix(string phonenumber) {
            if (tapiLine != null && SetupInfo != null) phonenumber = RemovePrefix(phonenumber, SetupInfo.Prefix, tapiLine.InternalLength);
            return phonenumber;
        }

        /// <summary>
        /// Strips one leading copy of the prefix, only from numbers longer than both the internal
        /// length and the prefix; the second check also keeps Substring in range. With prefix "0"
        /// and length 3, "0301234" gives "301234", and "012" is unchanged.
        /// </summary>
        public static string RemovePrefix(string phonenumber, string prefix, int internalLength) {
            if (phonenumber.Length <= internalLength || phonenumber.Length <= prefix.Length) return phonenumber;
            if (phonenumber.Substring(0, prefix.Length) == prefix) phonenumber = phonenumber.Substring(prefix.Length);
            return phonenumber;
        }

        #endregion private static string...

        #region public ... IAddress

        /// <summary>
        /// The IAddress values are 0 or empty while there is no setup info.
        /// </summary>
        public int CountryCode {
            get { return SetupInfo?.CountryCode ?? 0; }
        }

        public string AreaCode {
            get { return SetupInfo?.AreaCode ?? string.Empty; }
        }

        public string MainNumber {
            get { return SetupInfo?.MainNumber ?? string.Empty; }
        }

        public string PartyExtension {
            get { return TapiLine?.DialableAddress ?? string.Empty; }
        }

        #region Enums

        /// <summary>
        /// Gets a type of SOURCE or DESTINATION
        /// </summary>
        public abstract LineOwnerType OwnerType { get; }
        #endregion Enums

        /// <summary>
        /// A null destination throws; the address itself is computed by the setup info.
        /// </summary>
        public string GetLineToLineAddress(AcdLine destination) {
            if (destination == null) throw new ArgumentNullException(nameof(destination));
            return SetupInfo.GetAddressTo(destination);
        }

        /// <summary>
        /// Tries three removals and returns the first result whose length equals the internal
        /// length: the main number, then national trunk prefix plus area code plus main number,
        /// then the international form. Replace removes every occurrence, not just a leading one.
        /// With length 3, trunk "0", area "30" and main "1234", "0301234567" gives "030567" and
        /// then "567". Any exception returns the input unchanged.
        /// </summary>
        public string AbbreviateAddressIfPossible(string phonenumber) {
            try {
                var shortenedNumber = phonenumber.Replace(setupInfo.MainNumber, string.Empty).Trim();
                if (tapiLine.InternalLength == shortenedNumber.Length) {
                    Logger.Debug("AbbreviateAddress: {0} -> {1}", phonenumber, shortenedNumber);
                    return shortenedNumber;
                }
                if (tapiLine.InternalLength < shortenedNumber.Length) {
                    shortenedNumber = phonenumber.Replace(setupInfo.TrunkPrefixNat + setupInfo.AreaCode + setupInfo.MainNumber, string.Empty).Trim();
                    if (tapiLine.InternalLength == shortenedNumber.Length) {
                        Logger.Debug("AbbreviateAddress: {0} -> {1}", phonenumber, shortenedNumber);
                        return shortenedNumber;
                    }
                }
                if (tapiLine.InternalLength < shortenedNumber.Length) {
                    shortenedNumber = phonenumber.Replace(setupInfo.TrunkPrefixInt + setupInfo.AreaCode + setupInfo.MainNumber, string.Empty).Trim();
                    if (tapiLine.InternalLength == shortenedNumber.Length) {
                        Logger.Debug("AbbreviateAddress: {0} -> {1}", phonenumber, shortenedNumber);
                        return shortenedNumber;
                    }
                }
            } catch {
                return phonenumber;
            }
            return phonenumber;
        }

        #endregion Ensums
        #endregion private...

        private ITapiLine tapiLine;
        private LineSetupInfo setupInfo;
    }
}
