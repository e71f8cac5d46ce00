namespace AgentClient.Tests.Dialer
{
    using System.Diagnostics;
    using System.Linq;
    using AgentClient.Tests.App;
    using AgentClient.App.Forms;
    using AgentClient.Core.Dialer;
    using AgentClient.Core.Dialer.ToGo;
    using Xunit;

    /// <summary>The dialer's call form for an offered data set, opened as the main window opens it.</summary>
    public partial class DialerTests
    {
        [Fact]
        public void CallFormGivesThePhoneNumbersTheirRoom()
        {
            NewCallContext offered = null;
            this.session.NewCallController.NewCallAnnounced += (sender, args) => offered = args.NewCallContext;
            this.session.StateController.MakeOutDial();
            StandInSession.PumpUntil(() => offered?.CampaignConfig != null, "no data set offered");

            using (var form = new FormCall(offered, this.session, StandInSession.Info))
            {
                form.SuspendAllLayout();
                form.SetWindowSize(new FormPositionHandler());
                form.Show();
                form.ResumeAllLayout();
                var phone = form.Controls.Find("phoneNumberDomain", true).Single();
                StandInSession.PumpUntil(() => phone.Height >= 30, $"phone numbers {phone.Bounds} high");

                // The optional data's error icons draw once on their timer (250 ms); under Mono that tick throws once the form is gone.
                var shown = Stopwatch.StartNew();
                StandInSession.PumpUntil(() => shown.ElapsedMilliseconds > 500, "no time passed");
            }
        }
    }
}
