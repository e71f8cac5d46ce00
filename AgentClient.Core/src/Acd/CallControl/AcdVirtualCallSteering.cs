/*
 * Implements the same call-steering interface as the TAPI variant, but without a local phone line.
 * Each command is sent to the ACD server as a command message for the agent, and PrepareReady only
 * logs. No number check happens here: BlindTransfer and MakeInquiryCall pass the setup information
 * on as given.
 */
using System;
using AgentClient.Core.Acd.Commands;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.CallControl
{
    internal class AcdVirtualCallSteering : IAcdCallSteering
    {
        private AcdAgent agent;
        private Call call;

        /// <summary>
        /// The empty default delegate means raising the event never hits null; this class never
        /// raises it.
        /// </summary>
        public event EventHandler<OutboundErrorEventArgs> OutboundError = delegate { };

        public AcdVirtualCallSteering(AcdAgent agent, Call call)
        {
            this.agent = agent;
            this.call = call;
        }

        public void PrepareReady()
        {
            Logger.Debug("AcdVirtualCallSteering PrepareReady CallId={0}", this.call.CallId);
        }

        public void Back()
        {
            Logger.Debug("AcdVirtualCallSteering Back CallId={0}", this.call.CallId);
            this.agent.Send(new CommandBack(this.agent.GetAgentId));
        }

        public void CreateConference()
        {
            Logger.Debug("AcdVirtualCallSteering CreateConference CallId={0}", this.call.CallId);
            this.agent.Send(new CommandConference(this.agent.GetAgentId));
        }

        public void HangUp()
        {
            Logger.Debug("AcdVirtualCallSteering HangUp CallId={0}", this.call.CallId);
            this.agent.Send(new CommandHangUp(this.agent.GetAgentId));
        }

        public void PutOnHold()
        {
            Logger.Debug("AcdVirtualCallSteering PutOnHold CallId={0}", this.call.CallId);
            this.agent.Send(new CommandPutOnHold(this.agent.GetAgentId));
        }

        public void StartMute()
        {
            Logger.Debug("AcdVirtualCallSteering StartMute CallId={0}", this.call.CallId);
            this.agent.Send(new CommandMuteStart(this.agent.GetAgentId));
        }

        public void StopMute()
        {
            Logger.Debug("AcdVirtualCallSteering StopMute CallId={0}", this.call.CallId);
            this.agent.Send(new CommandMuteStop(this.agent.GetAgentId));
        }

        public void Transfer()
        {
            Logger.Debug("AcdVirtualCallSteering Transfer CallId={0}", this.call.CallId);
            this.agent.Send(new CommandTransfer(this.agent.GetAgentId));
        }

        public void Consult()
        {            
            Logger.Debug("AcdVirtualCallSteering Consult CallId={0}", this.call.CallId);
            // Unlike the TAPI variant, which merges the inquiry into a conference, consulting here
            // asks the server to start a phantom call conference.
            this.agent.Send(new AcdStartPhantomCallConference(this.agent.GetAgentId));
        }

        public void BlindTransfer(CallSetupInformation callSetupInformation)
        {
            Logger.Debug("AcdVirtualCallSteering BlindTransfer CallId={0}", this.call.CallId);
            this.agent.Send(new BlindTransfer(this.agent.GetAgentId, callSetupInformation));
        }

        public void MakeInquiryCall(CallSetupInformation callSetupInformation)
        {
            Logger.Debug("AcdVirtualCallSteering MakeInquiryCall CallId={0}", this.call.CallId);
            // The Virtual mode tells the receiver that this inquiry is not placed through a local
            // TAPI line.
            this.agent.Send(new CommandMakeInquiry(agent.GetAgentId, callSetupInformation, AcdOutboundCallMode.Virtual));
            // Phase-2 information follows the inquiry command right away, as in the TAPI variant.
            if (this.call.IsPhase2)
            {
                this.agent.Send(new SendAdditonalInquiryInformation(agent.GetAgentId, this.agent.Name, callSetupInformation.GroupId, callSetupInformation.Group.Name, callSetupInformation.GetInformationForConsultAgent));
            }
            
        }

        /// <summary>
        /// After Dispose, any command fails with a NullReferenceException, since agent and call are
        /// null.
        /// </summary>
        public void Dispose()
        {
            this.agent = null;
            this.call = null;
        }
    }
}
