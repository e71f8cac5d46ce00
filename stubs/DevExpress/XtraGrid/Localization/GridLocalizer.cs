// Stands in for DevExpress: the grid's strings; the active localizer gives the captions of the grid's menus and forms.
namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        CustomizationCaption,
        FindControlFindButtonCaption,
        FindControlClearButtonCaption,
        FindControlFindNullPrompt,
        GridOutlookIntervals,
        MenuColumnSortAscending,
        MenuColumnSortDescending,
        MenuColumnClearSorting,
        MenuColumnClear,
        MenuColumnClearFilter,
        MenuColumnFilter,
        MenuColumnFilterEditor,
        MenuColumnShowFilterEditor,
        MenuColumnGroup,
        MenuColumnGroupBox,
        MenuColumnHide,
        MenuColumnMRU,
        MenuColumnChooseColumns,
        MenuColumnColumnCustomization,
        MenuColumnColumnCustomizationCaption,
        MenuColumnShowColumnCustomizationForm,
        MenuColumnBestFit,
        MenuColumnBestFitAllColumns,
        MenuFooterSum,
        MenuFooterSumSubMenu,
        MenuFooterMin,
        MenuFooterMax,
        MenuFooterCount,
        MenuFooterCountDistinct,
        MenuFooterAverage,
        PopupFilterApply,
        PopupFilterClear,
        PopupAutoFilterSelectAll,
    }

    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; } = new GridLocalizer();

        public virtual string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                case GridStringId.CustomizationCaption: return "Customization";
                case GridStringId.MenuColumnSortAscending: return "Sort Ascending";
                case GridStringId.MenuColumnSortDescending: return "Sort Descending";
                case GridStringId.MenuColumnClearSorting: return "Clear Sorting";
                case GridStringId.MenuColumnHide: return "Hide This Column";
                case GridStringId.MenuColumnColumnCustomization: return "Column Chooser";
                case GridStringId.MenuColumnBestFit: return "Best Fit";
                case GridStringId.MenuColumnBestFitAllColumns: return "Best Fit (all columns)";
                default: return id.ToString();
            }
        }
    }
}
