namespace AgentClient.Tests.App.Forms
{
    using System;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Dialer;
    using AgentClient.Core.Dialer.Statistic;
    using AgentClient.Core.Enums;
    using Xunit;

    /// <summary>
    /// Forms bind their buttons to a Core controller's Able... properties; the buttons follow
    /// the controller's PropertyChanged, also when the server's answer changes it on the
    /// connection's thread.
    /// </summary>
    public class BoundControllerTests
    {
        [Fact]
        public void DialerStatisticToolbarIsUnlockedByTheAnswer()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(null);
            var agent = new DialerAgent();
            var controller = new DialerStatisticController(new DialerStatisticProxy(agent, null));
            var form = new FormDialerStatistic(controller);
            try
            {
                form.Show();
                // Opening the form asks for today's statistic, which locks the toolbar until the answer.
                Assert.False(controller.AbleToRequestAgentResultStatistic);
                StandInSession.PumpUntil(() => !form.AbleToRefreshAgentResultStatistic, "toolbar not locked");

                // The server answers the request with a general response on the connection's thread.
                var answer = new Thread(() => typeof(Agent).GetMethod("OnMessageReceived", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(agent, new object[] { null, new GeneralResponse(ResponseCode.UnknownError, PowerMessageId.DialerAgentResultStatisticResponse, 0, string.Empty) }));
                answer.Start();
                answer.Join();
                StandInSession.PumpUntil(() => form.AbleToRefreshAgentResultStatistic, "toolbar not unlocked");
            }
            finally
            {
                form.Close();
                WindowsFormsSynchronizationContext.AutoInstall = true;
            }
        }
    }
}
