namespace AgentClient.Core.ViewProfiles
{
    /// <summary>
    /// The layouts a new agent starts with, as the dock panel saves them: all windows in one document pane,
    /// each named by its type.
    /// </summary>
    public static partial class DefaultProfile
    {
        private const string LayoutStart = @"<DockPanel FormatVersion=""1.0"" DockLeftPortion=""0.25"" DockRightPortion=""0.25"" DockTopPortion=""0.25"" DockBottomPortion=""0.25"" ActiveDocumentPane=""0"" ActivePane=""0"">";

        private const string OneWindowStart = LayoutStart + @"
  <Contents Count=""1"">
    <Content ID=""0"" PersistString=""";

        private const string OneWindowEnd = @""" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" />
  </Contents>
  <Panes Count=""1"">
    <Pane ID=""0"" DockState=""Document"" ActiveContent=""0"">
      <Contents Count=""1""><Content ID=""0"" RefID=""0"" /></Contents>
    </Pane>
  </Panes>" + LayoutEnd;

        private const string LayoutEnd = @"
  <DockWindows>
    <DockWindow ID=""0"" DockState=""Document"" ZOrderIndex=""1"">
      <NestedPanes Count=""1""><Pane ID=""0"" RefID=""0"" PrevPane=""-1"" Alignment=""Right"" Proportion=""0.5"" /></NestedPanes>
    </DockWindow>
    <DockWindow ID=""1"" DockState=""DockLeft"" ZOrderIndex=""2""><NestedPanes Count=""0"" /></DockWindow>
    <DockWindow ID=""2"" DockState=""DockRight"" ZOrderIndex=""3""><NestedPanes Count=""0"" /></DockWindow>
    <DockWindow ID=""3"" DockState=""DockTop"" ZOrderIndex=""4""><NestedPanes Count=""0"" /></DockWindow>
    <DockWindow ID=""4"" DockState=""DockBottom"" ZOrderIndex=""5""><NestedPanes Count=""0"" /></DockWindow>
  </DockWindows>
  <FloatWindows Count=""0"" />
</DockPanel>";

        /// <summary>
        /// ACD agent: the call control.
        /// </summary>
        private const string DefaultAcdDockPanelConfig = OneWindowStart + "AgentClient.App.Forms.FormCallControl" + OneWindowEnd;

        /// <summary>
        /// Dialer agent: the call preview and the campaign list.
        /// </summary>
        private const string DefaultDialerPanelConfig = LayoutStart + @"
  <Contents Count=""2"">
    <Content ID=""0"" PersistString=""AgentClient.App.Forms.FormCallPreview"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" />
    <Content ID=""1"" PersistString=""AgentClient.App.Forms.FormCampaignList"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" />
  </Contents>
  <Panes Count=""1"">
    <Pane ID=""0"" DockState=""Document"" ActiveContent=""0"">
      <Contents Count=""2""><Content ID=""0"" RefID=""0"" /><Content ID=""1"" RefID=""1"" /></Contents>
    </Pane>
  </Panes>" + LayoutEnd;

        /// <summary>
        /// Supervisor: the agent monitor.
        /// </summary>
        private const string DefaultSupervisorPanelConfig = OneWindowStart + "AgentClient.App.Forms.FormSupervisorAgentMonitor" + OneWindowEnd;
    }
}
