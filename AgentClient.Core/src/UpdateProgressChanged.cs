/*
 * Progress callback that takes System.Deployment DeploymentProgressChangedEventArgs for ClickOnce
 * updates.
 */
using System.Deployment.Application;

namespace AgentClient.Core
{
    public delegate void UpdateProgressChanged(object sender, DeploymentProgressChangedEventArgs e);
}
