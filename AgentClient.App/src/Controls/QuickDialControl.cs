/*
 * Shows one button per quick-dial entry in a table layout and raises QuickDialItemClick with the
 * entry when a button is clicked. Changing the column count, row height, entry list or phone
 * number visibility rebuilds every button through HandleDataChanged, which first moves to the
 * control's UI thread. Turning the mouse wheel while holding Shift or Control changes the column
 * count or row height. MakeCallIsPossible only enables or disables the table and does not rebuild
 * it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.DllImports;
using AgentClient.CrossCutting.Logger;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace AgentClient.App.Controls
{
    internal class QuickDialControl : XtraUserControl
    {
        #region Fields

        private readonly TableLayoutPanel tableLayoutPanel;
        private int columnCount;
        /// <summary>
        /// Never null: the constructor starts it as an empty list and the QuickDials setter ignores
        /// null.
        /// </summary>
        private System.Collections.Generic.IList<AcdQuickDial> quickDials;
        private int rowHeight;
        private bool phoneNumberVisible;
        private bool makeCallIsPossible;

        #endregion

        #region Events

        public event EventHandler<QuickDialGridViewCellEventArgs> QuickDialItemClick;

        #endregion

        #region Constructors

        internal QuickDialControl()
        {
            quickDials = new System.Collections.Generic.List<AcdQuickDial>();

            tableLayoutPanel = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                TabIndex = 0,
                GrowStyle = TableLayoutPanelGrowStyle.AddRows
            };

            // Both setters run against zeroed fields, so neither is skipped by its equality check.
            // Each rebuilds the buttons, which does nothing yet because the list is empty.
            RowHeight = 25;
            ColumnCount = 4;
            Controls.Add(tableLayoutPanel);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Only buttons built in HandleDataChanged are wired here, and their Tag carries the entry.
        /// Exceptions thrown by subscribers are logged instead of reaching the button.
        /// </summary>
        private void HandleCellClick(object sender, EventArgs eventArgs)
        {
            try
            {
                var simpleButton = sender as SimpleButton;

                if (simpleButton == null) return;

                var quickDial = simpleButton.Tag as AcdQuickDial;

                if (quickDial != null && QuickDialItemClick != null)
                    QuickDialItemClick(this, new QuickDialGridViewCellEventArgs(quickDial));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #endregion

        #region Properties

        [DefaultValue(4)]
        internal int ColumnCount
        {
            get { return columnCount; }

            set
            {
                // Zero or negative values are ignored and the current count is kept. This lets
                // wheel scrolling at one column stop there.
                if (columnCount == value || value <= 0)
                    return;

                tableLayoutPanel.SuspendLayout();

                // Values above ten are capped at ten. For example, 15 becomes 10.
                if (value > 10)
                    value = 10;

                if (value < 1)
                    value = 1;

                columnCount = value;

                tableLayoutPanel.ColumnStyles.Clear();
                tableLayoutPanel.ColumnCount = columnCount;

                for (int index = 0; index < columnCount; index++)
                {
                    // Each column gets an equal percentage share, so four columns get 25% each.
                    var columnStyle = new ColumnStyle(SizeType.Percent, 100f/columnCount);
                    tableLayoutPanel.ColumnStyles.Add(columnStyle);
                }

                // The buttons are rebuilt so their cell positions match the new number of columns.
                HandleDataChanged();
                tableLayoutPanel.ResumeLayout(true);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int RowHeight
        {
            get { return rowHeight; }

            set
            {
                // The equality test runs before clamping. Values outside 20 to 50 are then
                // clamped, so 60 becomes 50.
                if (rowHeight == value) return;

                if (value > 50)
                    value = 50;

                if (value < 20)
                    value = 20;

                rowHeight = value;
                HandleDataChanged();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal System.Collections.Generic.IList<AcdQuickDial> QuickDials
        {
            set
            {
                // A null list keeps the previous entries, but the buttons are still rebuilt.
                if (value != null)
                    quickDials = value;

                HandleDataChanged();
            }
        }

        internal bool PhoneNumberVisible
        {
            get { return phoneNumberVisible; }

            set
            {
                if (phoneNumberVisible == value) return;

                phoneNumberVisible = value;

                HandleDataChanged();
            }
        }

        internal bool MakeCallIsPossible
        {
            get { return makeCallIsPossible; }

            set
            {
                makeCallIsPossible = value;
                // Disabling the panel disables every button inside it, including ones created by
                // later rebuilds, without touching the buttons themselves.
                tableLayoutPanel.Enabled = value;
            }
        }

        #endregion

        #region Methods

        private void HandleDataChanged()
        {
            // Invoke runs the rebuild on the thread that owns the control and blocks until it
            // finishes. This lets the setters be called from other threads.
            if (InvokeRequired)
            {
                Invoke(new Action(HandleDataChanged));
                return;
            }

            tableLayoutPanel.SuspendLayout();

            // The controls are copied before Clear so they can still be disposed after they leave
            // the panel.
            var oldButtons = new Control[tableLayoutPanel.Controls.Count];
            tableLayoutPanel.Controls.CopyTo(oldButtons, 0);

            // The cast assumes that the panel holds only buttons added by this method.
            foreach (SimpleButton simpleButton in tableLayoutPanel.Controls)
            {
                simpleButton.Click -= HandleCellClick;
            }

            tableLayoutPanel.Controls.Clear();

            foreach (Control oldButton in oldButtons)
            {
                oldButton.Dispose();
            }

            int columnIndex = 0;
            int rowIndex = 0;

            // Buttons fill the table row by row. With four columns and six entries, the first four
            // go into row 0 and the last two into columns 0 and 1 of row 1.
            foreach (AcdQuickDial quickDial in quickDials)
            {
                var simpleButton = new SimpleButton
                {
                    Text = phoneNumberVisible ? $"{quickDial.Description} ({quickDial.Address})" : quickDial.Description,
                    Tag = quickDial,
                    Dock = DockStyle.Fill,
                    MaximumSize = new Size(0, rowHeight),
                    MinimumSize = new Size(0, rowHeight)
                };

                simpleButton.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                simpleButton.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;

                simpleButton.Click += HandleCellClick;
                // The tooltip repeats the full text because narrow columns trim the label with an
                // ellipsis.
                simpleButton.ToolTip = simpleButton.Text;

                if (columnIndex >= columnCount)
                {
                    columnIndex = 0;
                    rowIndex ++;
                }

                tableLayoutPanel.Controls.Add(simpleButton, columnIndex, rowIndex);
                columnIndex++;
            }

            tableLayoutPanel.ResumeLayout(true);

            // Switching AutoScroll off and on again makes the panel re-evaluate scrolling for the
            // rebuilt buttons.
            tableLayoutPanel.AutoScroll = false;
            tableLayoutPanel.AutoScroll = true;
        }

        protected override void OnMouseWheel(MouseEventArgs args)
        {
            try
            {
                // Shift is checked first, so it wins when both keys are held. Only the sign of the
                // wheel delta is used, so each event changes the value by one step.
                if (KeyPressed.IsKeyPressed(VirtualKey.Shift))
                {
                    int value = args.Delta > 0 ? 1 : -1;
                    ColumnCount += value;
                }
                else if (KeyPressed.IsKeyPressed(VirtualKey.Control))
                {
                    int value = args.Delta > 0 ? 1 : -1;
                    // Row height changes by one pixel per wheel event, within the setter's range
                    // of 20 to 50.
                    RowHeight += value;
                }
                else
                    base.OnMouseWheel(args);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #endregion
    }
}
