// Stand-in for the ClickOnce deployment API (System.Deployment.Application), which Mono ships
// empty: the members AgentClient calls. The client here is started from its folder, never from a
// network deployment, so IsNetworkDeployed is false and CurrentDeployment throws
// InvalidDeploymentException, as the framework does for such an application.
using System;
using System.ComponentModel;

namespace System.Deployment.Application
{
    public delegate void CheckForUpdateCompletedEventHandler(object sender, CheckForUpdateCompletedEventArgs e);

    public delegate void DeploymentProgressChangedEventHandler(object sender, DeploymentProgressChangedEventArgs e);

    public sealed class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        public event CheckForUpdateCompletedEventHandler CheckForUpdateCompleted;

        public event DeploymentProgressChangedEventHandler CheckForUpdateProgressChanged;

        public event AsyncCompletedEventHandler UpdateCompleted;

        public static bool IsNetworkDeployed => false;

        public static ApplicationDeployment CurrentDeployment => throw new InvalidDeploymentException("Application is not network deployed.");

        public DateTime TimeOfLastUpdateCheck { get; private set; }

        public bool CheckForUpdate() => false;

        public void CheckForUpdateAsync()
        {
        }

        public void UpdateAsync()
        {
        }

        public void UpdateAsyncCancel()
        {
        }
    }

    public class InvalidDeploymentException : SystemException
    {
        public InvalidDeploymentException(string message) : base(message)
        {
        }
    }

    public class CheckForUpdateCompletedEventArgs : AsyncCompletedEventArgs
    {
        private CheckForUpdateCompletedEventArgs() : base(null, false, null)
        {
        }

        public bool UpdateAvailable { get; }

        public Version AvailableVersion { get; }
    }

    public class DeploymentProgressChangedEventArgs : ProgressChangedEventArgs
    {
        private DeploymentProgressChangedEventArgs() : base(0, null)
        {
        }
    }
}
