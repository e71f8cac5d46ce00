using System;

namespace AgentClient.App.ToolStrips
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using AgentClient.Core.Acd.AgentCallHistory;
    using AgentClient.Core.Acd.CallControl;
    using AgentClient.App.Controls;

    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class AgentCallHistoryToolStripButton : ToolStripSplitButton
    {
        private readonly ToolStripAgentCallHistoryControl toolStripAgentCallHistoryControl;

        internal AgentCallHistoryToolStripButton()
        {
            toolStripAgentCallHistoryControl = new ToolStripAgentCallHistoryControl();
            toolStripAgentCallHistoryControl.Margin = new Padding(0);
            toolStripAgentCallHistoryControl.Padding = new Padding(0);

            this.DropDown = new ToolStripDropDown();
            this.DropDown.Items.Clear();

            this.AutoSize = true;
            this.DropDown.Closing += HandleClosing;

            toolStripAgentCallHistoryControl.ContextMenuStripClosed += new EventHandler(HandleDropDownClosed);
            this.DropDown.Opening += new System.ComponentModel.CancelEventHandler(HandleDropDownOpening);
            this.DropDown.Opened += HandleDropDownOpened;

            VisibleChanged += HandleVisibleChanged;
        }

        internal Size AgentCallHistorySize
        {
            get { return toolStripAgentCallHistoryControl.AgentCallHistorySize; }
            set { toolStripAgentCallHistoryControl.AgentCallHistorySize = value; }
        }

        internal void Init(AgentCallHistoryController agentCallHistoryController, IMakeCall makeCall)
        {
            toolStripAgentCallHistoryControl.Init(agentCallHistoryController, makeCall);
            this.DropDown.Items.Add(toolStripAgentCallHistoryControl);
        }

        private void HandleClosing(object sender, ToolStripDropDownClosingEventArgs args)
        {
            if (toolStripAgentCallHistoryControl.DisableDropDownClosing)
            {
                args.Cancel = true;
            }
        }

        private void HandleDropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Drawing.Rectangle workingArea = Screen.FromPoint(DropDownLocation).WorkingArea;

            if (AgentCallHistorySize.Height > workingArea.Height)
                AgentCallHistorySize = new Size(AgentCallHistorySize.Width, workingArea.Height);
            if (AgentCallHistorySize.Width > workingArea.Width)
                AgentCallHistorySize = new Size(workingArea.Width, AgentCallHistorySize.Height);
        }

        private void HandleDropDownOpened(object sender, EventArgs args)
        {
            toolStripAgentCallHistoryControl.SetFocus();
        }
        private void HandleDropDownClosed(object sender, EventArgs e)
        {
            Point controlCoords = Cursor.Position;
            controlCoords = this.DropDown.PointToClient(controlCoords);
            if (!this.DropDown.ClientRectangle.Contains(controlCoords))
                this.DropDown.Close();
            else {
                this.DropDown.Show();
            }
            
        }

        private void HandleVisibleChanged(object sender, EventArgs args)
        {
            toolStripAgentCallHistoryControl.ChangeEventHandler(Visible);
        }

        internal void Clear()
        {
            if (toolStripAgentCallHistoryControl != null)
            {
                toolStripAgentCallHistoryControl.ContextMenuStripClosed -= HandleDropDownClosed;
                toolStripAgentCallHistoryControl.DeregisterEventHandler();
                toolStripAgentCallHistoryControl.Dispose();
            }

            this.DropDown.Closing -= HandleClosing;
            this.DropDown.Opening -= new CancelEventHandler(HandleDropDownOpening);
            VisibleChanged -= HandleVisibleChanged;
        }

        internal void SetGripStyle(DockStyle dockStyle)
        {
            toolStripAgentCallHistoryControl.SetGripStyle(dockStyle);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
