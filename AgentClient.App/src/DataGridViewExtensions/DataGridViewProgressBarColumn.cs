/*
 * Image column that uses DataGridViewProgressBarCell as its cell template and stores progress-bar
 * appearance settings. These settings are colours, border visibility, font and a cached font
 * height, a ProgressImage, a maximum value and a suffix string. The constructor sets the defaults.
 * Clone carries every setting over to the copy.
 */
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.ExtendedControls.ProgressBarEx;
using AgentClient.Core.Annotations;


namespace AgentClient.App.DataGridViewExtensions
{
    internal class DataGridViewProgressBarColumn : DataGridViewImageColumn
    {
        private Color backgroundColor;
        private Color borderColor;

        private Color passiveForeColor;
        private Color activeForeColor;
        
        private Font fontProgressBar;
        /// <summary>
        /// Taken from the font in the constructor only. Assigning FontProgressBar later does not
        /// update it.
        /// </summary>
        private int fontHeightProgressBar;
        
        /// <summary>
        /// Exposed read-only through MaxValue. No code here sets it except Clone, which copies it.
        /// </summary>
        private int maxValue;

        private ProgressImage progressImage;

        private bool borderVisible;
        private string textBehindPercentNumber;

        [UsedImplicitly]
        public DataGridViewProgressBarColumn()
        {

            CellTemplate = new DataGridViewProgressBarCell();

            backgroundColor = Color.SlateGray;
            borderColor = Color.Black;

            borderVisible = true;

            passiveForeColor = Color.Black;
            activeForeColor = Color.LightGray;

            // Clone copies this reference, so a cloned column shares the same Font instance.
            fontProgressBar = new Font("Arial", 8f);
            fontHeightProgressBar = fontProgressBar.Height;

            progressImage = ProgressImage.Red;

            textBehindPercentNumber = "%";
        }

        public override sealed DataGridViewCell CellTemplate
        {
            get => base.CellTemplate;
            set => base.CellTemplate = value;
        }

        /// <summary>
        /// The base Clone creates a column of the same runtime type and copies only the base column
        /// properties. Each field declared here must be copied by hand, or the clone falls back to
        /// the constructor defaults.
        /// </summary>
        public override object Clone()
        {
            var dataGridViewColumn = (DataGridViewProgressBarColumn)base.Clone();
            // The cast of a null result yields null, which is passed on unchanged.
            if (dataGridViewColumn == null)
                return null;
            dataGridViewColumn.backgroundColor = backgroundColor;
            dataGridViewColumn.borderColor = borderColor;
            dataGridViewColumn.borderVisible = borderVisible;

            dataGridViewColumn.passiveForeColor = passiveForeColor;
            dataGridViewColumn.activeForeColor = activeForeColor;

            dataGridViewColumn.fontProgressBar = fontProgressBar;
            dataGridViewColumn.fontHeightProgressBar = fontHeightProgressBar;

            dataGridViewColumn.maxValue = maxValue;

            dataGridViewColumn.progressImage = progressImage;

            dataGridViewColumn.textBehindPercentNumber = textBehindPercentNumber;

            return dataGridViewColumn;
        }
        [UsedImplicitly]
        public Color BackgroundColor
        {
            get => backgroundColor;
            set => backgroundColor = value;
        }
        [UsedImplicitly]
        public Color BorderColor
        {
            get => borderColor;
            set => borderColor = value;
        }

        internal bool BorderVisible
        {
            get => borderVisible;
            set => borderVisible = value; 
        }

        [UsedImplicitly]
        public Color PassiveForeColor
        {
            get => passiveForeColor;
            set => passiveForeColor = value;
        }
        
        [UsedImplicitly]
        public Color ActiveForeColor
        {
            get => activeForeColor;
            set => activeForeColor = value;
        }
        
        [UsedImplicitly]
        public Font FontProgressBar
        {
            get => fontProgressBar;
            set => fontProgressBar = value;
        }

        /// <summary>
        /// Hidden from the property grid and from IntelliSense. It is a cached value rather than a
        /// design-time setting.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
        System.ComponentModel.Browsable(false), UsedImplicitly]
        public int FontHeightProgressBar
        {

            get => fontHeightProgressBar;
            // Can be set apart from FontProgressBar, so the two may disagree.
            set => fontHeightProgressBar = value;
        }

        internal int MaxValue => maxValue;

        [UsedImplicitly]
        public ProgressImage ProgressImage
        {
            get => progressImage;
            set => progressImage = value;
        }

        /// <summary>
        /// Defaults to "%".
        /// </summary>
        [UsedImplicitly]
        public string TextBehindPercentNumber
        {
            get { return textBehindPercentNumber; }
            set { textBehindPercentNumber = value; }
        }

    }
}
