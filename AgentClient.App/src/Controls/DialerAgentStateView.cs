/*
 * Turns a dialer agent state into display text. Each known state maps to a fixed caption; Pause
 * includes the break reason when one with a non-empty code is given; any other state shows its
 * enum name.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Dialer.AgentStates;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;

namespace AgentClient.App.Controls
{
    internal static class DialerAgentStateView
    {
        internal static string GetAgentStateDescription(ChangeState state, BreakReason breakReason)
        {
            switch (state.Value)
            {
                case AgentStateValue.OutDialError:
                    return Captions.Dialer_konnte_Sie_nicht_erreichen;
                case AgentStateValue.Offline:
                    return Captions.Abgemeldet;
                case AgentStateValue.TelOnline:
                    return Captions.Telefonisch_angemeldet;
                case AgentStateValue.Pause:
                    if (breakReason != null && !string.IsNullOrEmpty(breakReason.Code))
                    {
                        // The whole breakReason object fills the {0} placeholder, so the text is
                        // whatever its ToString produces.
                        return string.Format(Captions.Pause_0, breakReason);
                    }
                    return Captions.Pause;
                case AgentStateValue.Online:
                    return Captions.Angemeldet_Bereit;
                case AgentStateValue.Reserved:
                    return Captions.Reserviert;
                case AgentStateValue.Preparation:
                    return Captions.Bereit_zur_Anwahl;
                case AgentStateValue.Connected:
                    return Captions.Gespräch;
                case AgentStateValue.Rework:
                    return Captions.Nachbereitung;
                case AgentStateValue.Ringing:
                    return Captions.Klingelt;
                default:
                    // Unmapped states show the raw enum member name.
                    return state.Value.ToString();
            }
        }
    }
}
