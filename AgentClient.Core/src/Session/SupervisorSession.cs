/*
 * Serves as the supervisor base session. It keeps a typed reference to the supervisor and a
 * supervisor controller that derived sessions assign, and it always lets the client exit. Chat
 * controllers and the auto-answer setting both go through that controller.
 */
using AgentClient.Core.Supervisor;
using AgentClient.Core.ViewProfiles;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Session
{
    public abstract class SupervisorSession : Session
    {
        [ExtendFieldLog]
        private readonly Supervisor.Supervisor agent;

        [ExtendFieldLog]
        private SupervisorControllerBase supervisorController;

        protected SupervisorSession(Supervisor.Supervisor agent, LicenseType licenseType)
            : base(agent, licenseType)
        {
            this.agent = agent;
        }

        public override bool AbleToExitClient
        {
            get { return true; }
        }

        public abstract ViewProfileController ViewProfileController { get; }

        public SupervisorControllerBase SupervisorController
        {
            get { return supervisorController; }
            protected set { supervisorController = value; }
        }

        public Supervisor.Supervisor Supervisor
        {
            get { return agent; }
        }

        ///<summary>Gets or sets whether the incoming call of the agent should be answered automatically.</summary>
        public bool VoIpAutoCallAnswer
        {
            // Reads and writes through SupervisorController, so a controller must be assigned
            // first, as the derived constructors do.
            get { return SupervisorController.VoIpAutoCallAnswer; }
            set { SupervisorController.VoIpAutoCallAnswer = value; }
        }

        public ChatController CreateChatController(BasicAgentInformation senderInformation)
        {
            // Each call builds a new chat controller bound to the supervisor and to the controller
            // present at that moment.
            return new ChatController(this.agent, supervisorController, senderInformation);
        }
    }
}
