namespace AgentClient.Tests.Docking
{
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using DockPanelTheme;
    using WeifenLuo.WinFormsUI.Docking;
    using Xunit;

    public class DockPanelLayoutTests
    {
        // A layout as DockPanel.SaveAsXml writes it: two document panes split one above the
        // other, and a pane docked left.
        private const string Layout = @"<DockPanel FormatVersion=""1.0"" DockLeftPortion=""0.25"" DockRightPortion=""0.25"" DockTopPortion=""0.25"" DockBottomPortion=""0.25"" ActiveDocumentPane=""0"" ActivePane=""0"">
  <Contents Count=""4"">
    <Content ID=""0"" PersistString=""Calls"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" />
    <Content ID=""1"" PersistString=""Campaigns"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" />
    <Content ID=""2"" PersistString=""Preview"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" />
    <Content ID=""3"" PersistString=""Agents"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" />
  </Contents>
  <Panes Count=""3"">
    <Pane ID=""0"" DockState=""Document"" ActiveContent=""1"">
      <Contents Count=""2""><Content ID=""0"" RefID=""0"" /><Content ID=""1"" RefID=""1"" /></Contents>
    </Pane>
    <Pane ID=""1"" DockState=""Document"" ActiveContent=""2"">
      <Contents Count=""1""><Content ID=""0"" RefID=""2"" /></Contents>
    </Pane>
    <Pane ID=""2"" DockState=""DockLeft"" ActiveContent=""3"">
      <Contents Count=""1""><Content ID=""0"" RefID=""3"" /></Contents>
    </Pane>
  </Panes>
  <DockWindows>
    <DockWindow ID=""0"" DockState=""Document"" ZOrderIndex=""1"">
      <NestedPanes Count=""2"">
        <Pane ID=""0"" RefID=""0"" PrevPane=""-1"" Alignment=""Right"" Proportion=""0.5"" />
        <Pane ID=""1"" RefID=""1"" PrevPane=""0"" Alignment=""Bottom"" Proportion=""0.5"" />
      </NestedPanes>
    </DockWindow>
    <DockWindow ID=""1"" DockState=""DockLeft"" ZOrderIndex=""2"">
      <NestedPanes Count=""1""><Pane ID=""0"" RefID=""2"" PrevPane=""-1"" Alignment=""Right"" Proportion=""0.5"" /></NestedPanes>
    </DockWindow>
    <DockWindow ID=""2"" DockState=""DockRight"" ZOrderIndex=""3""><NestedPanes Count=""0"" /></DockWindow>
    <DockWindow ID=""3"" DockState=""DockTop"" ZOrderIndex=""4""><NestedPanes Count=""0"" /></DockWindow>
    <DockWindow ID=""4"" DockState=""DockBottom"" ZOrderIndex=""5""><NestedPanes Count=""0"" /></DockWindow>
  </DockWindows>
  <FloatWindows Count=""0"" />
</DockPanel>";

        [Fact]
        public void ThemedPanelShowsContentDockedFloatingAndAutoHidden()
        {
            using (var form = new Form())
            {
                var panel = ShowPanel(form);
                var document = new View("Calls");
                document.Show(panel, DockState.Document);
                var left = new View("Agents");
                left.Show(panel, DockState.DockLeft);
                var floating = new View("Preview");
                floating.Show(panel, DockState.Float);
                var hidden = new View("Campaigns");
                hidden.Show(panel, DockState.DockBottomAutoHide);
                panel.ActiveAutoHideContent = hidden;
                Application.DoEvents();

                Assert.All(new[] { document, left, floating, hidden }, view => Assert.True(view.Visible && view.Width > 0 && view.Height > 0, view.Text));
                Assert.Equal(DockState.DockLeft, left.DockState);
                Assert.True(floating.Pane.IsFloat);
                Assert.True(hidden.Pane.IsAutoHide);
            }
        }

        [Fact]
        public void LoadingLayoutXmlPutsEachContentWhereTheXmlSays()
        {
            using (var form = new Form())
            {
                var panel = ShowPanel(form);
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(Layout)))
                {
                    panel.LoadFromXml(stream, persistString => new View(persistString));
                }
                Application.DoEvents();
                var views = panel.Contents.Cast<View>().ToDictionary(view => view.Text);

                Assert.Equal(4, views.Count);
                Assert.Same(views["Calls"].Pane, views["Campaigns"].Pane);
                Assert.Same(views["Campaigns"], views["Calls"].Pane.ActiveContent);
                Assert.Equal(DockState.Document, views["Preview"].DockState);
                Assert.NotSame(views["Calls"].Pane, views["Preview"].Pane);
                Assert.True(views["Preview"].Pane.Top > views["Calls"].Pane.Top);
                Assert.Equal(DockState.DockLeft, views["Agents"].DockState);
            }
        }

        private static DockPanel ShowPanel(Form form)
        {
            var panel = new DockPanel { Dock = DockStyle.Fill, Theme = new PlainTheme() };
            form.Controls.Add(panel);
            form.Show();
            return panel;
        }

        private sealed class View : DockContent
        {
            public View(string persistString)
            {
                this.Text = persistString;
            }

            protected override string GetPersistString()
            {
                return this.Text;
            }
        }
    }
}
