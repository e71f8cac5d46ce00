using AgentClient.Core.Resources;
using AgentClient.Core.Supervisor;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Tells the agent that a supervisor now monitors him, by screen (video) or by listening in
    /// (audio).
    /// </summary>
    internal partial class FormSupervisorInfo : XtraForm
    {
        internal FormSupervisorInfo(AgentMonitoringControllerBase monitoringController, bool video)
        {
            InitializeComponent();

            Text = Captions.Supervisor_Infomeldung;
            labelInfo.Text = video ? Captions.Screenmonitoring : Captions.Audiomonitoring;
            buttonClose.Text = Captions.Ok;
        }
    }
}
