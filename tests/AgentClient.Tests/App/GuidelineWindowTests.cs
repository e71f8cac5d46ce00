namespace AgentClient.Tests.App
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using AgentClient.App.Forms;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Guideline;
    using AgentClient.CrossCutting;
    using Xunit;

    /// <summary>
    /// The guideline window for a call, as the dialer's call form opens it: the call's guideline,
    /// read by the client's own parser from a server answer, shows its first page with room for
    /// its answer fields.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class GuidelineWindowTests
    {
        private static readonly char[] S = GlobalConstantValues.MessageSeparator;

        /// <summary>The call and the guideline controller in one, as the dialer's call context is.</summary>
        private sealed class Call : IGuidedCall, IGuidelineController
        {
            private readonly Guideline guideline;

            public Call(Guideline guideline, GuidelineInfo info)
            {
                this.guideline = guideline;
                this.AvailableGuidlineInfos = new List<GuidelineInfo> { info };
            }

            public event GuidelineEventHandler GuidelineUpdated { add { } remove { } }

            public event GuidelineConfigurationHandler GuidelineConfigurationChanged { add { } remove { } }

            public int Node => 1;

            public int CallId => 1;

            public int AutoGuidelineId => 0;

            public IList<GuidelineInfo> AvailableGuidlineInfos { get; }

            public bool GuidelineSaved { get; set; }

            public IEnumerable<GuidelineInfo> GuidelineInfos => this.AvailableGuidlineInfos;

            public bool PreviewFeatured => false;

            public bool GuidelineSaveNotBeforeComplete => false;

            public Guideline GetGuideline(int guidelineId) => this.guideline;

            public void ReloadGuideline(int guidelineId)
            {
            }

            public void UpdateGuidelineResult(IGuidedCall call, GuidelineResult guidelineResult)
            {
            }
        }

        [Fact]
        public void PageShowsItsAnswerFieldsWithRoomToTypeIn()
        {
            // GuidelineResponse: 0 S1 id S2 name S2 topicality S2 page; a page: id S4 name S4 elements(S5) S4 description S4 decision S4 next S4 design;
            // an element: id S6 text S6 required S6 type S6 options(S7); a text box's options: format maxLength lines ...
            var info = string.Join(S[6].ToString(), "1", "Bitte Kundennummer erfragen", "0", "0", string.Empty);
            var textBox = string.Join(S[6].ToString(), "2", "Kundennummer", "1", "1", string.Join(S[7].ToString(), "0", "20", "1", "0", "0", "0", "0", "0", string.Empty, string.Empty));
            var note = string.Join(S[6].ToString(), "3", "Anliegen", "0", "1", string.Join(S[7].ToString(), "0", "200", "3", "0", "0", "0", "0", "0", string.Empty, string.Empty));
            var pageData = string.Join(S[4].ToString(), "1", "Erste Seite", string.Join(S[5].ToString(), info, textBox, note), "Beschreibung", "0", "0", "1");
            var data = "0" + S[1] + string.Join(S[2].ToString(), "7", "Bestellung", "2026-12-13 10:00:00", pageData);
            var response = new GuidelineResponse(new PowerHeader(PowerMessageId.GuidelineResponse), data);
            var call = new Call(response.GuideLine, new GuidelineInfo(7, "Bestellung", new DateTime(2026, 12, 13), 1));

            using (Form form = new FormGuideline(call, call, new Dictionary<int, string>()))
            {
                form.Show();
                var page = form.Controls.Find("panelPage", true).Single();
                List<TextBox> Fields() => Descendants(page).OfType<TextBox>().Where(t => t.Visible).ToList();
                StandInSession.PumpUntil(() => Fields().Count == 2, "answer fields not shown");
                var fields = Fields();
                var area = page.RectangleToScreen(page.ClientRectangle);
                foreach (var field in fields)
                {
                    var bounds = field.RectangleToScreen(field.ClientRectangle);
                    Assert.True(bounds.Width > 150 && area.Contains(bounds), $"field {bounds} outside the page {area}");
                }

                fields[0].Focus();
                fields[0].Text = "K-1001";
                Assert.Equal("K-1001", fields[0].Text);
            }
        }

        private static IEnumerable<Control> Descendants(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
    }
}
