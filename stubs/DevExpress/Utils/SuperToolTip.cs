// Stands in for DevExpress: a rich tooltip made of title, text and separator items.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace DevExpress.Utils;

public abstract class BaseToolTipItem
{
}

public class ToolTipItem : BaseToolTipItem
{
    public string Text { get; set; } = string.Empty;

    public Image Image { get; set; }

    public int LeftIndent { get; set; }

    public AppearanceObject Appearance { get; } = new AppearanceObject();
}

public class ToolTipTitleItem : ToolTipItem
{
}

public class ToolTipSeparatorItem : BaseToolTipItem
{
}

public class ToolTipItemCollection : Collection<BaseToolTipItem>
{
}

public class SuperToolTip
{
    public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

    public bool AllowHtmlText { get; set; }

    /// <summary>The text the items make, one line each.</summary>
    public override string ToString()
    {
        return string.Join("\n", this.Items.Select(i => i is ToolTipItem t ? new string(' ', t.LeftIndent / 4) + t.Text : "—"));
    }
}
