namespace AgentClient.Core.ViewProfiles
{
    /// <summary>
    /// The layouts a new agent starts with, as the dock panel saves them; each window is named by its type.
    /// </summary>
    public static partial class DefaultProfile
    {
        /// <summary>
        /// ACD agent: the call control as the document.
        /// </summary>
        private const string DefaultAcdDockPanelConfig = @"<DockPanel FormatVersion=""1.0"" DockLeftPortion=""0.25"" DockRightPortion=""0.25"" DockTopPortion=""0.25"" DockBottomPortion=""0.25"" ActiveDocumentPane=""0"" ActivePane=""0"">
  <Contents Count=""1"">
    <Content ID=""0"" PersistString=""AgentClient.App.Forms.FormCallControl"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" />
  </Contents>
  <Panes Count=""1"">
    <Pane ID=""0"" DockState=""Document"" ActiveContent=""0"">
      <Contents Count=""1""><Content ID=""0"" RefID=""0"" /></Contents>
    </Pane>
  </Panes>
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
        /// Dialer agent: the call preview and the campaign list as documents.
        /// </summary>
        private const string DefaultDialerPanelConfig = @"<DockPanel FormatVersion=""1.0"" DockLeftPortion=""0.25"" DockRightPortion=""0.25"" DockTopPortion=""0.25"" DockBottomPortion=""0.25"" ActiveDocumentPane=""0"" ActivePane=""0"">
  <Contents Count=""2"">
    <Content ID=""0"" PersistString=""AgentClient.App.Forms.FormCallPreview"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" />
    <Content ID=""1"" PersistString=""AgentClient.App.Forms.FormCampaignList"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" />
  </Contents>
  <Panes Count=""1"">
    <Pane ID=""0"" DockState=""Document"" ActiveContent=""0"">
      <Contents Count=""2""><Content ID=""0"" RefID=""0"" /><Content ID=""1"" RefID=""1"" /></Contents>
    </Pane>
  </Panes>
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
        /// Supervisor: the agent monitor as the document.
        /// </summary>
        private const string DefaultSupervisorPanelConfig = @"<DockPanel FormatVersion=""1.0"" DockLeftPortion=""0.25"" DockRightPortion=""0.25"" DockTopPortion=""0.25"" DockBottomPortion=""0.25"" ActiveDocumentPane=""0"" ActivePane=""0"">
  <Contents Count=""1"">
    <Content ID=""0"" PersistString=""AgentClient.App.Forms.FormSupervisorAgentMonitor"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" />
  </Contents>
  <Panes Count=""1"">
    <Pane ID=""0"" DockState=""Document"" ActiveContent=""0"">
      <Contents Count=""1""><Content ID=""0"" RefID=""0"" /></Contents>
    </Pane>
  </Panes>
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
    }
}
