/*
 * LED-style indicator control that shows one image, picked from a static table by style and color,
 * on a label that fills the control. It can blink by swapping that image with the grey one on each
 * timer tick. Changing the color or style rebuilds the current image pair through SetImage, and
 * changing the style also resizes the control to the image size. InitializeComponent has to run
 * before SetImage, because SetImage reads the timer and the label it creates.
 */
using AgentClient.App.Properties;
using AgentClient.Core.Annotations;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;
using System;
using System.ComponentModel;

namespace AgentClient.App
{
    public class SignalLight : UserControl
    {
        private readonly ToolTip toolTip = new ToolTip();
        private SignalLightStyle lightStyle;
        private SignalLightColor lightColor;
        private string toolTipText = string.Empty;
        /// <summary>
        /// Off-phase image shown while blinking, always column 0 of the current style's row.
        /// </summary>
        private Image currentGreyImage;
        /// <summary>
        /// Image for the current style and color, shown steadily and as the on-phase of blinking.
        /// </summary>
        private Image currentActiveImage;
        private LabelControl labelBackground;
        private Timer timerBlinking;

        public SignalLight()
        {
            InitializeComponent();
            lightColor = SignalLightColor.Grey;
            lightStyle = SignalLightStyle.Normal32;
            SetImage();
        }

        [Category("Appearance")]
        [UsedImplicitly]
        public SignalLightColor LightColor
        {
            get
            {
                return lightColor;
            }
            set
            {
                if ( lightColor == value ) return;

                lightColor = value;
                SetImage();
            }
        }

        [Category("Appearance")]
        [UsedImplicitly]
        public SignalLightStyle LightStyle
        {
            get
            {
                return lightStyle;
            }
            set
            {
                lightStyle = value;
                SetImage();
                SetControlSize();
            }
        }

        [Category("Appearance")]
        [UsedImplicitly]
        public string ToolTipText
        {
            get
            {
                return toolTipText;
            }
            set
            {
                toolTipText = value;
                // The tooltip is also set on the label, because the label fills the whole control
                // and would otherwise receive the mouse hover.
                toolTip.SetToolTip( this, toolTipText );
                toolTip.SetToolTip( labelBackground, toolTipText );
            }
        }

        [Category("Appearance")]
        [UsedImplicitly]
        public bool Blinking
        {
            get
            {
                return timerBlinking.Enabled;
            }
            set
            {
                timerBlinking.Enabled = value; 
                // Stopping restores the active image, since the last tick may have left the grey
                // one showing.
                if ( !value ) labelBackground.Appearance.Image = currentActiveImage;
            }
        }

        [Category("Appearance")]
        [UsedImplicitly]
        public int BlinkingInterval
        {
            get
            {
                return timerBlinking.Interval;
            }
            set
            {
                timerBlinking.Interval = value;
            }
        }
        private void SetImage()
        {
            // Both casts index the table directly, so any style or color value outside 0 to 4
            // throws IndexOutOfRangeException.
            currentGreyImage = images[ (int)lightStyle ][ 0 ];
            currentActiveImage = images[ (int)lightStyle ][ (int)lightColor ];

            // Setting Grey switches blinking off, and Blinking must be set again to restart it.
            if ( lightColor == SignalLightColor.Grey && timerBlinking.Enabled )
                timerBlinking.Enabled = false;

            labelBackground.Appearance.Image = currentActiveImage;
        }

        internal static Image GetImage(SignalLightStyle lightStyle, SignalLightColor lightColor)
        {
            return images[ (int)lightStyle ][ (int)lightColor ];
        }

        private void SignalLightResize(object sender, EventArgs args)
        {
            SetControlSize();
        }

        private void SetControlSize()
        {
            // Returns without resizing when the label does not exist yet or has no image.
            if ( labelBackground == null ) return;

            if ( labelBackground.Appearance.Image != null )
                Size = labelBackground.Appearance.Image.Size;
        }


        private void HandleTimerBlinkingTick(object sender, EventArgs args)
        {
            // Compares image references. If the active image is showing, the tick puts up the grey
            // one; any other image is replaced by the active one.
            labelBackground.Appearance.Image = labelBackground.Appearance.Image == currentActiveImage ? currentGreyImage : currentActiveImage;
        }

        /// <summary>
        /// Rows are indexed by style and columns by color. Every row here holds the same five
        /// images, so the style does not change which image appears, and columns 0 and 4 are both
        /// the grey image.
        /// </summary>
        private static readonly Image[][] images =
        {
            new[] { Properties.Resources.Led_Grey_Embedded_17, Properties.Resources.Led_Green_Embedded_17, Properties.Resources.Led_Yellow_Embedded_17, Properties.Resources.Led_Red_Embedded_17, Properties.Resources.Led_Grey_Embedded_17 },
            new[] { Properties.Resources.Led_Grey_Embedded_17, Properties.Resources.Led_Green_Embedded_17, Properties.Resources.Led_Yellow_Embedded_17, Properties.Resources.Led_Red_Embedded_17, Properties.Resources.Led_Grey_Embedded_17 },
            new[] { Properties.Resources.Led_Grey_Embedded_17, Properties.Resources.Led_Green_Embedded_17, Properties.Resources.Led_Yellow_Embedded_17, Properties.Resources.Led_Red_Embedded_17, Properties.Resources.Led_Grey_Embedded_17 },
            new[] { Properties.Resources.Led_Grey_Embedded_17, Properties.Resources.Led_Green_Embedded_17, Properties.Resources.Led_Yellow_Embedded_17, Properties.Resources.Led_Red_Embedded_17, Properties.Resources.Led_Grey_Embedded_17 },
            new[] { Properties.Resources.Led_Grey_Embedded_17, Properties.Resources.Led_Green_Embedded_17, Properties.Resources.Led_Yellow_Embedded_17, Properties.Resources.Led_Red_Embedded_17, Properties.Resources.Led_Grey_Embedded_17 }
        };

        #region Component Designer generated code

        private IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates the label and the timer, which starts disabled with a 1000 ms interval, and
        /// hooks up the tick and resize handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelBackground = new DevExpress.XtraEditors.LabelControl();
            this.timerBlinking = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelBackground
            // 
            this.labelBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBackground.Location = new System.Drawing.Point(0, 0);
            this.labelBackground.Name = "labelBackground";
            this.labelBackground.Size = new System.Drawing.Size(54, 49);
            this.labelBackground.TabIndex = 0;
            // 
            // timerBlinking
            // 
            this.timerBlinking.Interval = 1000;
            this.timerBlinking.Tick += new System.EventHandler(this.HandleTimerBlinkingTick);
            // 
            // SignalLight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labelBackground);
            this.Name = "SignalLight";
            this.Size = new System.Drawing.Size(54, 49);
            this.Resize += new System.EventHandler(this.SignalLightResize);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
