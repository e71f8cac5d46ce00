using System;
using System.Collections.Generic;
using AgentClient.Core.Dialer.Statistic;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Lists the time the dialer agent spent in each state, cumulated over sessions or for the
    /// current login only, refreshed every second.
    /// </summary>
    internal partial class FormDialerOnlineTimeStatistic : FormSettings
    {
        private readonly OnlineTimeStatisticController controller;

        internal FormDialerOnlineTimeStatistic(OnlineTimeStatisticController controller)
        {
            InitializeComponent();
            GridView = gridView;
            this.controller = controller;

            Text = Captions.Statuszeiten;
            columnState.Caption = Captions.Status;
            columnTime.Caption = Captions.Statusdauer;
            columnPercent.Caption = Captions.Prozent;
            checkEditSinceLogin.Text = Captions.Aktuelle_Anmeldung;
            checkEditSinceLogin.Checked = !controller.CumulativeStatusTimes;

            RefreshGrid();
            timerRefresh.Start();
        }

        /// <summary>
        /// Cached times from an earlier session; they are added to the cumulated tally.
        /// </summary>
        internal Dictionary<AgentStateValue, TimeSpan> AgentOnlineTimes
        {
            set => controller.ClientCacheOnlineTimes = value;
        }

        internal Dictionary<AgentStateValue, TimeSpan> GetStatusTimesSums()
        {
            return new Dictionary<AgentStateValue, TimeSpan>(controller.StatusTimesCumulated);
        }

        private void RefreshGrid()
        {
            gridControl.DataSource = controller.AgentOnlineTimeStatistic;
        }

        private void HandleTimerTick(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void HandleSinceLoginChanged(object sender, EventArgs e)
        {
            if (checkEditSinceLogin.Checked)
                controller.ActivateStatusTimesSinceLogin();
            else
                controller.ActivateCumulativeStatusTimes();
            RefreshGrid();
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            timerRefresh.Stop();
            base.OnFormClosed(e);
        }
    }
}
