/*
 * Shows a list of agent messages in a grid, with the selected message in a read-only rich text
 * box. The caller passes the list and a controller, and the grid binds to that list. When the
 * controller raises its received event, the form marks the event handled, refreshes the grid and
 * redraws the text. Selection changes, the first display and new messages all use one fill
 * routine, which writes the first selected row's time in blue and its text in black. The
 * subscription to the controller is removed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Resources;
using AgentClient.Core.RemoteAgent;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting.Logger;
using AgentClient.App.ExtendedControls;
using AgentClient.App.Resources;

namespace AgentClient.App.Forms
{
    internal class FormAgentMessage : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Kept so the closing handler can remove the subscription it gets in the constructor.
        /// </summary>
        private readonly AgentMessageController agentMessageController;

        private RichTextBox agentMessageTextbox;
        private ButtonEx buttonOk;
        private DevExpress.XtraGrid.GridControl hoverDataGridView;
        private SplitContainer splitContainer1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn ReceivedAtColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MessageColumn;
        private IContainer components = null;

        /// <summary>
        /// Reached only through the internal constructor's this() call, which then adds the data
        /// and subscriptions.
        /// </summary>
        private FormAgentMessage()
        {
            InitializeComponent();

            Text = Captions.Usermitteilung;
            ReceivedAtColumn.Caption = Captions.Received;
            MessageColumn.Caption = Captions.Nachricht;
            buttonOk.Text = Captions.Ok;
            
            // Rows can be selected but not edited, and the whole row is highlighted rather than
            // one cell; several rows can be selected, but the text box shows only the first.
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsMenu.EnableGroupPanelMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
            gridView.PopupMenuShowing += HandlePopupMenuShowing;

            Shown += HandleShown;

            // Both localizers go into static Active properties, so they apply to every DevExpress
            // grid and editor in the process, not only to this form.
            DevExpress.XtraGrid.Localization.GridLocalizer.Active = new DevExpressGridLocalizer();
            DevExpress.XtraEditors.Controls.Localizer.Active = new DevExpressLocalizer();
        }

        /// <summary>
        /// If the grid already has a selected row when the form appears, its text is shown without
        /// a click.
        /// </summary>
        private void HandleShown(object sender, EventArgs e)
        {
            FillTextboxWithMessages();
        }

        internal FormAgentMessage(List<MessageForAgent> messages, AgentMessageController agentMessageController) : this()
        {
            this.agentMessageController = agentMessageController;

            // The grid binds to the caller's list object itself, and a plain List raises no change
            // notifications, so added items show only after RefreshData.
            hoverDataGridView.DataSource = messages;
            // Sorting the received time in descending order puts the newest message at the top.
            ReceivedAtColumn.SortOrder = DevExpress.Data.ColumnSortOrder.Descending;

            this.agentMessageController.AgentMessageReceivedEventHandler += DataGridViewChanged;

            gridView.SelectionChanged += HoverDataGridViewSelectionChanged;

        }

        private void HandlePopupMenuShowing(
           object sender,
           DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            var menu = e.Menu as DevExpress.XtraGrid.Menu.GridViewColumnMenu;
            // Only column header menus are trimmed; any other grid menu is shown unchanged.
            if (menu == null) return;

            foreach (var dxMenuItem in menu.Items)
            {
                var item = dxMenuItem as DevExpress.Utils.Menu.DXMenuItem;
                if (item == null) { continue; }

                // This is a whitelist: best fit for one or all columns, descending sort and the
                // filter apply, clear and select-all items stay visible, and every other entry is
                // hidden.
                switch ((DevExpress.XtraGrid.Localization.GridStringId)item.Tag)
                {
                    case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFit:
                    case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFitAllColumns:
                    case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnSortDescending:
                    case DevExpress.XtraGrid.Localization.GridStringId.PopupFilterApply:
                    case DevExpress.XtraGrid.Localization.GridStringId.PopupFilterClear:
                    case DevExpress.XtraGrid.Localization.GridStringId.PopupAutoFilterSelectAll:
                        item.Visible = true;
                        break;
                    default: item.Visible =false;
                        break;
                }
            }
        }

        private void FillTextboxWithMessages()
        {

            try
            {
                // When nothing is selected, the earlier text is left in place rather than cleared.
                if (gridView.SelectedRowsCount == 0) return;

                var selectedRows = gridView.GetSelectedRows();

                // GetSelectedRows returns row handles, and GetRow maps the first handle back to
                // its bound MessageForAgent.
                var messageForAgent = gridView.GetRow(selectedRows[0]) as MessageForAgent;

                agentMessageTextbox.Clear();

                // After Clear the length is 0, so this sets an empty selection at the start; the
                // colour set on an empty selection applies to the text inserted next.
                agentMessageTextbox.Select(agentMessageTextbox.Text.Length, 0);
                agentMessageTextbox.SelectionColor = Color.Blue;
                agentMessageTextbox.SelectedText += messageForAgent.ReceivedAt;

                // The insert just above leaves the caret after the time, so the line break follows
                // it directly.
                agentMessageTextbox.SelectedText = Environment.NewLine;

                // Selecting the end again before the colour change keeps the message text black
                // while the time stays blue.
                agentMessageTextbox.Select(agentMessageTextbox.Text.Length, 0);
                agentMessageTextbox.SelectionColor = Color.Black;
                agentMessageTextbox.SelectedText += messageForAgent.Message;

                agentMessageTextbox.ScrollToCaret();

            }
            catch (Exception ex)
            {
                // Any failure is logged, and the text box keeps whatever it held at that point.
                Logger.ErrorException(ex);
            }


        }


        private void ButtonOkClick(object sender, EventArgs e)
        {
            Close();
        }
        private void HoverDataGridViewSelectionChanged(object sender, EventArgs e)
        {
            FillTextboxWithMessages();
        }
        private void DataGridViewChanged(object sender, AgentMessageReceivedEventArgs  e)
        {
            // Marking the event handled tells the controller this open form has taken the new
            // message; the grid rereads the plain list to show it.
            e.Handled = true;
            gridView.RefreshData();
            FillTextboxWithMessages();
        }

        private void FormAgentMessageFormClosing(object sender, FormClosingEventArgs e)
        {
            // Removing the handler stops the controller from calling into a closed form or keeping
            // it alive through the delegate.
            agentMessageController.AgentMessageReceivedEventHandler -= DataGridViewChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid sits in the split container's first panel and the text box in its second; sizes
        /// and positions come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormAgentMessage));
            splitContainer1 = new SplitContainer();
            hoverDataGridView = new DevExpress.XtraGrid.GridControl();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ReceivedAtColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            MessageColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            agentMessageTextbox = new RichTextBox();
            buttonOk = new ButtonEx();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)hoverDataGridView).BeginInit();
            ((ISupportInitialize)gridView).BeginInit();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(hoverDataGridView);
            splitContainer1.Panel2.Controls.Add(agentMessageTextbox);
            // 
            // hoverDataGridView
            // 
            resources.ApplyResources(hoverDataGridView, "hoverDataGridView");
            hoverDataGridView.Cursor = Cursors.Default;
            hoverDataGridView.MainView = gridView;
            hoverDataGridView.Name = "hoverDataGridView";
            hoverDataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
            // 
            // gridView
            // 
            gridView.Appearance.ColumnFilterButton.BackColor = (Color)resources.GetObject("gridView.Appearance.ColumnFilterButton.BackColor");
            gridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            gridView.Appearance.EvenRow.BackColor = (Color)resources.GetObject("gridView.Appearance.EvenRow.BackColor");
            gridView.Appearance.EvenRow.Options.UseBackColor = true;
            gridView.Appearance.FocusedRow.BackColor = (Color)resources.GetObject("gridView.Appearance.FocusedRow.BackColor");
            gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            gridView.Appearance.GroupRow.BackColor = (Color)resources.GetObject("gridView.Appearance.GroupRow.BackColor");
            gridView.Appearance.GroupRow.Options.UseBackColor = true;
            gridView.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject("gridView.Appearance.HideSelectionRow.BackColor");
            gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridView.Appearance.OddRow.BackColor = (Color)resources.GetObject("gridView.Appearance.OddRow.BackColor");
            gridView.Appearance.OddRow.Options.UseBackColor = true;
            gridView.Appearance.SelectedRow.BackColor = (Color)resources.GetObject("gridView.Appearance.SelectedRow.BackColor");
            gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { ReceivedAtColumn, MessageColumn });
            gridView.GridControl = hoverDataGridView;
            gridView.Name = "gridView";
            gridView.OptionsView.EnableAppearanceEvenRow = true;
            gridView.OptionsView.EnableAppearanceOddRow = true;
            // 
            // ReceivedAtColumn
            // 
            resources.ApplyResources(ReceivedAtColumn, "ReceivedAtColumn");
            ReceivedAtColumn.DisplayFormat.FormatString = "g";
            ReceivedAtColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            ReceivedAtColumn.FieldName = "ReceivedAt";
            ReceivedAtColumn.Name = "ReceivedAtColumn";
            // 
            // MessageColumn
            // 
            resources.ApplyResources(MessageColumn, "MessageColumn");
            MessageColumn.FieldName = "Message";
            MessageColumn.Name = "MessageColumn";
            // 
            // agentMessageTextbox
            // 
            resources.ApplyResources(agentMessageTextbox, "agentMessageTextbox");
            agentMessageTextbox.BackColor = Color.White;
            agentMessageTextbox.ForeColor = Color.Black;
            agentMessageTextbox.Name = "agentMessageTextbox";
            agentMessageTextbox.ReadOnly = true;
            agentMessageTextbox.TabStop = false;
            // 
            // buttonOk
            // 
            resources.ApplyResources(buttonOk, "buttonOk");
            buttonOk.Name = "buttonOk";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += ButtonOkClick;
            // 
            // FormAgentMessage
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainer1);
            Controls.Add(buttonOk);
            Name = "FormAgentMessage";
            FormClosing += FormAgentMessageFormClosing;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)hoverDataGridView).EndInit();
            ((ISupportInitialize)gridView).EndInit();
            ResumeLayout(false);
        }
    }
}
