// Stands in for DevExpress: popup menus of bar links and popup control containers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars;

public class PopupMenuBase : Component, ISupportInitialize
{
    public PopupMenuBase()
    {
        this.ItemLinks = new BarItemLinkCollection(() => this.ItemLinks.Fill(this.Strip.Items, true));
        this.LinksPersistInfo = new LinksInfo(this.ItemLinks);
        this.Strip.Opening += (sender, e) => this.BeforePopup?.Invoke(this, e);
        PopupStrips.GiveFocusBack(this.Strip);
    }

    public string Name { get; set; }

    public BarManager Manager { get; set; }

    public BarItemLinkCollection ItemLinks { get; }

    public LinksInfo LinksPersistInfo { get; }

    public bool Opened => this.Strip.Visible;

    /// <summary>Raised before the menu opens; cancelling keeps it closed.</summary>
    public event CancelEventHandler BeforePopup;

    internal ContextMenuStrip Strip { get; } = new ContextMenuStrip();

    public BarItemLink AddItem(BarItem item) => this.ItemLinks.Add(item);

    public void ClearLinks() => this.ItemLinks.Clear();

    public void ShowPopup(Point point) => this.Strip.Show(point);

    public void HidePopup() => this.Strip.Close();

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.Strip.Dispose();
        }
        base.Dispose(disposing);
    }
}

public class PopupMenu : PopupMenuBase
{
    public PopupMenu()
    {
    }

    public PopupMenu(IContainer container)
    {
        container?.Add(this);
    }

    public PopupMenu(BarManager manager)
    {
        this.Manager = manager;
    }
}

/// <summary>A panel of controls that a bar button opens as its drop down.</summary>
public class PopupControlContainer : Control, ISupportInitialize
{
    private ToolStripDropDown dropDown;

    public PopupControlContainer()
    {
    }

    public PopupControlContainer(IContainer container)
    {
        container?.Add(this);
    }

    public BorderStyles BorderStyle { get; set; }

    public Size FormMinimumSize { get; set; }

    public BarManager Manager { get; set; }

    public event EventHandler Popup;

    internal ToolStripDropDown DropDown
    {
        get
        {
            if (this.dropDown == null)
            {
                // The host is there before the first opening: a drop-down item opens no drop down without items.
                this.dropDown = new ToolStripDropDown { Padding = Padding.Empty };
                this.dropDown.Items.Add(new ToolStripControlHost(this) { AutoSize = false, Size = this.Size, Margin = Padding.Empty });
                this.dropDown.Opening += (sender, e) =>
                {
                    this.MinimumSize = this.FormMinimumSize;
                    this.Visible = true;
                    this.dropDown.Items[0].Size = this.Size;
                };
                this.dropDown.Opened += (sender, e) => this.Popup?.Invoke(this, EventArgs.Empty);
            }
            return this.dropDown;
        }
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
}

/// <summary>The drop downs behind the components a bar button may open.</summary>
internal static class PopupStrips
{
    internal static ToolStripDropDown DropDown(Component popup) => popup is PopupMenuBase menu ? menu.Strip : (popup as PopupControlContainer)?.DropDown;

    internal static bool Opened(Component popup) => DropDown(popup)?.Visible == true;

    internal static void Show(Component popup, Point screenPoint) => DropDown(popup)?.Show(screenPoint);

    /// <summary>
    /// When the drop down closes, the keyboard goes back to where it was when it opened, as DevExpress hides a menu's editor with
    /// its menu: Mono's stays in the hidden editor, whose KeyDown then takes the keys meant for the window. Where it was is asked
    /// of ContainsFocus, which Mono answers from the window that has the keyboard; Focused stays true in other open forms.
    /// </summary>
    internal static void GiveFocusBack(ToolStripDropDown dropDown)
    {
        Control focused = null;
        dropDown.Opened += (sender, e) => focused = Application.OpenForms.Cast<Form>().Select(Innermost).FirstOrDefault(control => control.ContainsFocus);
        dropDown.Closed += (sender, e) =>
        {
            if (dropDown.ContainsFocus)
            {
                focused?.Focus();
            }
        };
    }

    private static Control Innermost(Control control) => control is ContainerControl { ActiveControl: { } active } ? Innermost(active) : control;
}
