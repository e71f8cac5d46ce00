using System;

namespace AgentClient.App.ToolStrips
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using AgentClient.Core.Acd.AgentMonitor;
    using AgentClient.App.Controls;
    using AgentClient.CrossCutting.Logger;
    using AgentClient.Core.Session;

    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class AgentMonitorToolStripButton : ToolStripSplitButton
    {
        private readonly ToolStripAgentMonitorControl toolStripAgentMonitorControl;
        public event EventHandler AgentGridRefreshed;

        internal Size AgentMonitorSize
        {
            get { return toolStripAgentMonitorControl.AgentMonitorSize; }
            set { toolStripAgentMonitorControl.AgentMonitorSize = value; }
        }

        internal string AgentMonitorSettings
        {
            get { return toolStripAgentMonitorControl.AgentMonitorSettings; }
            set { toolStripAgentMonitorControl.AgentMonitorSettings = value; }
        }

        internal AgentMonitorToolStripButton()
        {
            toolStripAgentMonitorControl = new ToolStripAgentMonitorControl();
            toolStripAgentMonitorControl.Margin = new Padding(0);
            toolStripAgentMonitorControl.Padding = new Padding(0);

            this.DropDown = new ToolStripDropDown();
            this.DropDown.Items.Clear();

            this.AutoSize = true;

            toolStripAgentMonitorControl.ContextMenuStripClosed += new EventHandler(HandleDropDownClosed);
            toolStripAgentMonitorControl.AgentGridRefreshed += HandleAgentGridRefreshed;

            this.DropDown.Opening += new System.ComponentModel.CancelEventHandler(HandleDropDownOpening);
            this.DropDown.Opened += HandleDropDownOpened;
            this.DropDown.Closing += HandleClosing;
        }

        internal void Init(AcdSession acdSession, AgentListViewSettings agentListViewSettings)
        {
            toolStripAgentMonitorControl.Init(acdSession, agentListViewSettings);
            this.DropDown.Items.Add(toolStripAgentMonitorControl);
        }

        private void HandleDropDownOpened(object sender, EventArgs args)
        {
            toolStripAgentMonitorControl.SetFocus();
        }

        private void HandleClosing(object sender, ToolStripDropDownClosingEventArgs args)
        {
            if (toolStripAgentMonitorControl.DisableDropDownClosing)
            {
                args.Cancel = true;
            } else
            {
                toolStripAgentMonitorControl.StopRequery();
            }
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

        private void HandleAgentGridRefreshed(object sender, EventArgs e)
        {
            if (AgentGridRefreshed != null) AgentGridRefreshed(sender, e);
        }

        private void HandleDropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (toolStripAgentMonitorControl != null) toolStripAgentMonitorControl.StartRequery();
                System.Drawing.Rectangle workingArea = Screen.FromPoint(DropDownLocation).WorkingArea;

                if (AgentMonitorSize.Height > workingArea.Height) AgentMonitorSize = new Size(AgentMonitorSize.Width, workingArea.Height);
                if (AgentMonitorSize.Width > workingArea.Width) AgentMonitorSize = new Size(workingArea.Width, AgentMonitorSize.Height);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        internal void Clear()
        {
            if (toolStripAgentMonitorControl != null)
            {
                toolStripAgentMonitorControl.ContextMenuStripClosed -= HandleDropDownClosed;
                toolStripAgentMonitorControl.DeregisterEventHandler();
                toolStripAgentMonitorControl.Dispose();
            }

            this.DropDown.Closing -= HandleClosing;
            this.DropDown.Opening -= new CancelEventHandler(HandleDropDownOpening);
            this.DropDown.Opened -= HandleDropDownOpened;
        }

        internal void SetGripStyle(DockStyle dockStyle)
        {
            toolStripAgentMonitorControl.SetGripStyle(dockStyle);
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
