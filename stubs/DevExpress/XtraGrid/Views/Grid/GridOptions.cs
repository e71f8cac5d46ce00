// Stands in for DevExpress: a grid view's option sets and appearances; the view reads the options it acts on.
namespace DevExpress.XtraGrid.Views.Grid
{
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.Utils.Controls;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Base;

    public class GridOptionsView : BaseOptions
    {
        private bool showIndicator = true;
        private bool showColumnHeaders = true;
        private bool rowAutoHeight;
        private bool columnAutoWidth = true;

        public bool EnableAppearanceEvenRow { get; set; }

        public bool EnableAppearanceOddRow { get; set; }

        public bool ShowGroupPanel { get; set; } = true;

        public bool ShowIndicator { get => this.showIndicator; set => this.Set(ref this.showIndicator, value); }

        public bool ShowColumnHeaders { get => this.showColumnHeaders; set => this.Set(ref this.showColumnHeaders, value); }

        public bool RowAutoHeight { get => this.rowAutoHeight; set => this.Set(ref this.rowAutoHeight, value); }

        public bool ColumnAutoWidth { get => this.columnAutoWidth; set => this.Set(ref this.columnAutoWidth, value); }

        public DefaultBoolean ShowHorizontalLines { get; set; }

        public DefaultBoolean ShowVerticalLines { get; set; }

        public DefaultBoolean ColumnHeaderAutoHeight { get; set; }

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public FilterButtonShowMode HeaderFilterButtonShowMode { get; set; }
    }

    public class GridOptionsBehavior : BaseOptions
    {
        private bool editable = true;
        private GridEditingMode editingMode;

        public bool Editable { get => this.editable; set => this.Set(ref this.editable, value); }

        public GridEditingMode EditingMode { get => this.editingMode; set => this.Set(ref this.editingMode, value); }

        public EditorShowMode EditorShowMode { get; set; }
    }

    public class GridOptionsSelection : BaseOptions
    {
        private bool multiSelect;

        public bool MultiSelect { get => this.multiSelect; set => this.Set(ref this.multiSelect, value); }

        public bool EnableAppearanceFocusedCell { get; set; } = true;

        public bool EnableAppearanceFocusedRow { get; set; } = true;

        public bool EnableAppearanceHideSelection { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;

        public bool EnableGroupPanelMenu { get; set; } = true;

        public bool EnableFooterMenu { get; set; } = true;

        public bool ShowAutoFilterRowItem { get; set; } = true;

        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;

        public bool ShowGroupSortSummaryItems { get; set; } = true;

        public bool ShowSplitItem { get; set; } = true;

        public DefaultBoolean ShowAddNewSummaryItem { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
    }

    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;

        public bool AlwaysVisible { get; set; }

        public string FindNullPrompt { get; set; }

        public FindMode FindMode { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
    }

    public class GridOptionsEditForm
    {
        public Control CustomEditFormLayout { get; set; }

        public EditFormBindingMode BindingMode { get; set; }

        public EditFormModifiedAction ActionOnModifiedRowChange { get; set; }

        public DefaultBoolean ShowUpdateCancelPanel { get; set; }

        public DefaultBoolean ShowOnDoubleClick { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();

        public AppearanceObject EvenRow { get; } = new AppearanceObject();

        public AppearanceObject OddRow { get; } = new AppearanceObject();

        public AppearanceObject FocusedRow { get; } = new AppearanceObject();

        public AppearanceObject SelectedRow { get; } = new AppearanceObject();

        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();

        public AppearanceObject GroupRow { get; } = new AppearanceObject();
    }
}
