/*
 * Describes the target of an inquiry or a transfer that is being set up: the required calling
 * target plus an optional group, target group, cost center and call reasons. The internal id
 * properties turn absent objects into 0, and CallReasons builds one delimited string from the
 * reason list. CheckPhoneNumberRequest reads the address, cost center id and group id from it to
 * build a server command.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.CrossCutting.Logger;


namespace AgentClient.Core.Acd.CallControl
{
    public class CallSetupInformation
    {
        private readonly List<CallReason> callReasons;
        [ExtendFieldLog]
        private CostCenter costCenter;
        private AcdGroup group;
        private AcdGroup targetGroup;

        /// <summary>
        /// Both constructors reject a null target, so Target can be used without a null check as
        /// long as nothing sets it to null later.
        /// </summary>
        public CallSetupInformation(ICallingTarget target,string getInformationForConsultAgent = "")
        {
            if (target == null)
                throw new ArgumentNullException("target");

            Logger.Debug("CallSetupInformation target={0} targetType={1}", target.Address, target.TargetType);

            Target = target;
            callReasons = new List<CallReason>();
            GetInformationForConsultAgent = getInformationForConsultAgent;
        }
        /// <summary>
        /// Für Weiterleitung
        /// </summary>
        public CallSetupInformation(ICallingTarget target, AcdGroup targetGroup, string getInformationForConsultAgent = "")
        {
            if (target == null)
                throw new ArgumentNullException("target");

            Logger.Debug("CallSetupInformation target={0} targetType={1}", target.Address, target.TargetType);

            Target = target;
            this.targetGroup = targetGroup;
            callReasons = new List<CallReason>();
            GetInformationForConsultAgent = getInformationForConsultAgent;
        }

        public string GetInformationForConsultAgent
        {
            get; set;
        }

        public ICallingTarget Target { get; internal set; }

        public AcdGroup Group
        {
            get { return group; }
            internal set { group = value; }
        }

        /// <summary>
        /// A null group becomes 0 so that the value can be sent to the server as it is;
        /// CostCenterId and TargetGroupId do the same.
        /// </summary>
        internal int GroupId
        {
            get { return group != null ? group.ItemId : 0; }
        }

        public CostCenter CostCenter
        {
            get { return costCenter; }
            internal set { costCenter = value; }
        }

        internal int CostCenterId
        {
            get { return costCenter != null ? costCenter.CostCenterId : 0; }
        }

        /// <summary>
        /// Joins the reasons as Id_Name pairs separated by colons; for example, reasons 5 "A" and 7
        /// "B" give "5_A:7_B". With no reasons the result is an empty string.
        /// </summary>
        internal string CallReasons
        {
            get {
                string callReasonStr = string.Empty;
                if (callReasons == null) return callReasonStr;
                foreach (CallReason reason in callReasons)
                {
                    if (callReasonStr.Length > 0)
                        callReasonStr += string.Format(":{0}_{1}", reason.ItemId, reason.Name);
                    else
                        callReasonStr += string.Format("{0}_{1}", reason.ItemId, reason.Name);
                }

                return callReasonStr;
                }
        }

        public AcdGroup TargetGroup
        {
            get { return targetGroup; }
            set { targetGroup = value; }
        }

        internal int TargetGroupId
        {
            get { return targetGroup != null ? targetGroup.ItemId : 0; }
        }

        /// <summary>
        /// A setup counts as valid once the target's address has at least one character.
        /// </summary>
        public bool Valid
        {
            get { return Target.Address.Length > 0; }
        }

        public override string ToString()
        {
            return string.Format("Target={0}, TargetType={1}, integerValue={2}, CostCenterId={3}", Target.Address, Target.TargetType, GroupId, CostCenterId);
        }
    }
}
