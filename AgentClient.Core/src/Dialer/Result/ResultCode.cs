/*
 * Defines dialer call-result codes: an abstract base that compares and hashes by its code string,
 * and a fixed family of system codes that are registered once in two static maps, one keyed by
 * code string and one by enum value. Shared instances come from the two GetSystemResultCode
 * overloads. Each subclass fixes its enum value, its code string, whether follow-up is needed, and
 * which code it escalates to through GetMaxSystemResultCode. Busy, NoAnswer and Other escalate by
 * looking up their Max counterparts in the value map at call time. The description is mutable
 * state on these shared instances.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Annotations;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.Result
{
    /// <summary>
    /// Two result codes are equal when their code strings match; the hash uses the same string, so
    /// the two stay consistent when codes are used as keys.
    /// </summary>
    public abstract class ResultCode : IEquatable<ResultCode> 
    {
        /// <summary>
        /// Set once by the constructor and never changed; Code, both Equals overloads and
        /// GetHashCode all read this value.
        /// </summary>
        private readonly string code;

        /// <summary>
        /// Abstract here; SystemResultCode answers false for every system code.
        /// </summary>
        public abstract bool RespectMandatoryRegulations { get; } 

        /// <summary>
        /// Among the system codes, VoiceBox, Busy, NoAnswer, Other and Dropped answer true; all the
        /// others answer false, including the three Max codes that Busy, NoAnswer and Other
        /// escalate to.
        /// </summary>
        public abstract bool FollowUpNecessary { get; }

         [UsedImplicitly]
        public abstract string LongDescription { get; } 
         [UsedImplicitly]
        public abstract string ShortDescription { get; } 
         [UsedImplicitly]
        public abstract string Description { get; } 

        public abstract bool IsInternalResultCode { get; }

        /// <summary>
        /// The code is stored without any check, so equality and hashing depend entirely on what
        /// the subclass passes in.
        /// </summary>
        protected ResultCode(string code)
        {
            this.code = code;
        }

        [UsedImplicitly]
        public string Code
        {
            get { return code; }
        }

        /// <summary>
        /// The reference check lets an instance equal itself without a type comparison; the cast
        /// that follows cannot fail, because the runtime types already match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Object equality also requires the same runtime type, but the typed Equals compares
            // only the code, so the two overloads can disagree across subclasses.
            return ReferenceEquals(this, obj) || obj.GetType() == GetType() && Equals((ResultCode) obj);
        }

        /// <summary>
        /// String == is an ordinal, case-sensitive comparison, so "telviTix_Connect" and
        /// "telviTix_connect" are not equal.
        /// </summary>
        public bool Equals(ResultCode other)
        {
            if (other == null)
                return false;
            return ReferenceEquals(this, other) || other.code == code;
        }

        /// <summary>
        /// Uses the same string as the typed Equals, so two codes that are equal by string land in
        /// the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            // Throws if the code is null.
            return code.GetHashCode();
        }
    }

    /// <summary>
    /// Fixed set of dialer result codes, each with one shared instance per code string and per
    /// value; descriptions are set later through ChangeDescription.
    /// </summary>
    public abstract class SystemResultCode : ResultCode
    {
        /// <summary>
        /// These strings are the keys of the string map and are passed to the subclass
        /// constructors. Lookup is case-sensitive, so for ConnectDropped, whose string ends in
        /// lowercase "dropped", a lookup of "telviTix_Connect_Dropped" returns null.
        /// </summary>
        public const string ResultString_telviTix_Connect = "telviTix_Connect";
        public const string ResultString_telviTix_ConnectFax = "telviTix_Connect_Fax";
        public const string ResultString_telviTix_ConnectVoiceBox = "telviTix_Connect_VoiceBox";
        public const string ResultString_telviTix_ConnectWrongNumber = "telviTix_Connect_WrongNumber";
        public const string ResultString_telviTix_NoConnectBusy = "telviTix_NoConnect_Busy";
        public const string ResultString_telviTix_NoConnectNoAnswer = "telviTix_NoConnect_NoAnswer";
        public const string ResultString_telviTix_NoConnectOther = "telviTix_NoConnect_Other";
        public const string ResultString_telviTix_ConnectDropped = "telviTix_Connect_dropped";
        public const string ResultString_telviTix_NoConnectMaxBusy = "telviTix_NoConnect_MaxBusy";
        public const string ResultString_telviTix_NoConnectMaxOther = "telviTix_NoConnect_MaxOther";
        public const string ResultString_telviTix_NoConnectMaxNoAnswer = "telviTix_NoConnect_MaxNoAnswer";
        public const string ResultString_telviTix_NoConnectInvalidNumber = "telviTix_NoConnect_InvalidNumber";
        public const string ResultString_telviTix_NoConnectBlackList = "telviTix_NoConnect_BlackList";
        public const string ResultString_telviTix_ConnectInterrupt = "telviTix_Connect_Interrupt";
        public const string ResultString_telviTix_MaxTime = "telviTix_MaxTime";
        public const string ResultString_telviTix_DisplayedOnly = "telviTix_DisplayedOnly";

        /// <summary>
        /// Both lookup maps are filled once by the static constructor, which runs before any static
        /// member is used.
        /// </summary>
        private static readonly Dictionary<string, SystemResultCode> systemResultCodesByCode =
            new Dictionary<string, SystemResultCode>();

        /// <summary>
        /// Second index over the same instances, keyed by enum value; the value overload of
        /// GetSystemResultCode and the escalating GetMaxSystemResultCode overrides read it.
        /// </summary>
        private static readonly Dictionary<SystemResultCodeValue, SystemResultCode> systemResultCodesByCodeValue =
            new Dictionary<SystemResultCodeValue, SystemResultCode>();

        /// <summary>
        /// The enum key under which this instance is stored in the value map.
        /// </summary>
        private readonly SystemResultCodeValue systemResultCodeValue;
        /// <summary>
        /// Shared by the three description properties; ChangeDescription is its only writer.
        /// </summary>
        private string description;

        /// <summary>
        /// Each subclass returns either itself or a Max code taken from the value map.
        /// </summary>
        public abstract SystemResultCode GetMaxSystemResultCode();

        /// <summary>
        /// The escalation overrides look up their targets when they are called, not when they are
        /// constructed, so the order of the registrations below does not affect which Max code
        /// Busy, NoAnswer and Other return.
        /// </summary>
        static SystemResultCode()
        {
            // Each code string must be unique, or a later entry replaces an earlier one in the
            // map.
            systemResultCodesByCode[ResultString_telviTix_Connect] = new SystemResultCodeConnect();
            systemResultCodesByCode[ResultString_telviTix_ConnectFax] = new SystemResultCodeConnectFax();
            systemResultCodesByCode[ResultString_telviTix_ConnectVoiceBox] = new SystemResultCodeConnectVoiceBox();
            systemResultCodesByCode[ResultString_telviTix_ConnectWrongNumber] = new SystemResultCodeConnectWrongNumber();
            systemResultCodesByCode[ResultString_telviTix_NoConnectBusy] = new SystemResultCodeNoConnectBusy();
            systemResultCodesByCode[ResultString_telviTix_NoConnectNoAnswer] = new SystemResultCodeNoConnectNoAnswer();
            systemResultCodesByCode[ResultString_telviTix_NoConnectOther] = new SystemResultCodeNoConnectOther();
            systemResultCodesByCode[ResultString_telviTix_ConnectDropped] = new SystemResultCodeConnectDropped();
            systemResultCodesByCode[ResultString_telviTix_NoConnectMaxBusy] = new SystemResultCodeNoConnectMaxBusy();
            systemResultCodesByCode[ResultString_telviTix_NoConnectMaxOther] = new SystemResultCodeNoConnectMaxOther();
            systemResultCodesByCode[ResultString_telviTix_NoConnectMaxNoAnswer] = new SystemResultCodeNoConnectMaxNoAnswer();
            systemResultCodesByCode[ResultString_telviTix_NoConnectInvalidNumber] = new SystemResultCodeNoConnectInvalidNumber();
            systemResultCodesByCode[ResultString_telviTix_NoConnectBlackList] = new SystemResultCodeNoConnectBlackList();
            systemResultCodesByCode[ResultString_telviTix_ConnectInterrupt] = new SystemResultCodeConnectInterrupt();
            systemResultCodesByCode[ResultString_telviTix_MaxTime] = new SystemResultCodeMaxTime();
            systemResultCodesByCode[ResultString_telviTix_DisplayedOnly] = new SystemResultCodeDisplayedOnly();
            // The value map is built from the string map, so every value has the same shared
            // instance; two codes with the same value would leave only the later one.
            foreach (SystemResultCode resultCode in systemResultCodesByCode.Values)
                systemResultCodesByCodeValue[resultCode.SystemResultCodeValue] = resultCode;
        }

        /// <summary>
        /// Ties the enum value to the code string. That pairing must be unique in both directions,
        /// because both maps are built from these instances.
        /// </summary>
        protected SystemResultCode(SystemResultCodeValue systemResultCodeValue, string code)
            : base(code)
        {
            this.systemResultCodeValue = systemResultCodeValue;
        }

        /// <summary>
        /// Returns null for an unknown code string. A null code throws from the dictionary lookup.
        /// </summary>
        public static ResultCode GetSystemResultCode(string code)
        {
            // TryGetValue sets the out variable to null on a miss, and that null is returned as
            // the not-found result.
            SystemResultCode systemResultCode;
            systemResultCodesByCode.TryGetValue(code, out systemResultCode);
            return systemResultCode;
        }

        /// <summary>
        /// Returns null for a value that has no registered code.
        /// </summary>
        public static SystemResultCode GetSystemResultCode(SystemResultCodeValue codeValue)
        {
            // Same pattern as the string lookup. Every instance in the string map is also in the
            // value map, so the two overloads return the same object for matching keys.
            SystemResultCode systemResultCode;
            systemResultCodesByCodeValue.TryGetValue(codeValue, out systemResultCode);
            return systemResultCode;
        }

        public SystemResultCodeValue SystemResultCodeValue
        {
            get { return systemResultCodeValue; }
        }

        /// <summary>
        /// Fixed false for all system codes; subclasses do not override it.
        /// </summary>
        public override bool RespectMandatoryRegulations
        {
            get { return false; }
        }

        /// <summary>
        /// Changes the description on the shared instance, so every user of this code sees the new
        /// text.
        /// </summary>
        public void ChangeDescription(string description)
        {
            // Both maps hold the same object, so after calling this on the instance returned for
            // "telviTix_Connect", the lookup by SystemResultCodeValue.Connect also returns the new
            // text.
            this.description = description;
        }

        /// <summary>
        /// Long, short and plain description all return the same text, which stays null until
        /// ChangeDescription is called.
        /// </summary>
        public override string LongDescription
        {
            get { return description; }
        }

        public override string Description
        {
            get { return description; }
        }

        public override string ShortDescription
        {
            get { return description; }
        }

        /// <summary>
        /// System codes are always internal and never apply mandatory regulations.
        /// </summary>
        public override bool IsInternalResultCode
        {
            get { return true; }
        }

        /// <summary>
        /// Shows only the code string, for example "SystemResultCode Code=telviTix_MaxTime"; the
        /// description is not included.
        /// </summary>
        public override string ToString()
        {
            return string.Format("SystemResultCode Code={0}", Code);
        }
    }

    /// <summary>
    /// Successful connection: no follow-up and no escalation.
    /// </summary>
    public class SystemResultCodeConnect : SystemResultCode
    {
        public SystemResultCodeConnect() : base(SystemResultCodeValue.Connect, ResultString_telviTix_Connect)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return false; }
        }

        /// <summary>
        /// GetMaxSystemResultCode returns the code a result escalates to; codes with no escalation
        /// return themselves.
        /// </summary>
        public override SystemResultCode GetMaxSystemResultCode()
        {
            return this;
        }
    }

    /// <summary>
    /// Fax connection: no follow-up, and escalation returns the same instance.
    /// </summary>
    public class SystemResultCodeConnectFax : SystemResultCode
    {
        public SystemResultCodeConnectFax() : base(SystemResultCodeValue.ConnectFax, ResultString_telviTix_ConnectFax)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return false; }
        }

        public override SystemResultCode GetMaxSystemResultCode()
        {
            return this;
        }
    }

    /// <summary>
    /// Voice box connection: follow-up is needed, but there is no Max code, so escalation returns
    /// this same code.
    /// </summary>
    public class SystemResultCodeConnectVoiceBox : SystemResultCode
    {
        public SystemResultCodeConnectVoiceBox() : base(SystemResultCodeValue.ConnectVoiceBox, ResultString_telviTix_ConnectVoiceBox)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return true; }
        }

        public override SystemResultCode GetMaxSystemResultCode()
        {
            return this;
        }
    }

    /// <summary>
    /// Wrong number after connecting: no follow-up, and escalation returns itself.
    /// </summary>
    public class SystemResultCodeConnectWrongNumber : SystemResultCode
    {
        public SystemResultCodeConnectWrongNumber() : base(SystemResultCodeValue.ConnectWrongNumber, ResultString_telviTix_ConnectWrongNumber)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return false; }
        }

        public override SystemResultCode GetMaxSystemResultCode()
        {
            return this;
        }
    }

    public class SystemResultCodeNoConnectBusy : SystemResultCode
    {
        public SystemResultCodeNoConnectBusy() : base(SystemResultCodeValue.NoConnectBusy, ResultString_telviTix_NoConnectBusy)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return true; }
        }

        /// <summary>
        /// This code reports FollowUpNecessary true, while the MaxBusy code it returns reports
        /// false. Trace: Busy.GetMaxSystemResultCode() gives MaxBusy, and
        /// MaxBusy.GetMaxSystemResultCode() gives MaxBusy again, so escalation stops after one
        /// step.
        /// </summary>
        public override SystemResultCode GetMaxSystemResultCode()
        {
            // Busy escalates to the MaxBusy instance held in the lookup map.
            return GetSystemResultCode(SystemResultCodeValue.NoConnectMaxBusy);
        }
    }

    public class SystemResultCodeNoConnectNoAnswer : SystemResultCode
    {
        public SystemResultCodeNoConnectNoAnswer() : base(SystemResultCodeValue.NoConnectNoAnswer, ResultString_telviTix_NoConnectNoAnswer)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return true; }
        }

        /// <summary>
        /// Same shape as Busy: follow-up true here, false on the returned MaxNoAnswer, which
        /// escalates to itself.
        /// </summary>
        public override SystemResultCode GetMaxSystemResultCode()
        {
            // No answer escalates to MaxNoAnswer.
            return GetSystemResultCode(SystemResultCodeValue.NoConnectMaxNoAnswer);
        }
    }

    public class SystemResultCodeNoConnectOther : SystemResultCode
    {
        public SystemResultCodeNoConnectOther() : base(SystemResultCodeValue.NoConnectOther, ResultString_telviTix_NoConnectOther)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return true; }
        }

        /// <summary>
        /// Same shape again: follow-up true here, false on the returned MaxOther.
        /// </summary>
        public override SystemResultCode GetMaxSystemResultCode()
        {
            // Other escalates to MaxOther.
            return GetSystemResultCode(SystemResultCodeValue.NoConnectMaxOther);
        }
    }

    /// <summary>
    /// Dropped connection: needs follow-up like Busy, but returns itself rather than a Max code.
    /// </summary>
    public class SystemResultCodeConnectDropped : SystemResultCode
    {
        public SystemResultCodeConnectDropped() : base(SystemResultCodeValue.ConnectDropped, ResultString_telviTix_ConnectDropped)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return true; }
        }

        public override SystemResultCode GetMaxSystemResultCode()
        {
            return this;
        }
    }

    public class SystemResultCodeNoConnectMaxBusy : SystemResultCode
    {
        public SystemResultCodeNoConnectMaxBusy() : base(SystemResultCodeValue.NoConnectMaxBusy, ResultString_telviTix_NoConnectMaxBusy)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return false; }
        }

        /// <summary>
        /// Endpoint of the Busy escalation; returning this keeps repeated escalation on the same
        /// instance.
        /// </summary>
        public override SystemResultCode GetMaxSystemResultCode()
        {
            return this;
        }
    }

    public class SystemResultCodeNoConnectMaxOther : SystemResultCode
    {
        public SystemResultCodeNoConnectMaxOther() : base(SystemResultCodeValue.NoConnectMaxOther, ResultString_telviTix_NoConnectMaxOther)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return false; }
        }

        /// <summary>
        /// Endpoint of the Other escalation.
        /// </summary>
        public override SystemResultCode GetMaxSystemResultCode()
        {
            return this;
        }
    }

    public class SystemResultCodeNoConnectMaxNoAnswer : SystemResultCode
    {
        public SystemResultCodeNoConnectMaxNoAnswer() : base(SystemResultCodeValue.NoConnectMaxNoAnswer, ResultString_telviTix_NoConnectMaxNoAnswer)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return false; }
        }

        /// <summary>
        /// Endpoint of the NoAnswer escalation.
        /// </summary>
        public override SystemResultCode GetMaxSystemResultCode()
        {
            return this;
        }
    }

    /// <summary>
    /// Invalid number: no follow-up and no escalation.
    /// </summary>
    public class SystemResultCodeNoConnectInvalidNumber : SystemResultCode
    {
        public SystemResultCodeNoConnectInvalidNumber() : base(SystemResultCodeValue.NoConnectInvalidNumber, ResultString_telviTix_NoConnectInvalidNumber)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return false; }
        }

        public override SystemResultCode GetMaxSystemResultCode()
        {
            return this;
        }
    }

    /// <summary>
    /// Blacklisted number: no follow-up and no escalation.
    /// </summary>
    public class SystemResultCodeNoConnectBlackList : SystemResultCode
    {
        public SystemResultCodeNoConnectBlackList()
            : base(SystemResultCodeValue.NoConnectBlackList, ResultString_telviTix_NoConnectBlackList)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return false; }
        }

        public override SystemResultCode GetMaxSystemResultCode()
        {
            return this;
        }
    }

    /// <summary>
    /// Interrupted connection: no follow-up and no escalation.
    /// </summary>
    public class SystemResultCodeConnectInterrupt : SystemResultCode
    {
        public SystemResultCodeConnectInterrupt() : base(SystemResultCodeValue.ConnectInterrupt, ResultString_telviTix_ConnectInterrupt)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return false; }
        }

        public override SystemResultCode GetMaxSystemResultCode()
        {
            return this;
        }
    }

    /// <summary>
    /// Max time: no follow-up, and it returns itself. It is not an escalation target of any other
    /// code.
    /// </summary>
    public class SystemResultCodeMaxTime : SystemResultCode
    {
        public SystemResultCodeMaxTime() : base(SystemResultCodeValue.MaxTime, ResultString_telviTix_MaxTime)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return false; }
        }

        public override SystemResultCode GetMaxSystemResultCode()
        {
            return this;
        }
    }

    /// <summary>
    /// Displayed only: no follow-up, and it returns itself. Like every system code, it is internal
    /// and its description stays null until ChangeDescription is called.
    /// </summary>
    public class SystemResultCodeDisplayedOnly : SystemResultCode
    {
        public SystemResultCodeDisplayedOnly() : base(SystemResultCodeValue.DisplayedOnly, ResultString_telviTix_DisplayedOnly)
        {
        }

        public override bool FollowUpNecessary
        {
            get { return false; }
        }

        public override SystemResultCode GetMaxSystemResultCode()
        {
            return this;
        }
    }
}
