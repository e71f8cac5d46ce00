/*
 * Image column whose new cells are created from a DataGridViewPercentBarCell template.
 */
using System.Windows.Forms;

namespace AgentClient.App.DataGridViewExtensions
{
    internal class DataGridViewPercentBarColumn : DataGridViewImageColumn
    {
        [AgentClient.Core.Annotations.UsedImplicitly]
        public DataGridViewPercentBarColumn()
        {
            this.CellTemplate = new DataGridViewPercentBarCell();
        }

        /// <summary>
        /// Sealed, so the constructor's virtual call cannot dispatch to a subclass override.
        /// </summary>
        public override sealed DataGridViewCell CellTemplate
        {
            get => base.CellTemplate;
            set => base.CellTemplate = value;
        }
    }
}
