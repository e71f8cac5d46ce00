// Stands in for DevExpress: what one cell of a button editor draws, its right buttons copied for that cell.
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo;

public class ButtonEditViewInfo
{
    internal ButtonEditViewInfo(RepositoryItemButtonEdit item)
    {
        this.RightButtons = item.Buttons.Where(button => !button.IsLeft)
            .Select(button => new EditorButtonObjectInfoArgs(new EditorButton(button.Kind) { Caption = button.Caption, Enabled = button.Enabled }))
            .ToList();
    }

    public List<EditorButtonObjectInfoArgs> RightButtons { get; }
}

public class EditorButtonObjectInfoArgs
{
    internal EditorButtonObjectInfoArgs(EditorButton button)
    {
        this.Button = button;
    }

    public EditorButton Button { get; }
}
