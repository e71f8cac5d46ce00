// Stands in for DevExpress: a keyboard shortcut of a button or bar item.
using System.Windows.Forms;

namespace DevExpress.Utils;

public class KeyShortcut
{
    public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);

    public KeyShortcut(Keys key)
    {
        this.Key = key;
    }

    public Keys Key { get; }

    public bool IsExist => this.Key != Keys.None;

    public override string ToString() => this.IsExist ? new KeysConverter().ConvertToString(this.Key) : string.Empty;
}
