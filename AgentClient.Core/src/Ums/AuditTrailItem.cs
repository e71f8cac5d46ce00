/*
 * Holds one entry of an audit trail (a step name, start time, ACD type, group or agent name and
 * id, flow state and agent id) and turns the raw values into display text. DisplayName maps known
 * step keys to captions from the Captions resources. The AcdType property stores an enum but is
 * read and written as a string: it shows a caption and accepts a number in text form. Info builds
 * one summary line from the AcdType caption and NameofType, and adds the takeover destination
 * group when an internal caller has set one.
 */
using System;
using AgentClient.Core.Annotations;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Ums
{
    public class AuditTrailItem
    {
        private string name;
        private AcdType acdType;
        /// <summary>
        /// Only ever written through the internal TakeOverDestinationGroup setter and only read by
        /// Info, where a non-empty value switches to the forwarding format.
        /// </summary>
        private string takeOverDestinationGroup;
        private DateTime startTime;
        private string nameofType; /* Group Name OR Agent Name*/
        private UmsFlowState umsFlowState;
        private int idOfType;
        private int agentId;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [UsedImplicitly]
        public string DisplayName
        {
            get
            {
                // The name must be set before this is read, because a null name throws
                // NullReferenceException on the first Equals. Keys are compared ordinally and
                // ignore case, so "ENTRY" and "entry" both give Captions.Eingang. The keys are all
                // distinct, so the order of the checks does not matter.
                if (name.Equals("entry", StringComparison.OrdinalIgnoreCase))
                    return Captions.Eingang;
                if (name.Equals("processingDayRouting", StringComparison.OrdinalIgnoreCase))
                    return Captions.Zeitsteuerung;
                if (name.Equals("processingLastGroupRouting", StringComparison.OrdinalIgnoreCase))
                    return Captions.Last_Group_Routing;
                if (name.Equals("processingHttpRequest", StringComparison.OrdinalIgnoreCase))
                    return Captions.HTTP_Request;
                if (name.Equals("processingOriginRouting", StringComparison.OrdinalIgnoreCase))
                    return Captions.Ursprungsrouting;
                if (name.Equals("processingEmailSurvey", StringComparison.OrdinalIgnoreCase))
                    return Captions.Befragung_verschicken;
                if (name.Equals("processingTerminationEndpoint", StringComparison.OrdinalIgnoreCase))
                    return Captions.Bearbeitung_im_System_abgeschlossen;
                if (name.Equals("processingMessageSender", StringComparison.OrdinalIgnoreCase))
                    return Captions.Sendemodul;
                if (name.Equals("processingTextmodule", StringComparison.OrdinalIgnoreCase))
                    return Captions.Textmodule_zuweisen;
                if (name.Equals("inWaitingQueue", StringComparison.OrdinalIgnoreCase))
                    return Captions.Eintritt_in_Wartefeld;
                if (name.Equals("reservedForAgent", StringComparison.OrdinalIgnoreCase))
                    return Captions.Reservierung_des_Users;
                if (name.Equals("sentToAgent", StringComparison.OrdinalIgnoreCase))
                    return Captions.Zustellung_zum_User;
                if (name.Equals("processingByAgent", StringComparison.OrdinalIgnoreCase))
                    return Captions.Bearbeitung_durch_User;
                if (name.Equals("processingByAgentFailed", StringComparison.OrdinalIgnoreCase))
                    return Captions.Bearbeitung_fehlgeschlagen;
                if (name.Equals("processingByAgentPauseOn", StringComparison.OrdinalIgnoreCase))
                    return Captions.Pausebeginn;
                if (name.Equals("processingByAgentPauseOff", StringComparison.OrdinalIgnoreCase))
                    return Captions.Pausenende;
                if (name.Equals("processingByAgentFinished", StringComparison.OrdinalIgnoreCase))
                    return Captions.Bearbeitung_abgeschlossen;
                if (name.Equals("processingTakeover", StringComparison.OrdinalIgnoreCase))
                    return Captions.Weiterleitung;
                if (name.Equals("waitingForExternalRoutingDecisionStart", StringComparison.OrdinalIgnoreCase))
                    return Captions.Klassifikator_Start;
                if (name.Equals("waitingForExternalRoutingDecisionEnd", StringComparison.OrdinalIgnoreCase))
                    return Captions.Klassifikator_Ergebnis;
                if (name.Equals("processingSendWorkitemFinished", StringComparison.OrdinalIgnoreCase))
                    return Captions.Versendet;
                // Any step key not listed above is shown unchanged, so a new key from the server
                // still shows up, as its raw name.
                return name;
            }
        }

        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        public string NameofType
        {
            get { return nameofType; }
            set { nameofType = value; }
        }

        public string AcdType
        {
            get
            {
                // The case labels are qualified with Ums because, inside this class, the bare name
                // AcdType also names this string property.
                switch (acdType)
                {
                case Ums.AcdType.ART_Eingang:
                    return Captions.Eingang;
                case Ums.AcdType.ART_GRUPPE:
                    return Captions.Gruppe;
                case Ums.AcdType.ART_AGENT:
                    return Captions.User;
                default:
                    // Any stored value outside the three known members, including an out-of-range
                    // number passed to the setter, shows Captions.Fragezeichen.
                    return Captions.Fragezeichen;
                }
            }
            // The incoming string is parsed as a number and cast to the enum, so "2" stores
            // whatever member has the value 2. Convert.ToInt32 returns 0 for a null string and
            // throws FormatException for text that is not a number.
            set { acdType = (AcdType)Convert.ToInt32(value); }
        }

        public UmsFlowState UmsFlowState
        {
            get { return umsFlowState; }
            set { umsFlowState = value; }
        }

        public int IdOfType
        {
            get { return idOfType; }
            set { idOfType = value; }
        }

        public int AgentId
        {
            get { return agentId; }
            set { agentId = value; }
        }

        [UsedImplicitly]
        public string Info
        {
            get
            {
                // Without a destination group the result is "<AcdType caption> (<NameofType>)".
                // For example, a group entry named Sales gives the Gruppe caption followed by "
                // (Sales)". With a group, the three values fill the placeholders of the
                // Captions.AuditTrail_Forwarding format.
                return string.IsNullOrEmpty(takeOverDestinationGroup) 
                            ? string.Format("{0} ({1})", AcdType, NameofType) 
                            : string.Format(Captions.AuditTrail_Forwarding, AcdType, NameofType, takeOverDestinationGroup);
            }
        }

        /// <summary>
        /// This is write-only; its value is read only through Info.
        /// </summary>
        internal string TakeOverDestinationGroup
        {
            set { takeOverDestinationGroup = value; }
        }
    }
}
