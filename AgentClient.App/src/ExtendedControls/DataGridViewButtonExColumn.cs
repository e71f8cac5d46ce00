/*
 * Column that supplies DataGridViewButtonExCell as its cell template and holds the settings those
 * cells read while painting: an image, its alignment, whether to scale it, and the row currently
 * under the mouse.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Annotations;

namespace AgentClient.App.ExtendedControls
{
    [SuppressMessage("ReSharper", "ConvertPropertyToExpressionBody")]
    public class DataGridViewButtonExColumn : DataGridViewButtonColumn
    {
        private Image buttonImage;
        private ContentAlignment contentAlignment;
        private bool scaleImage;

        public DataGridViewButtonExColumn()
        {
            // New cells in this column are cloned from this template.
            CellTemplate = new DataGridViewButtonExCell();
            buttonImage = null;
            contentAlignment = ContentAlignment.TopLeft;
            scaleImage = false;
            IndexMouseOver = -1;
        }

        public sealed override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set { base.CellTemplate = value; }
        }

        /// <summary>
        /// Copies the image reference, alignment and scale flag; IndexMouseOver is not copied.
        /// </summary>
        public override object Clone()
        {
            var clone = (DataGridViewButtonExColumn)base.Clone();
            if (clone == null) return null;
            clone.buttonImage = buttonImage;
            clone.contentAlignment = contentAlignment;
            clone.scaleImage = scaleImage;
            return clone;
        }

        public Image ButtonImage
        {
            internal get { return buttonImage; }
            set { buttonImage = value; }
        }

        [UsedImplicitly]
        public ContentAlignment ContentAlignment
        {
            get { return contentAlignment; }
            set { contentAlignment = value; }
        }

        public bool ScaleImage
        {
            internal get { return scaleImage; }
            set { scaleImage = value; }
        }

        [UsedImplicitly]
        public int IndexMouseOver { get; set; }
    }
}
