/*
 * ACD line for the head number that filters incoming calls before raising NewCall. Calls with an
 * outbound, unknown, unavailable or conference origin are logged and dropped, and so are calls
 * whose caller is the line's own dialable address.
 */
using AgentClient.Core.Enums;
using AgentClient.Core.TapiCore;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.TapiController {
    public class AcdEntranceLine : AcdLine {
        public AcdEntranceLine(ITapiLine line, LineSetupInfo setupInfo) : base(line, setupInfo) {
        }

        protected override void OnNewCall(object sender, TapiCallEventArgs args) {
            ITapiCall tapiCall = args.TapiCall;
            // Bitwise test: if any of the four origin flags is set, the call is rejected.
            if ((tapiCall.Info.dwOrigin & (LINECALLORIGIN.OUTBOUND | LINECALLORIGIN.UNKNOWN | LINECALLORIGIN.UNAVAIL | LINECALLORIGIN.CONFERENCE)) == 0
                && (tapiCall.Line.DialableAddress != tapiCall.CallerId)) {
                FireNewCall(tapiCall);
            } else Logger.Warn("{0} dissimulate NewCall event of this outbound call {1}", this, tapiCall);
        }

        #region IAcdLine

        public override LineOwnerType OwnerType {
            get { return LineOwnerType.HeadNumber; }
        }

        #endregion IAcdLine
    }
}
