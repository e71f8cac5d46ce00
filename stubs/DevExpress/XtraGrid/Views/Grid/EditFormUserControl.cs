// Stands in for DevExpress: the base of a custom layout that a grid shows as its edit form.
namespace DevExpress.XtraGrid.Views.Grid
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    public class EditFormUserControl : XtraUserControl
    {
        private readonly Dictionary<Control, string> boundPropertyNames = new Dictionary<Control, string>();

        public void SetBoundPropertyName(Control control, string propertyName)
        {
            this.boundPropertyNames[control] = propertyName;
        }
    }
}
