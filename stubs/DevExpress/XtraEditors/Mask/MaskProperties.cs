// Stands in for DevExpress: the input mask of a text editor.
namespace DevExpress.XtraEditors.Mask;

public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

public class MaskProperties
{
    public MaskType MaskType { get; set; }

    public string EditMask { get; set; } = string.Empty;

    public bool UseMaskAsDisplayFormat { get; set; }

    public bool IgnoreMaskBlank { get; set; } = true;

    /// <summary>Whether text may stand in an editor with this mask; only regular-expression masks restrict the text.</summary>
    public bool Accepts(string text)
    {
        return this.MaskType != MaskType.RegEx || string.IsNullOrEmpty(this.EditMask)
            || System.Text.RegularExpressions.Regex.IsMatch(text ?? string.Empty, "^(?:" + this.EditMask + ")$");
    }
}
