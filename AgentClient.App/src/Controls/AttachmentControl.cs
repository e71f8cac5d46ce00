 /*
  * Shows file attachments as a vertical-flowing list of link labels, each holding its
  * TransactionExternalObject in Tag. AttachFile skips a path that is already listed, and
  * AttachAllExternalFiles skips a key that is already listed. Both build labels through
  * SetNewLinkLabelControl, which wires each label to the click handler and to one context menu
  * shared by all labels, then recomputes the minimum height. A left click or a menu popup records
  * the label in lastAttachmentClicked. Each menu item raises AttachmentContextMenuClick with that
  * label and an action code, and the action itself is left to subscribers.
  */
 using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.Core.Ums;
using static AgentClient.Core.Ums.EmsController;

namespace AgentClient.App.Controls
{
    public class AttachmentControl : UserControl
    {
        

        public event EventHandler AttachmentClick;
        public event EventHandler<AttachmentContextMenuArgs> AttachmentContextMenuClick;
        /// <summary>
        /// Set on every left click and when the menu opens, and read by the menu handlers, so a
        /// menu action applies to the link the menu was opened over.
        /// </summary>
        object lastAttachmentClicked = null;

        public AttachmentControl()
        {
            InitializeComponent();

            // Built once and shared by every label; creating it also assigns deleteItem, which
            // ContextmenuShowDelete relies on.
            this.AttachmentContext = this.CreateAttachmentContext();
        }

        public bool ContextmenuShowDelete
        {
            // Acts on the one shared menu item, so it shows or hides delete for every label at
            // once.
            set { this.deleteItem.Visible = value; }
        }

        public void AttachFile(string file, string name = null)
        {
            try
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());

                // A null or empty path only logs a warning, and the list stays unchanged.
                if (string.IsNullOrEmpty(file))
                {
                    Logger.Warn("#{0} {1} {2}", 404, Logger.GetMyFullName(), "No Filepath");
                    return;
                }
                if (flowLayoutPanel1 == null)
                {
                    Logger.Warn("#{0} {1} {2}", 404, Logger.GetMyFullName(), "No FlowLayoutPanel");
                    return;
                }

                // Duplicates are detected by Location, so a second call with the same path returns
                // without adding a label.
                foreach (Control c in flowLayoutPanel1.Controls)
                {
                    var control = c.Tag as TransactionExternalObject;
                    if (control != null && control.Location == file)
                    {
                        return;
                    }
                }

                var newAttachment = new TransactionExternalObject(file, WorkitemExternalType.File);
                // A non-empty name replaces the ContentName of the new object; otherwise the value
                // from the constructor is kept.
                if (!string.IsNullOrEmpty(name))
                {
                    newAttachment.ContentName = name;
                }

                SetNewLinkLabelControl(newAttachment);
            }
            catch (Exception ex)
            {
                // Any exception from building or adding the label is logged and swallowed, so the
                // caller gets no failure signal.
                Logger.ErrorException(ex);
            }
        }

        public void RemoveFile(LinkLabelControl label)
        {
            // The label's slot is freed and the minimum height is recomputed from whichever label
            // is now last.
            this.flowLayoutPanel1.Controls.Remove(label);
            this.SetMinSize();
        }

        public void RemoveFiles()
        {
            this.flowLayoutPanel1.Controls.Clear();
            this.SetMinSize();
        }

        ///<summary>
        /// Gets the transaction external objects.
        /// </summary>
        public System.Collections.Generic.List<TransactionExternalObject> GetTransactionExternalObjects()
        {
            // Returns attachments in panel order; controls whose Tag is not a
            // TransactionExternalObject are dropped by OfType.
            return this.flowLayoutPanel1.Controls.Cast<Control>().Select(control => control.Tag).OfType<TransactionExternalObject>().ToList();
        }

        /// <summary>
        /// Attaches  all files of the list 
        /// </summary>
        internal void AttachAllExternalFiles(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, TransactionExternalObject>> attachmentList)
        {
            // Entries are matched by the dictionary key against each label's Uuid, not by path;
            // only File-type values are added and other types are silently ignored.
            foreach (var attachment in attachmentList)
            {

                bool exists = false;
                //--- vorhandene unter-Controls prüfen ob Anhang bereits attached ist.
                foreach (Control c in this.flowLayoutPanel1.Controls)
                {

                    var control = c.Tag as TransactionExternalObject;
                    if (control != null && control.Uuid == attachment.Key) 
                    {
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                    if (attachment.Value.ExternalType == WorkitemExternalType.File)
                        this.SetNewLinkLabelControl(attachment.Value);
            }
        }

        private void SetNewLinkLabelControl(TransactionExternalObject newAttachment)
        {
            // Tag carries the attachment so the duplicate checks and GetTransactionExternalObjects
            // can read it back from the label.
            LinkLabelControl label = new LinkLabelControl
            {
                Text = TransactionExternalObject.SymbolSpaceFiller + newAttachment.ContentName,
                Tag = newAttachment,
                Image = Win32.GetIcon(newAttachment.Location, true).ToBitmap(),
                ImageAlign = System.Drawing.ContentAlignment.MiddleLeft,
                LinkColor = System.Drawing.Color.Black,
                LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline,
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                AutoSize = true
            };
            label.Click += this.HandleAttachmentClick;
            // All labels share this menu; its Popup handler tells them apart through
            // SourceControl.
            label.ContextMenu = this.AttachmentContext;

            this.flowLayoutPanel1.Controls.Add(label);

            this.SetMinSize();
        }

        /// <summary>
        /// Minimum height is the bottom edge of the last label, and the width stays 0. For example,
        /// a last label at Y=40 with height 17 gives MinimumSize (0, 57); an empty panel gives (0,
        /// 0).
        /// </summary>
        private void SetMinSize()
        {
            System.Drawing.Size size = new System.Drawing.Size(0, 0);
            if (this.flowLayoutPanel1.Controls.Count > 0)
            {
                Control c = this.flowLayoutPanel1.Controls[this.flowLayoutPanel1.Controls.Count - 1];
                size.Height = c.Height + c.Location.Y;
            }

            this.MinimumSize = size;
        }

        void HandleAttachmentClick(object sender, EventArgs e)
        {
            // Kept so a following menu action can refer to the clicked label even outside a popup.
            lastAttachmentClicked = sender;

            AttachmentClick?.Invoke(sender, e);
        }


        ContextMenu CreateAttachmentContext(bool allowDeleteAttachment = true)
        {
            var ctxt = new ContextMenu();
            // SourceControl is the label the menu was opened over, so the menu handlers act on
            // that label.
            ctxt.Popup += (s, a) => this.lastAttachmentClicked = ctxt.SourceControl;

            ctxt.MenuItems.Add(Captions.Anhang_speichern_unter, HandleAttachmentContextClick_SaveAs);
            ctxt.MenuItems.Add(Captions.Anhang_öffnen, HandleAttachmentContextClick_Open);
            this.deleteItem = ctxt.MenuItems.Add(Captions.Anhang_löschen, HandleAttachmentContextClick_Delete);

            return ctxt;
        }

        void HandleAttachmentContextClick_SaveAs(object sender, EventArgs args)
        {
            var contextArgs = new AttachmentContextMenuArgs(this.lastAttachmentClicked,
                AttachmentContextMenuArgs.AttachmentContextClicks.CLICKED_SAVEAS);

            // The sender passed on is the MenuItem; the label travels inside contextArgs.
            AttachmentContextMenuClick?.Invoke(sender, contextArgs);
        }

        void HandleAttachmentContextClick_Open(object sender, EventArgs args)
        {
            var contextArgs = new AttachmentContextMenuArgs(this.lastAttachmentClicked,
                AttachmentContextMenuArgs.AttachmentContextClicks.CLICKED_OPEN);

            AttachmentContextMenuClick?.Invoke(sender, contextArgs);
        }

        void HandleAttachmentContextClick_Delete(object sender, EventArgs args)
        {
            var contextArgs = new AttachmentContextMenuArgs(this.lastAttachmentClicked,
                AttachmentContextMenuArgs.AttachmentContextClicks.CLICKED_REMOVE);

            AttachmentContextMenuClick?.Invoke(sender, contextArgs);
        }

        private ContextMenu AttachmentContext;

        private MenuItem deleteItem;

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();

            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(0, 0);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // AttachmentControl
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

            this.Controls.Add(this.flowLayoutPanel1);

            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AttachmentControl";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private FlowLayoutPanel flowLayoutPanel1;
    }
}
