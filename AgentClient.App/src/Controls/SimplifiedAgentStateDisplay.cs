/*
 * Shows an agent's state as a headset light, a state icon and a description text. Assigning a view
 * through StateView moves the Changed subscription to that view and fills the display at once.
 * Each Changed event then reads the view's simplified state value, icon and description again,
 * first switching to the UI thread if the event was raised on another thread. GetHeadSetStateImage
 * turns the state value into one of four headset images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.Properties;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;

namespace AgentClient.App.Controls
{
    using Resources = AgentClient.App.Properties.Resources;

    /// <summary>
    /// Vereinfachte Darstellung über den Zustand eines Agents.
    /// </summary>
    internal class SimplifiedAgentStateDisplay : UserControl
    {
        /// <summary>
        /// Erstellt die vereinfachte Statusanzeige.
        /// </summary>
        internal SimplifiedAgentStateDisplay()
        {
            try
            {
                // Exceptions from building the layout are logged and not rethrown, so construction
                // carries on; the state handler checks pictureBoxAgent for this case.
                InitializeComponent();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #region Properties

        /// <summary>
        /// Null until a view is assigned; assigning null only detaches from the old view and leaves
        /// the current images and text in place.
        /// </summary>
        private AcdAgentStateView stateView;

        /// <summary>
        /// Read only inside the control; other code can only assign a view.
        /// </summary>
        internal AcdAgentStateView StateView
        {
            // The handler reads the state value through this getter and the image and text through
            // the field; both return the same view.
            private get
            {
                return stateView;
            }
            set
            {
                // Only Changed is subscribed, so this display shows no wrap-up countdown.
                if (stateView != null)
                    stateView.Changed -= OnSimplifiedAgentStateChanged;

                // The old view is detached before the field is replaced, so it no longer calls
                // into this control.
                stateView = value;

                // Wenn neue Daten null sind -> fertig.
                if (stateView == null)
                    return;

                stateView.Changed += OnSimplifiedAgentStateChanged;

                // Nach Start muss der Status einmalig gesetzt werden.
                OnSimplifiedAgentStateChanged(this, EventArgs.Empty);}
        }

        #endregion

        #region EventHandler

        private void OnSimplifiedAgentStateChanged(object sender, EventArgs args)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the raising thread until the handler has run on the UI thread.
                // There InvokeRequired is false, so the call does not loop.
                Invoke(new StandardAction<EventArgs>(OnSimplifiedAgentStateChanged), sender, args);
                return;
            }

            // The child controls are null only if InitializeComponent failed in the constructor,
            // whose exception was swallowed.
            if (pictureBoxAgent == null)
                return;

            // With no view, the last image and text stay as they are.
            if (stateView == null)
                return;

            // The headset light is updated before the state icon and the text.
            pictureBoxAgent.Image = GetHeadSetStateImage(StateView.GetSimplifiedAgentStateValue());

            // The box uses CenterImage, so the icon is centred in the 22 x 28 area and not scaled.
            pictureBoxState.Image = stateView.GetImageAgentStatus23X20();
            labelDescription.Text = stateView.GetSimplifiedStateDescription();
            
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Liefert das passende Bild für den Headset-Status.
        /// </summary>
        private static Image GetHeadSetStateImage(SimplifiedAgentStateValues stateValue)
        {
            // Green while a call is alerting, yellow during after-call work or after a failed
            // blind transfer, red while in a call. Every other value, including any added later,
            // turns the light off.
            switch (stateValue)
            {
                // For example, WrapUp reaches the yellow case below and AvailableBusyLastCall the
                // red one.
                case SimplifiedAgentStateValues.Alerting:
                case SimplifiedAgentStateValues.AlertingReady:
                    return Resources.Headset_Led_Green;
                case SimplifiedAgentStateValues.WrapUp:
                case SimplifiedAgentStateValues.AcwAfterCallExpiredTimeout:
                case SimplifiedAgentStateValues.AcwAfterCallExpiredTimeoutAvailable:
                case SimplifiedAgentStateValues.AcwOutbound:
                case SimplifiedAgentStateValues.BlindTransferFailed:
                    return Resources.Headset_Led_Yellow;
                case SimplifiedAgentStateValues.AvailableBusyLastCall:
                case SimplifiedAgentStateValues.OutboundCall:
                case SimplifiedAgentStateValues.OutboundReady:
                case SimplifiedAgentStateValues.Other:
                    return Resources.Headset_Led_Red;
                default:
                    return Resources.Headset_Led_Off;
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the view's Changed subscription is not
            // touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Three columns at 26, 66 and 8 percent hold the headset light, the text and the state
        /// icon. All three sit in the auto-sized middle row, and the two 50 percent rows around it
        /// keep that row vertically centred.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel;
        private LabelControl labelDescription;
        private PictureBox pictureBoxAgent;
        private PictureBox pictureBoxState;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimplifiedAgentStateDisplay));
            tableLayoutPanel = new TableLayoutPanel();
            labelDescription = new LabelControl();
            pictureBoxAgent = new PictureBox();
            pictureBoxState = new PictureBox();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxState)).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 26F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 66F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
            tableLayoutPanel.Controls.Add(labelDescription, 1, 1);
            tableLayoutPanel.Controls.Add(pictureBoxAgent, 0, 1);
            tableLayoutPanel.Controls.Add(pictureBoxState, 2, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Font = new Font("Microsoft Sans Serif", 8F);
            tableLayoutPanel.ForeColor = Color.Black;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel.Size = new Size(585, 39);
            tableLayoutPanel.TabIndex = 0;
            // 
            // labelDescription
            // 
            labelDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            labelDescription.AutoSize = true;
            labelDescription.Font = new Font("Microsoft Sans Serif", 8F);
            labelDescription.Location = new Point(498, 3);
            labelDescription.Name = "labelDescription";
            labelDescription.Size = new Size(37, 32);
            labelDescription.TabIndex = 0;
            labelDescription.Text = "Status";
            labelDescription.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // 
            // pictureBoxAgent
            // 
            pictureBoxAgent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            pictureBoxAgent.Image = (Image)resources.GetObject("pictureBoxAgent.Image");
            pictureBoxAgent.Location = new Point(115, 3);
            pictureBoxAgent.Margin = new Padding(5, 0, 8, 0);
            pictureBoxAgent.Name = "pictureBoxAgent";
            pictureBoxAgent.Size = new Size(29, 32);
            pictureBoxAgent.TabIndex = 1;
            pictureBoxAgent.TabStop = false;
            // 
            // pictureBoxState
            // 
            pictureBoxState.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            pictureBoxState.Image = (Image)resources.GetObject("pictureBoxState.Image");
            pictureBoxState.Location = new Point(563, 7);
            pictureBoxState.Margin = new Padding(0, 4, 0, 0);
            pictureBoxState.Name = "pictureBoxState";
            pictureBoxState.Size = new Size(22, 28);
            pictureBoxState.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBoxState.TabIndex = 2;
            pictureBoxState.TabStop = false;
            // 
            // SimplifiedAgentStateDisplay
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Font = new Font("Microsoft Sans Serif", 8F);
            ForeColor = Color.Black;
            Margin = new Padding(0);
            Name = "SimplifiedAgentStateDisplay";
            Size = new Size(585, 39);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxState)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
