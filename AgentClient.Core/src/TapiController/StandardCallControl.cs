/*
 * Carries out call-control actions on a single ACD call through its TAPI call object. Every
 * operation follows the same steps. It traces the action, claims owner privilege on the TAPI call
 * so that the line lets this application act on it, and then forwards the request together with
 * the caller's callback. Call must be assigned before any operation runs, because its getter
 * throws when no call is set. Transfers choose between a blind transfer and a redirect from the
 * call's ACD state. Transfers and conferences with another AcdCall complete a consultation through
 * CompleteTransfer in the matching mode.
 */
using AgentClient.Core.Common;
using AgentClient.Core.TapiCore;
using AgentClient.CrossCutting.Logger;
using System;

namespace AgentClient.Core.TapiController
{
    public class StandardCallControl : ICallControl
    {
        private AcdCall call;
        /// <summary>
        /// The setter is public but the getter is protected, so only this class and its subclasses
        /// can read the call.
        /// </summary>
        public AcdCall Call
        {
            protected get
            {
                if (call != null)
                    return call;
                // Throwing here makes a missing call show up at the first operation rather than as
                // a failure deeper inside the TAPI layer.
                throw new NullReferenceException("AcdCall is null");
            }
            set
            {
                call = value;
            }
        }

        public virtual void Answer(AsyncCallback callback)
        {
            Logger.Trace(String.Format("{0} {1}.Answer", Call, GetType().Name));
            // The owner privilege is requested before each action, because the underlying
            // operations act on the call and may need ownership to succeed.
            Call.TapiCall.SetCallPrivilege(LINECALLPRIVILEGE.OWNER);
            Call.TapiCall.Answer(callback);
        }

        public virtual IAsyncResult Transfer(string target, int countryCode, AsyncCallback callback)
        {
            Logger.Trace(String.Format("{0} {1}.Transfer target={2}", Call, GetType().Name, target));

            Call.TapiCall.SetCallPrivilege(LINECALLPRIVILEGE.OWNER);
            // Relies on the order of the ACD_State values: at InCall_Setup or later the call is
            // blind-transferred; before that it is still offered and is redirected instead.
            if (Call.State >= ACD_State.InCall_Setup)
                return Call.TapiCall.BlindTransfer(target, countryCode, callback);
            else 
                return Call.TapiCall.Redirect(target, countryCode, callback);
        }

        public virtual IAsyncResult Transfer(AcdLine line, AsyncCallback callback)
        {
            Logger.Trace(String.Format("{0} {1}.Transfer tapiLine={2}", Call, GetType().Name, line));

            Call.TapiCall.SetCallPrivilege(LINECALLPRIVILEGE.OWNER);
            // An internal line is reached by its dialable address, with country code 0 instead of
            // a real country.
            if (Call.State >= ACD_State.InCall_Setup)
                return Call.TapiCall.BlindTransfer(line.TapiLine.DialableAddress, 0, callback);
            else
                return Call.TapiCall.Redirect(line.TapiLine.DialableAddress, 0, callback);
        }

        public virtual IAsyncResult Transfer(AcdCall destination, AsyncCallback callback)
        {
            Logger.Trace(String.Format("{0} {1}.Transfer destination={2}", Call, GetType().Name, destination));

            Call.TapiCall.SetCallPrivilege(LINECALLPRIVILEGE.OWNER);
            // Joins this call with an existing consultation call and hands the two parties over to
            // each other.
            return Call.TapiCall.CompleteTransfer(destination.TapiCall, LINETRANSFERMODE.TRANSFER, callback);
        }

        public virtual IAsyncResult Conference(AcdCall destination, AsyncCallback callback)
        {
            Logger.Trace(String.Format("{0} {1}.Transfer destination={2}", Call, GetType().Name, destination));

            Call.TapiCall.SetCallPrivilege(LINECALLPRIVILEGE.OWNER);
            // The same CompleteTransfer as above, but in conference mode this call and the
            // destination are merged into a conference.
            return Call.TapiCall.CompleteTransfer(destination.TapiCall, LINETRANSFERMODE.CONFERENCE, callback);
        }

        public IAsyncResult AddToConference(AcdCall conferee, AsyncCallback callback)
        {
            Logger.Trace(String.Format("{0} {1}.AddToConference conferee={2}", Call, GetType().Name, conferee));

            Call.TapiCall.SetCallPrivilege(LINECALLPRIVILEGE.OWNER);
            return Call.TapiCall.AddToConference(conferee.TapiCall, callback);
        }

        public IAsyncResult RemoveFromConference(AcdCall conferee, AsyncCallback callback)
        {
            Logger.Trace(String.Format("{0} {1}.AddToConference conferee={2}", Call, GetType().Name, conferee));

            Call.TapiCall.SetCallPrivilege(LINECALLPRIVILEGE.OWNER);
            return Call.TapiCall.RemoveFromConference(conferee.TapiCall, callback);
        }

        public virtual void Drop()
        {
            Logger.Trace(String.Format("{0} {1}.Drop", Call, GetType().Name));

            Call.TapiCall.SetCallPrivilege(LINECALLPRIVILEGE.OWNER);
            // Passes no callback, so the caller is not told when the drop completes.
            Call.TapiCall.Drop(null);
        }

        public virtual void Hold(AsyncCallback callback)
        {
            Logger.Trace(String.Format("{0} {1}.Hold", Call, GetType().Name));
            
            Call.TapiCall.SetCallPrivilege(LINECALLPRIVILEGE.OWNER);
            Call.TapiCall.Hold(callback);
        }

        public virtual void Unhold(AsyncCallback callback)
        {
            Logger.Trace(String.Format("{0} {1}.Unhold", Call, GetType().Name));
            
            Call.TapiCall.SetCallPrivilege(LINECALLPRIVILEGE.OWNER);
            Call.TapiCall.Unhold(callback);
        }
    }
}
