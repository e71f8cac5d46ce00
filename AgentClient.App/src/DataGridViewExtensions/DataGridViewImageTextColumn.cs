/*
 * Text box column whose cell template is DataGridViewImageTextCell, so cells it creates paint an
 * image next to their text.
 */
using System.Windows.Forms;

namespace AgentClient.App.DataGridViewExtensions
{
    internal class DataGridViewImageTextColumn :DataGridViewTextBoxColumn
    {
        [AgentClient.Core.Annotations.UsedImplicitly]
        public DataGridViewImageTextColumn()
        {
            this.CellTemplate = new DataGridViewImageTextCell();
        }

        /// <summary>
        /// Sealed, so the virtual call in the constructor cannot reach a subclass override.
        /// </summary>
        public override sealed DataGridViewCell CellTemplate
        {
            get => base.CellTemplate;
            set => base.CellTemplate = value;
        }

    }
}
