// Stands in for DevExpress: the texts of the editors and the message box; Active is the one they use.
using DevExpress.Utils.Localization;

namespace DevExpress.XtraEditors.Controls;

public enum StringId
{
    LookUpEditValueIsNull,
    TextEditMenuUndo,
    TextEditMenuCut,
    TextEditMenuCopy,
    TextEditMenuPaste,
    TextEditMenuDelete,
    TextEditMenuSelectAll,
    XtraMessageBoxOkButtonText,
    XtraMessageBoxCancelButtonText,
    XtraMessageBoxYesButtonText,
    XtraMessageBoxNoButtonText,
    XtraMessageBoxAbortButtonText,
    XtraMessageBoxRetryButtonText,
    XtraMessageBoxIgnoreButtonText,
    DateEditToday,
    DateEditClear,
}

public class Localizer : XtraLocalizer<StringId>
{
    public static Localizer Active { get; set; } = new Localizer();

    protected override void PopulateStringTable()
    {
        this.AddString(StringId.LookUpEditValueIsNull, "[EditValue is null]");
        this.AddString(StringId.TextEditMenuUndo, "&Undo");
        this.AddString(StringId.TextEditMenuCut, "Cu&t");
        this.AddString(StringId.TextEditMenuCopy, "&Copy");
        this.AddString(StringId.TextEditMenuPaste, "&Paste");
        this.AddString(StringId.TextEditMenuDelete, "&Delete");
        this.AddString(StringId.TextEditMenuSelectAll, "Select &All");
        this.AddString(StringId.XtraMessageBoxOkButtonText, "&OK");
        this.AddString(StringId.XtraMessageBoxCancelButtonText, "&Cancel");
        this.AddString(StringId.XtraMessageBoxYesButtonText, "&Yes");
        this.AddString(StringId.XtraMessageBoxNoButtonText, "&No");
        this.AddString(StringId.XtraMessageBoxAbortButtonText, "&Abort");
        this.AddString(StringId.XtraMessageBoxRetryButtonText, "&Retry");
        this.AddString(StringId.XtraMessageBoxIgnoreButtonText, "&Ignore");
        this.AddString(StringId.DateEditToday, "Today");
        this.AddString(StringId.DateEditClear, "Clear");
    }
}
