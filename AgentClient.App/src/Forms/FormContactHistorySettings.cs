using System;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// The settings of the contact history view, shown as the drop-down of its settings button
    /// through PopupControlContainer. Each change, whether by the user or by a setter, raises its
    /// event.
    /// </summary>
    internal partial class FormContactHistorySettings : XtraForm
    {
        public FormContactHistorySettings()
        {
            InitializeComponent();

            checkEditGroupInTimeline.Text = Captions.FormContactHistorySettings_Gruppierung_in_Zeiträume__Heute__Gestern__letzte_Woche__etc__;
            checkEditGroupInTimelineExpand.Text = Captions.FormContactHistorySettings_Gruppen_in_der_Detailansicht_anzeigen;
            checkEditLastContactExpand.Text = Captions.FormContactHistorySettings_Letzte_Kontakte_in_der_Detailansicht_anzeigen;
            labelLastContactCount.Text = Captions.FormContactHistorySettings_Anzahl_der_letzten_Kontakte;
        }

        internal event EventHandler<BoolEventArgs> GroupTimeScalesChanged;

        internal event EventHandler<BoolEventArgs> ExpandGroupTimeScalesChanged;

        internal event EventHandler<BoolEventArgs> ExpandLastContactsChanged;

        internal event EventHandler<IntegerEventArgs> ExpandLastContactsCountChanged;

        internal PopupControlContainer PopupControlContainer => popupControlContainer;

        internal bool GroupInTimeline
        {
            get => checkEditGroupInTimeline.Checked;
            set => checkEditGroupInTimeline.Checked = value;
        }

        internal bool GroupInTimelineExpand
        {
            get => checkEditGroupInTimelineExpand.Checked;
            set => checkEditGroupInTimelineExpand.Checked = value;
        }

        internal bool LastContactExpand
        {
            get => checkEditLastContactExpand.Checked;
            set => checkEditLastContactExpand.Checked = value;
        }

        internal int LastContactCount
        {
            get => (int)spinEditLastContactCount.Value;
            set => spinEditLastContactCount.Value = value;
        }

        private void HandleGroupInTimelineChanged(object sender, EventArgs e)
        {
            // Expanding the groups only means something while the history is grouped.
            checkEditGroupInTimelineExpand.Enabled = checkEditGroupInTimeline.Checked;
            GroupTimeScalesChanged?.Invoke(this, new BoolEventArgs(checkEditGroupInTimeline.Checked));
        }

        private void HandleGroupInTimelineExpandChanged(object sender, EventArgs e)
        {
            ExpandGroupTimeScalesChanged?.Invoke(this, new BoolEventArgs(checkEditGroupInTimelineExpand.Checked));
        }

        private void HandleLastContactExpandChanged(object sender, EventArgs e)
        {
            spinEditLastContactCount.Enabled = checkEditLastContactExpand.Checked;
            ExpandLastContactsChanged?.Invoke(this, new BoolEventArgs(checkEditLastContactExpand.Checked));
        }

        private void HandleLastContactCountChanged(object sender, EventArgs e)
        {
            ExpandLastContactsCountChanged?.Invoke(this, new IntegerEventArgs(LastContactCount));
        }
    }
}
