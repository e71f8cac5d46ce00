// Stands in for DevExpress: the body of a grid's edit form, the row's layout above an Update/Cancel panel.
namespace DevExpress.XtraGrid.EditForm.Helpers.Controls
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;

    public class EditFormContainer : Panel
    {
        public EditFormContainer(Control layout, bool showUpdateCancelPanel)
        {
            var panel = new PanelControl { Dock = DockStyle.Bottom, Height = 36, Visible = showUpdateCancelPanel };
            var update = new SimpleButton { Text = "Update", Location = new Point(8, 6) };
            var cancel = new SimpleButton { Text = "Cancel", Location = new Point(96, 6) };
            update.Click += (sender, e) => this.FindForm()?.Close();
            cancel.Click += (sender, e) => this.FindForm()?.Close();
            panel.Controls.Add(update);
            panel.Controls.Add(cancel);
            layout.Dock = DockStyle.Fill;
            this.Dock = DockStyle.Fill;
            // The layout is shown at least as large as it is designed at: a layout control in it gets its root group's designed size.
            layout.PerformLayout();
            var sizes = layout.Controls.OfType<LayoutControl>().Select(inner => layout.Size - inner.Size + inner.Root.DesignBounds.Size).Append(layout.Size).ToList();
            this.Size = new Size(sizes.Max(s => s.Width), sizes.Max(s => s.Height) + (showUpdateCancelPanel ? panel.Height : 0));
            this.Controls.Add(layout);
            this.Controls.Add(panel);
        }
    }
}
