namespace AgentClient.Tests.Dialer
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Forms;
    using AgentClient.Tests.App;
    using AgentClient.App.Forms;
    using AgentClient.Core.Dialer;
    using AgentClient.Core.Dialer.ToGo;
    using AgentClient.Core.Enums;
    using DevExpress.XtraBars;
    using Xunit;

    /// <summary>The dialer's call form for an offered data set, opened as the main window opens it.</summary>
    public partial class DialerTests
    {
        [Fact]
        public void CallFormGivesThePhoneNumbersTheirRoom()
        {
            using (var form = ShowCallForm(this.Offer()))
            {
                var phone = form.Controls.Find("phoneNumberDomain", true).Single();
                StandInSession.PumpUntil(() => phone.Height >= 30, $"phone numbers {phone.Bounds} high");
                WaitForTheOptionalDataTimer();
            }
        }

        [Fact]
        public void CallFormShowsTheOptionalDataOfTheDataSet()
        {
            using (var form = ShowCallForm(this.Offer()))
            {
                // Data set 1001's optional data, captioned as campaign 501's fields.
                var optional = All(form.Controls.Find("optionalDataDomain", true).Single()).ToList();
                Assert.Contains(optional.OfType<TextBoxBase>(), c => c.Text == "Garden furniture" && !c.ReadOnly);
                Assert.Contains(optional.OfType<Label>(), c => c.Text.StartsWith("Product interest"));
                WaitForTheOptionalDataTimer();
            }
        }

        [Fact]
        public void CallFormShowsTheStateAndItsRunningTimes()
        {
            using (var form = ShowCallForm(this.Offer()))
            {
                Control Label(string name) => form.Controls.Find(name, true).Single();
                StandInSession.PumpUntil(() => Label("labelContextState").Text == AgentClient.Core.Resources.Captions.Bereit_zur_Anwahl, "state not shown");
                // The times come on the form's 500 ms timer, for the dialer's own data sets too.
                StandInSession.PumpUntil(() => Label("labelWrapUpDuration").Text == "00:00:00" && Label("labelPreWorkTime").Text.Length == 8, "times not shown");
                WaitForTheOptionalDataTimer();
            }
        }

        [Fact]
        public void NewDataSetIsFilledInOnTheCallFormAndKept()
        {
            NewCallContext added = null;
            this.session.NewCallController.NewCallAnnounced += (sender, args) => added = args.NewCallContext;
            this.session.NewCallController.AddNewDataSet(501, "0305556667", Service.OM);
            StandInSession.PumpUntil(() => added?.CampaignConfig != null, "added data set not opened");

            using (var form = ShowCallForm(added))
            {
                // The last name's box, editable as campaigns.txt makes data sets.
                var lastName = All(form).OfType<TextBoxBase>()
                    .Single(c => (c.Tag as FixDataFieldConfig)?.FixFieldDataBaseId == FixFieldDataBaseId.Nachname);
                Assert.False(lastName.ReadOnly);
                lastName.Text = "Neumann";
                // Spring Sale's required optional field, filled as the form asks before Beenden.
                All(form).OfType<TextBoxBase>().Single(c => (c.Tag as OptDataFieldConfig)?.Caption == "Product interest").Text = "Lounge set";
                added.ResultCode = added.CampaignConfig.ResultCodes["OK"];
                added.WrapUp(false);
                StandInSession.PumpUntil(() => this.log.ToString().Contains("-> WrapUpResponse " + added.ToGoId), "no wrap-up answer");
                Assert.Contains("Neumann: OK", this.standIn.Command("datasets 501"));
                WaitForTheOptionalDataTimer();
            }
        }

        [Fact]
        public void EmptyRequiredFieldsLeaveTheCallFormIncomplete()
        {
            var offered = this.Offer();
            using (var form = ShowCallForm(offered))
            {
                // Spring Sale requires the last name (its required line) and Product interest (its field line); data set 1001 has both.
                var boxes = All(form).OfType<TextBoxBase>().ToList();
                var lastName = boxes.Single(c => (c.Tag as FixDataFieldConfig)?.FixFieldDataBaseId == FixFieldDataBaseId.Nachname);
                var interest = boxes.Single(c => (c.Tag as OptDataFieldConfig)?.Caption == "Product interest");
                form.CurrentResultCode = offered.CampaignConfig.ResultCodes["NI"];
                StandInSession.PumpUntil(() => form.IsCompleted, "the filled data set is refused");
                lastName.Text = string.Empty;
                StandInSession.PumpUntil(() => !form.IsCompleted, "an empty last name is taken");
                lastName.Text = "Meier";
                StandInSession.PumpUntil(() => form.IsCompleted, "the last name is refused");
                interest.Text = string.Empty;
                StandInSession.PumpUntil(() => !form.IsCompleted, "an empty Product interest is taken");
                WaitForTheOptionalDataTimer();
            }
        }

        [Fact]
        public void CallFormAtItsOpeningSizeShowsAuflegenInACallAndEndsTheCallWithIt()
        {
            var offered = this.Offer();
            using (var form = ShowCallForm(offered))
            {
                offered.DialNow();
                StandInSession.PumpUntil(() => this.State == AgentStateValue.Connected, "not connected");
                // The in-call bar wraps what does not fit beside the others at the form's width (922 px).
                var caption = StandInSession.Field<BarButtonItem>(form, "buttonHangUp").Caption;
                var hangUp = All(form).OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).Single(item => item.Text == caption);
                StandInSession.PumpUntil(() => hangUp.Placement == ToolStripItemPlacement.Main && hangUp.Owner.ClientRectangle.Contains(hangUp.Bounds)
                    && hangUp.Owner.Parent.ClientRectangle.Contains(hangUp.Owner.Bounds), $"Auflegen at {hangUp.Bounds} ({hangUp.Placement}) in {hangUp.Owner.Bounds} of a {form.Size} form");
                hangUp.PerformClick();
                StandInSession.PumpUntil(() => this.log.ToString().Contains("<- HangUp 101|") && this.State == AgentStateValue.Rework, "call not ended");
                WaitForTheOptionalDataTimer();
            }
        }

        private FormCall ShowCallForm(NewCallContext context)
        {
            var form = new FormCall(context, this.session, StandInSession.Info);
            form.SuspendAllLayout();
            form.SetWindowSize(new FormPositionHandler());
            form.Show();
            form.ResumeAllLayout();
            return form;
        }

        private static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>The optional data's error icons draw once on their timer (250 ms); under Mono that tick throws once the form is gone.</summary>
        private static void WaitForTheOptionalDataTimer()
        {
            var shown = Stopwatch.StartNew();
            StandInSession.PumpUntil(() => shown.ElapsedMilliseconds > 500, "no time passed");
        }
    }
}
