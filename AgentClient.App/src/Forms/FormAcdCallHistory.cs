using AgentClient.Core.Acd;
using AgentClient.Core.Resources;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Contact history window; the embedded control lists the contacts and keeps its view settings.
    /// </summary>
    internal partial class FormAcdCallHistory : FormSettings
    {
        internal FormAcdCallHistory(ContactHistoryController contactHistoryController)
        {
            InitializeComponent();

            // GridView is set after InitializeComponent, once the control exists.
            GridView = acdCallHistoryControl.GridView;
            Text = Captions.Kontakthistorie;
            acdCallHistoryControl.Init(contactHistoryController);
        }

        internal bool ShowAutoReplies
        {
            get => acdCallHistoryControl.ShowAutoReplies;
            set => acdCallHistoryControl.ShowAutoReplies = value;
        }

        internal bool GroupInTimeline
        {
            get => acdCallHistoryControl.GroupInTimeline;
            set => acdCallHistoryControl.GroupInTimeline = value;
        }

        internal bool GroupInTimelineExpand
        {
            get => acdCallHistoryControl.GroupInTimelineExpand;
            set => acdCallHistoryControl.GroupInTimelineExpand = value;
        }

        internal bool LastContactExpand
        {
            get => acdCallHistoryControl.LastContactExpand;
            set => acdCallHistoryControl.LastContactExpand = value;
        }

        internal int LastContactCount
        {
            get => acdCallHistoryControl.LastContactCount;
            set => acdCallHistoryControl.LastContactCount = value;
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            acdCallHistoryControl.DeregisterEventHandler();
            base.OnFormClosed(e);
        }
    }
}
