// Stands in for DevExpress: a bar item that hosts the editor of its repository item.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars;

public class BarEditItem : BarItem
{
    /// <summary>The width DevExpress gives most editors of an item without a width.</summary>
    private const int DefaultEditWidth = 50;

    private RepositoryItem edit;
    private object editValue;
    private int width;

    public RepositoryItem Edit
    {
        get => this.edit;
        set
        {
            this.edit = value;
            this.Rebuild();
        }
    }

    /// <summary>Setting a new value shows it in the editors and raises EditValueChanged.</summary>
    public object EditValue
    {
        get => this.editValue;
        set
        {
            if (Equals(this.editValue, value))
            {
                return;
            }
            this.editValue = value;
            this.Refresh();
            this.EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public int Width
    {
        get => this.width;
        set
        {
            this.width = value;
            this.Refresh();
        }
    }

    public Font Font => (this.Links.Count > 0 ? ((BarEditItemLink)this.Links[0]).ActiveEditor?.Font : null) ?? Control.DefaultFont;

    public event EventHandler EditValueChanged;

    public event ItemClickEventHandler HiddenEditor;

    internal override BarItemLink CreateLink() => new BarEditItemLink(this);

    internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
    {
        if (this.edit == null)
        {
            return new ToolStripLabel();
        }
        var editor = this.edit.CreateEditor();
        var editLink = (BarEditItemLink)link;
        EventHandler activate = (sender, e) =>
        {
            if (this.Manager != null)
            {
                this.Manager.ActiveEditItemLink = editLink;
            }
        };
        // Mono raises no Enter for a control inside a drop-down, so focus and keys activate the link as well.
        editor.Enter += activate;
        editor.GotFocus += activate;
        editor.KeyDown += (sender, e) => activate(sender, e);
        editor.Leave += (sender, e) =>
        {
            editLink.PostEditor();
            this.HiddenEditor?.Invoke(this, new ItemClickEventArgs(this, link));
        };
        var host = new EditorHost(editor) { AutoSize = false };
        // Return belongs to the editor, as with DevExpress: Mono hands keys first to the tool strip
        // that holds the keyboard (an open menu) and then to the editor's parents, and each takes
        // Return for its items unless it is an input key.
        editor.TakesReturn = true;
        host.OwnerChanged += (sender, e) =>
        {
            if (host.Owner != null)
            {
                host.Owner.PreviewKeyDown += (s, a) => a.IsInputKey |= a.KeyCode == Keys.Return && editor.ContainsFocus;
            }
        };
        return host;
    }

    internal override void UpdateStripItem(ToolStripItem strip, BarItemLink link, bool inMenu)
    {
        base.UpdateStripItem(strip, link, inMenu);
        if (strip is ToolStripControlHost host)
        {
            host.Width = this.width > 0 ? this.width : Math.Max(DefaultEditWidth, host.Control.PreferredSize.Width);
            // Mono leaves the editor of a hidden item shown where the item stood, over the items that move up.
            host.Control.Visible = host.Available;
            var editor = (BaseEdit)host.Control;
            if (!Equals(editor.EditValue, this.editValue))
            {
                editor.EditValue = this.editValue;
            }
        }
    }

    /// <summary>
    /// Disposes its editor only when disposed: Mono's host also does so when it is finalized, on the finalizer thread, laying
    /// out the menu it stood in (a form's closed menus are not disposed with it), whose images may be gone by then.
    /// </summary>
    private sealed class EditorHost : ToolStripControlHost
    {
        public EditorHost(Control editor) : base(editor)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                base.Dispose(disposing);
        }
    }
}
