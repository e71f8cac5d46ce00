using System;
using System.Windows.Forms;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Hands a dialer call to one of the campaign's quick dials: an inquiry first (warm), or
    /// straight away (blind). After an inquiry the agent completes the transfer or returns to the
    /// customer. Keys pressed here go on to the call window through KeyPressedEvent.
    /// </summary>
    internal partial class FormDialerCallTransfer : XtraForm
    {
        private readonly NewCallContext context;

        internal FormDialerCallTransfer(NewCallContext context)
        {
            InitializeComponent();
            this.context = context;

            Text = Captions.Weitervermittlung;
            buttonInquiry.Text = Captions.Rückfrage;
            buttonBlind.Text = Captions.Blind_weiterleiten;
            buttonCommit.Text = Captions.Vermitteln;
            buttonReconnect.Text = Captions.Zurück;
            buttonClose.Text = Captions.Abbrechen;

            listBoxQuickDials.DisplayMember = nameof(QuickDial.DescriptionLong);
            foreach (var quickDial in context.CampaignConfig.QuickDials)
                listBoxQuickDials.Items.Add(quickDial);
            if (listBoxQuickDials.Items.Count > 0)
                listBoxQuickDials.SelectedIndex = 0;

            context.StateController.TakeoverResponseReceived += HandleTakeoverResponseReceived;
            SetTakeoverState(TakeOverStateValues.None);
        }

        internal event EventHandler<Keys> KeyPressedEvent;

        private QuickDial SelectedQuickDial => listBoxQuickDials.SelectedItem as QuickDial;

        private void SetTakeoverState(TakeOverStateValues state)
        {
            // While an inquiry is running only completing or returning is offered.
            bool inquiryRunning = state == TakeOverStateValues.Warm;
            listBoxQuickDials.Enabled = buttonInquiry.Enabled = buttonBlind.Enabled = !inquiryRunning;
            buttonCommit.Enabled = buttonReconnect.Enabled = inquiryRunning;
        }

        private void HandleTakeoverResponseReceived(object sender, TakeoverResponseEventArgs args)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => HandleTakeoverResponseReceived(sender, args)));
                return;
            }
            SetTakeoverState(args.TakeoverResponse.State);
        }

        private void HandleButtonInquiryClick(object sender, EventArgs e)
        {
            if (SelectedQuickDial == null) return;
            context.StateController.TakeoverRequest(false, SelectedQuickDial);
        }

        private void HandleButtonBlindClick(object sender, EventArgs e)
        {
            if (SelectedQuickDial == null) return;
            context.StateController.TakeoverRequest(true, SelectedQuickDial);
            Close();
        }

        private void HandleButtonCommitClick(object sender, EventArgs e)
        {
            context.StateController.TakeoverCommit();
            Close();
        }

        private void HandleButtonReconnectClick(object sender, EventArgs e)
        {
            context.StateController.TakeoverReconnect();
            SetTakeoverState(TakeOverStateValues.Reconnect);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                KeyPressedEvent?.Invoke(this, keyData);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            context.StateController.TakeoverResponseReceived -= HandleTakeoverResponseReceived;
            base.OnFormClosed(e);
        }
    }
}
