/*
 * Split button whose drop-down hosts a ToolStripAcdCallHistoryControl. The constructor creates the
 * hosted control and hooks the drop-down and visibility events. Init connects the control to a
 * ContactHistoryController and adds it to the drop-down, and Clear unhooks the events and disposes
 * the control. The drop-down refuses to close while the hosted control asks it to. After the
 * control's context menu closes, the drop-down stays open as long as the cursor is still over it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.App.Controls;
using AgentClient.Core.Acd;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.ToolStrips
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class AcdCallHistoryToolStripButton : ToolStripSplitButton
    {
        private readonly ToolStripAcdCallHistoryControl toolStripAcdCallHistoryControl;
        private IContainer components = null;

        internal AcdCallHistoryToolStripButton()
        {
            toolStripAcdCallHistoryControl = new ToolStripAcdCallHistoryControl();
            toolStripAcdCallHistoryControl.Margin = new Padding( 0 ); // outer margin of the control itself
            toolStripAcdCallHistoryControl.Padding = new Padding( 0 ); // inner margin 
            // Replaces the default drop-down with a plain ToolStripDropDown, which receives the
            // hosted control in Init.
            DropDown = new ToolStripDropDown();
            this.DropDown.Items.Clear(); // workaround for hide subitems of a menustrip within a toolstrip
            AutoSize = true;


            DropDown.Closing += HandleClosing;
            toolStripAcdCallHistoryControl.ContextMenuStripClosed += HandleDropDownClosed;
            DropDown.Opening += HandleDropDownOpening;
            VisibleChanged += this.HandleVisibleChanged;
        }

        internal Size AcdCallHistorySize
        {
            get 
            {
                return toolStripAcdCallHistoryControl.AcdCallHistorySize;
            }
            set 
            {
                toolStripAcdCallHistoryControl.AcdCallHistorySize = value; 
            }
        }

        internal void Init( ContactHistoryController contactHistoryController )
        {
            Logger.Debug( "{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name );
            toolStripAcdCallHistoryControl.Init( contactHistoryController );
            this.DropDown.Items.Add( toolStripAcdCallHistoryControl );
        }

        private void HandleClosing( object sender, ToolStripDropDownClosingEventArgs args )
        {
            // Cancelling the close keeps the drop-down open for as long as the hosted control sets
            // DisableDropDownClosing.
            if ( toolStripAcdCallHistoryControl.DisableDropDownClosing ) {
                args.Cancel = true;
            }
        }

        private void HandleDropDownClosed( object sender, EventArgs e )
        {
            // check if the mouse is still in the menu
            Point pos = Cursor.Position;
            // The screen cursor position is converted into drop-down client coordinates before the
            // hit test.
            pos = this.DropDown.PointToClient( pos );
            if ( !this.DropDown.ClientRectangle.Contains(pos) )
                this.DropDown.Close();
            else {
                // If the cursor is still inside, the drop-down is shown again, so it stays open
                // after the context menu has closed.
                this.DropDown.Show();
            }
        }

        private void HandleDropDownOpening( object sender, CancelEventArgs e )
        {
            // Before opening, shrinks the history size to the working area of the screen at the
            // drop-down location. For example, a 1000x1200 size on a 1920x1040 working area
            // becomes 1000x1040.
            Rectangle workingArea = Screen.FromPoint( this.DropDownLocation ).WorkingArea;

            if ( this.AcdCallHistorySize.Height > workingArea.Height )
                this.AcdCallHistorySize = new Size( this.AcdCallHistorySize.Width, workingArea.Height );

            if ( this.AcdCallHistorySize.Width > workingArea.Width )
                this.AcdCallHistorySize = new Size( workingArea.Width, this.AcdCallHistorySize.Height );

        }

        internal void Clear()
        {
            if ( toolStripAcdCallHistoryControl != null ) {
                // Unhooks before disposing so no handler reaches the disposed control.
                toolStripAcdCallHistoryControl.ContextMenuStripClosed -= HandleDropDownClosed;
                toolStripAcdCallHistoryControl.DeregisterEventHandler();
                toolStripAcdCallHistoryControl.Dispose();
            }

            this.DropDown.Closing -= HandleClosing;
            this.DropDown.Opening -= HandleDropDownOpening;
            this.VisibleChanged -= this.HandleVisibleChanged;
        }

        private void HandleVisibleChanged(object sender, EventArgs args)
        {
            // Passes the button's new visibility to the hosted control's ChangeEventHandler.
            toolStripAcdCallHistoryControl.ChangeEventHandler(this.Visible);
        }

        internal void SetGripStyle(DockStyle dockStyle)
        {
            toolStripAcdCallHistoryControl.SetGripStyle(dockStyle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
