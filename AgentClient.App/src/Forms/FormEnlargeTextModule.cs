/*
 * Opens a larger editor for the text box passed in as sender, lets the user insert stored text
 * modules into it, and writes the result back only on OK. The constructor copies text, caret,
 * read-only state and color from the source box and fills the module list. The handlers then
 * insert modules by drag or double-click and show hover tooltips. Every text change pushes the
 * full text onto a stack that Undo pops, falling back to the opening text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.ExtendedControls;
using AgentClient.App.Resources;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.TextModules;
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;

namespace AgentClient.App.Forms
{
    internal class FormEnlargeTextModule : DevExpress.XtraEditors.XtraForm
    {
        private readonly EnhancedTextBox _textbox;
        private readonly TextBox _simpleTextbox;
        private readonly ToolTip _toolTip = new ToolTip();
        private readonly Stack<string> _undoList;
        private readonly string _unDoDefaultValue;
        private string _lastTooltip;
        private ToolStrips.ToolStripEx toolStripEx;
        private ToolStripButton toolStripButtonOk;
        private ToolStripButton toolStripButtonCancel;
        private RichTextBox largeTextBox;
        private ListBox textModuleListBox;
        private ToolStripButton toolStripButtonUndo;
        private TableLayoutPanel tableLayoutPanel;
        private IContainer components = null;

        /// <summary>
        /// DevExpress localizers are set through static properties, so they apply to every
        /// DevExpress control, not only this form.
        /// </summary>
        private FormEnlargeTextModule()
        {
            InitializeComponent();
            _unDoDefaultValue = string.Empty;
            GridLocalizer.Active = new DevExpressGridLocalizer();
            Localizer.Active = new DevExpressLocalizer();

            toolStripButtonCancel.Text = Core.Resources.Captions.Abbrechen;
            toolStripButtonOk.Text = Core.Resources.Captions.Ok;
            toolStripButtonUndo.Text = Core.Resources.Captions.Rückgängig;
        }

        #region .ctor

        /// <summary>
        /// sender is tried first as EnhancedTextBox, then as plain TextBox; if it is neither, no
        /// text is copied in and OK writes nothing back.
        /// </summary>
        internal FormEnlargeTextModule(object sender, IEnumerable<TextModule> allTextModules)
            : this()
        {
            _toolTip.InitialDelay = 1000;
            _undoList = new Stack<string>();
            _textbox = sender as EnhancedTextBox;
            OptDataFieldConfig optDataFieldConfig = null;

            if (_textbox != null)
            {
                largeTextBox.Text = _textbox.Text;
                largeTextBox.SelectionStart = _textbox.Text.Length;
                largeTextBox.ReadOnly = _textbox.ReadOnly;
                largeTextBox.BackColor = _textbox.BackColor;

                if (_textbox.Tag is OptDataFieldConfig) optDataFieldConfig = _textbox.Tag as OptDataFieldConfig;
            }
            else
            {
                _simpleTextbox = sender as TextBox;

                if (_simpleTextbox != null)
                {
                    largeTextBox.Text = _simpleTextbox.Text;
                    largeTextBox.SelectionStart = _simpleTextbox.Text.Length;
                    largeTextBox.ReadOnly = _simpleTextbox.ReadOnly;
                    largeTextBox.BackColor = _simpleTextbox.BackColor;

                    if (_simpleTextbox.Tag is OptDataFieldConfig) optDataFieldConfig = _simpleTextbox.Tag as OptDataFieldConfig;
                }
            }

            // Captured after copying so that Undo can always return to the text the form opened
            // with.
            _unDoDefaultValue = largeTextBox.Text;

            largeTextBox.AllowDrop = true;
            largeTextBox.DragDrop += LargeTextBoxDragDrop;
            largeTextBox.DragOver += LargeTextBoxDragOver;

            textModuleListBox.Items.Clear();
            // TextChanged is hooked only after the initial text is set, so the opening text is not
            // pushed and the undo stack starts empty.
            largeTextBox.TextChanged += LargeTextBoxTextChanged;
            largeTextBox.KeyDown += LargeTextBoxKeyDown;

            // The list stays empty unless the source Tag is an OptDataFieldConfig with
            // TextModuleCollectionId above zero and modules were passed; then every passed module
            // is listed.
            if (optDataFieldConfig == null || optDataFieldConfig.TextModuleCollectionId <= 0 || allTextModules == null) return;

            foreach (TextModule textModule in allTextModules)
            {
                textModuleListBox.Items.Add(new ListBoxTextModule(textModule.TextModuleName, textModule.TextModuleContent));
            }
        }

        #endregion

        #region eventhandling

        private void LargeTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Z && e.Control)
            {
                Undo();
            }
        }

        /// <summary>
        /// Pushes the whole text on each change, so the stack top matches the current text, which
        /// Undo discards before restoring.
        /// </summary>
        private void LargeTextBoxTextChanged(object sender, EventArgs e)
        {
            _undoList.Push(largeTextBox.Text);
        }

        private static void LargeTextBoxDragOver(object sender, DragEventArgs e)
        {
            // Any dragged data is accepted as a copy; the inserted text comes from the list
            // selection, not the drag data.
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Inserts at SelectionStart, not at the drop point. Each of the three Text assignments
        /// raises TextChanged, so one drop adds three undo entries: text "ab", caret 1, module "X"
        /// pushes "a", "aX", "aXb".
        /// </summary>
        private void LargeTextBoxDragDrop(object sender, DragEventArgs e)
        {
            if (!(textModuleListBox.SelectedItem is ListBoxTextModule)) return;

            ListBoxTextModule textModule = (ListBoxTextModule)textModuleListBox.SelectedItem;
            int start = largeTextBox.SelectionStart;
            string sufix = largeTextBox.Text.Substring(start);
            largeTextBox.Text = largeTextBox.Text.Substring(0, start);
            largeTextBox.Text = largeTextBox.Text + textModule.Text;
            largeTextBox.Text += sufix;
        }

        private void ToolStripButtonOkClick(object sender, EventArgs e)
        {
            // Writes back to whichever box the form was opened from; Cancel closes without
            // touching it.
            if (_textbox != null) _textbox.Text = largeTextBox.Text;
            else if (_simpleTextbox != null) _simpleTextbox.Text = largeTextBox.Text;

            Close();
        }

        private void ToolStripButtonCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void TextModuleListBoxMouseDown(object sender, MouseEventArgs e)
        {
            // The second click of a double-click starts no drag, leaving MouseDoubleClick to
            // append the module.
            if (e.Clicks > 1) return;

            textModuleListBox.DoDragDrop(this, DragDropEffects.Copy);
        }

        private void TextModuleListBoxDragOver(object sender, DragEventArgs e)
        {
            // Refuses drops back onto the list itself.
            e.Effect = DragDropEffects.None;
        }

        private void TextModuleListBoxMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ListBox listbox = (ListBox)sender;
                int itemIndex = listbox.IndexFromPoint(e.Location);
                if (itemIndex <= -1 || itemIndex >= listbox.Items.Count) return;

                string tooltip = ((ListBoxTextModule)listbox.Items[itemIndex]).Tooltip;
                // The tooltip is only reset when the hovered item changes, not on every mouse
                // move.
                if (tooltip == _lastTooltip) return;

                _toolTip.SetToolTip(listbox, tooltip);
                _lastTooltip = tooltip;

            }
            catch (Exception)
            {
                // Any failure, such as an item that is not a ListBoxTextModule, clears all
                // tooltips.
                _toolTip.RemoveAll();
            }
        }

        /// <summary>
        /// Appends to the end of the text, not at the caret.
        /// </summary>
        private void TextModuleListBoxMouseDoubleClick(object sender, EventArgs e)
        {
            ListBoxTextModule textModule = GetModuleForMousePosition();
            if (textModule != null) largeTextBox.Text += textModule.Text;
        }

        private ListBoxTextModule GetModuleForMousePosition()
        {
            Point pt = textModuleListBox.PointToClient(Cursor.Position);
            int index = textModuleListBox.IndexFromPoint(pt);
            return index < 0 ? null : (ListBoxTextModule)textModuleListBox.Items[index];
        }

        #endregion

        private void ToolStripButtonUndoClick(object sender, EventArgs e)
        {
            Undo();
        }

        /// <summary>
        /// The first Pop discards the current text, the second yields the previous one, and setting
        /// Text pushes it back. Example: opening "a", typed "ab", "abc": Undo shows "ab"; the next
        /// Undo finds the stack empty, Pop throws, and "a" is restored.
        /// </summary>
        private void Undo()
        {
            try
            {
                _undoList.Pop();
                largeTextBox.Text = _undoList.Pop();
            }
            catch
            {
                largeTextBox.Text = _unDoDefaultValue;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentClient.App.Forms.FormEnlargeTextModule));
            this.largeTextBox = new System.Windows.Forms.RichTextBox();
            this.textModuleListBox = new System.Windows.Forms.ListBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.toolStripEx = new AgentClient.App.ToolStrips.ToolStripEx();
            this.toolStripButtonOk = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel.SuspendLayout();
            this.toolStripEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // largeTextBox
            // 
            this.largeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.largeTextBox, "largeTextBox");
            this.largeTextBox.Name = "largeTextBox";
            // 
            // textModuleListBox
            // 
            resources.ApplyResources(this.textModuleListBox, "textModuleListBox");
            this.textModuleListBox.FormattingEnabled = true;
            this.textModuleListBox.Name = "textModuleListBox";
            this.textModuleListBox.DragOver += new System.Windows.Forms.DragEventHandler(this.TextModuleListBoxDragOver);
            this.textModuleListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TextModuleListBoxMouseDoubleClick);
            this.textModuleListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TextModuleListBoxMouseDown);
            this.textModuleListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TextModuleListBoxMouseMove);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Controls.Add(this.textModuleListBox, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.largeTextBox, 1, 0);
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // toolStripEx
            // 
            resources.ApplyResources(this.toolStripEx, "toolStripEx");
            this.toolStripEx.BackgroundImage = global::AgentClient.App.Properties.Resources.ToolStripGlas01Back;
            this.toolStripEx.ClickThrough = true;
            this.toolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOk,
            this.toolStripButtonCancel,
            this.toolStripButtonUndo});
            this.toolStripEx.Name = "toolStripEx";
            // 
            // toolStripButtonOk
            // 
            this.toolStripButtonOk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonOk.Image = global::AgentClient.App.Properties.Resources.check_green_24x24;
            resources.ApplyResources(this.toolStripButtonOk, "toolStripButtonOk");
            this.toolStripButtonOk.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonOk.Name = "toolStripButtonOk";
            this.toolStripButtonOk.Click += new System.EventHandler(this.ToolStripButtonOkClick);
            // 
            // toolStripButtonCancel
            // 
            this.toolStripButtonCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonCancel.Image = global::AgentClient.App.Properties.Resources.delete_16x16;
            resources.ApplyResources(this.toolStripButtonCancel, "toolStripButtonCancel");
            this.toolStripButtonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonCancel.Name = "toolStripButtonCancel";
            this.toolStripButtonCancel.Click += new System.EventHandler(this.ToolStripButtonCancelClick);
            // 
            // toolStripButtonUndo
            // 
            this.toolStripButtonUndo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonUndo.Image = global::AgentClient.App.Properties.Resources.arrowIn_24x24;
            this.toolStripButtonUndo.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonUndo.Name = "toolStripButtonUndo";
            resources.ApplyResources(this.toolStripButtonUndo, "toolStripButtonUndo");
            this.toolStripButtonUndo.Click += new System.EventHandler(this.ToolStripButtonUndoClick);
            // 
            // FormEnlargeTextModule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::AgentClient.App.Properties.Settings.Default.FormBackColor;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.toolStripEx);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "FormEnlargeTextModule";
            this.ShowInTaskbar = false;
            this.tableLayoutPanel.ResumeLayout(false);
            this.toolStripEx.ResumeLayout(false);
            this.toolStripEx.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
