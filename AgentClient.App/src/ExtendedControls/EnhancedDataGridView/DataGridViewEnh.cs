/*
 * Extends the WinForms DataGridView with a pluggable decorator, a hook into background painting,
 * and designer-visible shortcuts to the default row cell styles. Assigning a decorator hands it
 * this grid, and with that handover the decorator attaches itself. PaintBackground raises
 * BackgroundPainted first and skips the built-in background when a handler sets Handled. The color
 * properties store nothing of their own; each reads and writes RowsDefaultCellStyle or
 * AlternatingRowsDefaultCellStyle.
 */
namespace AgentClient.App.ExtendedControls.EnhancedDataGridView
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using AgentClient.App.CustomEventArgs;
    using AgentClient.Core.Annotations;
    using AgentClient.CrossCutting.Logger;

    /// <summary>
    /// </summary>
    public class DataGridViewEnh : DataGridView
    {
        /// <summary>
        /// </summary>
        private IDataGridViewDecorator decorator;

        /// <summary>
        /// Handlers receive the graphics and grid bounds and may set Handled to take over
        /// background painting.
        /// </summary>
        public delegate void PaintBackgroundHandler(object sender, PaintBackgroundEventArgs eventArgs);

        /// <summary>
        /// </summary>
        public event PaintBackgroundHandler BackgroundPainted;

        #region Properties

        /// <summary>
        /// </summary>
        [Category("Appearance")]
        [DefaultValue("BackgroundRowPainter")]
        [UsedImplicitly]
        public IDataGridViewDecorator Decorator
        {
            get
            {
                return decorator;
            }

            set
            {
                // Null is ignored, so once a decorator is set it cannot be cleared through this
                // property.
                if (value == null)
                    return;

                decorator = value;
                // Handing over the grid is what attaches the decorator; for ColumnHeaderPainter
                // this hooks its mouse and painting handlers.
                decorator.DataGridView = this;
            }
        }

        protected override void PaintBackground(
            Graphics graphics,
            Rectangle clipBounds,
            Rectangle gridBounds)
        {
            // Only gridBounds reaches handlers; clipBounds is used solely for the base painting.
            var args = new PaintBackgroundEventArgs(graphics, gridBounds);

            // Subscribers run before the base painting, so any one of them can suppress it through
            // Handled.
            if (BackgroundPainted != null)
                BackgroundPainted(this, args);

            if (!args.Handled)
                base.PaintBackground(graphics, clipBounds, gridBounds);
        }

        protected override void OnEnter(EventArgs e)
        {
            try
            {
                // Exceptions raised while the base class handles focus entry are logged and
                // swallowed, so entering the grid does not end in an unhandled exception.
                base.OnEnter(e);
            }

            #pragma warning disable CC0004 // Empty Catch Block
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }

            #pragma warning restore CC0004 // Empty Catch Block
        }

        /// <summary>
        /// </summary>
        [Description(
            "Gibt an, ob die Zelle mit einem HoverEffekt gezeichnet und beim Anklicken farbig hinterlegt wird, auch wenn der Zellenwert = Null ist, oder legt ihn fest")]
        [DefaultValue(typeof(bool), "true")]
        [UsedImplicitly]
        public bool DrawCellsWithNullValue
        {
            get
            {
                // Only stored in this class; its designer description says it governs hover and
                // click highlighting for cells whose value is null.
                return drawCellsWithNullValue;
            }

            set
            {
                drawCellsWithNullValue = value;
            }
        }

        /// <summary>
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "255;255;255")]
        [UsedImplicitly]
        public Color RowsCellStyleBackColor
        {
            get
            {
                // The DefaultValue attributes on these color properties only tell the designer
                // when a value needs serializing; they do not set the style's initial color.
                return RowsDefaultCellStyle.BackColor;
            }

            set
            {
                // Writes straight into the grid's row default style, so every row that has no
                // style of its own follows the change.
                RowsDefaultCellStyle.BackColor = value;
            }
        }

        /// <summary>
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0;0;0")]
        [UsedImplicitly]
        public Color RowsCellStyleForeColor
        {
            get
            {
                return RowsDefaultCellStyle.ForeColor;
            }

            set
            {
                RowsDefaultCellStyle.ForeColor = value;
            }
        }

        /// <summary>
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "255;247;218")]
        [UsedImplicitly]
        public Color RowsCellStyleSelectionBackColor
        {
            get
            {
                return RowsDefaultCellStyle.SelectionBackColor;
            }

            set
            {
                RowsDefaultCellStyle.SelectionBackColor = value;
            }
        }

        /// <summary>
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0;0;0")]
        [UsedImplicitly]
        public Color RowsCellStyleSelectionForeColor
        {
            get
            {
                return RowsDefaultCellStyle.SelectionForeColor;
            }

            set
            {
                RowsDefaultCellStyle.SelectionForeColor = value;
            }
        }

        /// <summary>
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "241;238;232")]
        [UsedImplicitly]
        public Color AlternatingRowsCellStyleBackColor
        {
            get
            {
                // The alternating style applies to odd-indexed rows and overrides the row default
                // style there.
                return AlternatingRowsDefaultCellStyle.BackColor;
            }

            set
            {
                AlternatingRowsDefaultCellStyle.BackColor = value;
            }
        }

        /// <summary>
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0;0;0")]
        [UsedImplicitly]
        public Color AlternatingRowsCellStyleForeColor
        {
            get
            {
                return AlternatingRowsDefaultCellStyle.ForeColor;
            }

            set
            {
                AlternatingRowsDefaultCellStyle.ForeColor = value;
            }
        }

        /// <summary>
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "255;238;274")]
        [UsedImplicitly]
        public Color AlternatingRowsCellStyleSelectionBackColor
        {
            get
            {
                return AlternatingRowsDefaultCellStyle.SelectionBackColor;
            }

            set
            {
                AlternatingRowsDefaultCellStyle.SelectionBackColor = value;
            }
        }

        /// <summary>
        /// Starts as true to match the DefaultValue attribute on DrawCellsWithNullValue.
        /// </summary>
        private bool drawCellsWithNullValue = true;

        #endregion
    }
}
