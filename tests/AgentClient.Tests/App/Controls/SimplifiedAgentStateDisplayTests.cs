namespace AgentClient.Tests.App.Controls
{
    using System;
    using System.Reflection;
    using AgentClient.App.Controls;
    using Xunit;

    public class SimplifiedAgentStateDisplayTests
    {
        [Fact]
        public void AChangeThatArrivesAfterTheViewWasRemovedLeavesTheDisplay()
        {
            using (var display = new SimplifiedAgentStateDisplay())
            {
                display.StateView = null;

                // The view's Changed, marshalled from another thread, runs only now.
                typeof(SimplifiedAgentStateDisplay).GetMethod("OnSimplifiedAgentStateChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(display, new object[] { null, EventArgs.Empty });
            }
        }
    }
}
