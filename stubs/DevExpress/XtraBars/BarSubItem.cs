// Stands in for DevExpress: sub items that open a menu of their links, and the skin menu.
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;

namespace DevExpress.XtraBars;

public class BarSubItem : BarItem
{
    public BarSubItem()
    {
        this.ItemLinks = new BarItemLinkCollection(this.FillMenus);
        this.LinksPersistInfo = new LinksInfo(this.ItemLinks);
    }

    public BarItemLinkCollection ItemLinks { get; }

    public LinksInfo LinksPersistInfo { get; }

    public event EventHandler Popup;

    public event EventHandler CloseUp;

    public BarItemLink AddItem(BarItem item) => this.ItemLinks.Add(item);

    public void ClearLinks() => this.ItemLinks.Clear();

    public bool ContainsItem(BarItem item) => this.ItemLinks.Any(link => link.Item == item);

    internal override BarItemLink CreateLink() => new BarSubItemLink(this);

    internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
    {
        ToolStripDropDownItem item = inMenu ? new ToolStripMenuItem() : new ToolStripDropDownButton();
        item.Click += (sender, e) => this.OnClick(link);
        item.DropDownOpening += (sender, e) => this.OnPopup();
        item.DropDownClosed += (sender, e) => this.CloseUp?.Invoke(this, EventArgs.Empty);
        PopupStrips.GiveFocusBack(item.DropDown);
        this.ItemLinks.Fill(item.DropDownItems, true);
        return item;
    }

    internal virtual void OnPopup() => this.Popup?.Invoke(this, EventArgs.Empty);

    private void FillMenus()
    {
        foreach (var link in this.Links)
        {
            if (link.StripItem is ToolStripDropDownItem item)
            {
                this.ItemLinks.Fill(item.DropDownItems, true);
            }
        }
    }
}

/// <summary>Lists the current skin and those the registered skin assemblies declare; clicking one makes it the application's skin.</summary>
public class SkinBarSubItem : BarSubItem
{
    public SkinBarSubItem()
    {
        var declared = SkinManager.Default.Assemblies.SelectMany(assembly => assembly.GetExportedTypes())
            .Where(type => !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            .SelectMany(type => type.GetProperties().Where(property => property.Name.StartsWith("SkinInfo") && property.PropertyType == typeof(string[]))
                .Select(property => ((string[])property.GetValue(Activator.CreateInstance(type)))[0]));
        foreach (var name in declared.Prepend(UserLookAndFeel.Default.SkinName).Distinct())
        {
            var skin = new BarCheckItem { Caption = name, Checked = name == UserLookAndFeel.Default.SkinName };
            skin.ItemClick += (sender, e) => UserLookAndFeel.Default.SkinName = e.Item.Caption;
            this.AddItem(skin);
        }
        UserLookAndFeel.Default.StyleChanged += (sender, e) =>
        {
            foreach (var link in this.ItemLinks)
            {
                ((BarCheckItem)link.Item).Checked = link.Item.Caption == UserLookAndFeel.Default.SkinName;
            }
        };
    }
}
