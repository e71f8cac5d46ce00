// Stands in for DevExpress: the rich editor's ribbon pages, groups and categories that designer files create; they keep their settings.
namespace DevExpress.XtraRichEdit.UI
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.XtraBars.Ribbon;

    public class RichEditBarController : Component, ISupportInitialize
    {
        public RichEditControl Control { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RichEditRibbonPage : Component
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public List<ReduceOperation> ReduceOperations { get; } = new List<ReduceOperation>();
    }

    public class RichEditRibbonPageGroup : Component
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public Image Glyph { get; set; }

        public bool AllowTextClipping { get; set; }
    }

    public class RichEditRibbonPageCategory : Component
    {
        public string Name { get; set; }

        public Color Color { get; set; }

        public RichEditControl Control { get; set; }
    }

    public class FileRibbonPage : RichEditRibbonPage
    {
    }

    public class HomeRibbonPage : RichEditRibbonPage
    {
    }

    public class InsertRibbonPage : RichEditRibbonPage
    {
    }

    public class ReviewRibbonPage : RichEditRibbonPage
    {
    }

    public class ViewRibbonPage : RichEditRibbonPage
    {
    }

    public class TableDesignRibbonPage : RichEditRibbonPage
    {
    }

    public class TableLayoutRibbonPage : RichEditRibbonPage
    {
    }

    public class FloatingPictureToolsFormatPage : RichEditRibbonPage
    {
    }

    public class ClipboardRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class CommonRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class DocumentProofingRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class EditingRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class FontRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class IllustrationsRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class LinksRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class ParagraphRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class SymbolsRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class TableAlignmentRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class TableCellSizeRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class TableDrawBordersRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class TableMergeRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class TableRowsAndColumnsRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class TableStyleOptionsRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class TableStylesRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class TableTableRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class TablesRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class TextRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class ZoomRibbonPageGroup : RichEditRibbonPageGroup
    {
    }

    public class FloatingPictureToolsArrangePageGroup : RichEditRibbonPageGroup
    {
    }

    public class FloatingPictureToolsShapeStylesPageGroup : RichEditRibbonPageGroup
    {
    }

    public class FloatingPictureToolsRibbonPageCategory : RichEditRibbonPageCategory
    {
    }

    public class TableToolsRibbonPageCategory : RichEditRibbonPageCategory
    {
    }
}
