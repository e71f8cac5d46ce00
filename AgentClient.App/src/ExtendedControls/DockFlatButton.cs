/*
 * Wraps a FlatButton in a UserControl so it can be docked and styled through one set of designer
 * properties. The constructor creates the inner button before any property is set, so setters can
 * forward colours, image, alignment and text to it straight away. OnCreateControl then docks the
 * button to fill this control and routes clicks from both surfaces into the new Click event. Image
 * resizes this control around the picture, and ImageAlign recomputes where the text sits.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using AgentClient.Core.Annotations;


namespace AgentClient.App.ExtendedControls
{

    /// <summary>
    /// UserControl wrapping a FlatButton. It forwards appearance settings to the inner button and
    /// re-raises clicks as its own Click.
    /// </summary>
    public class DockFlatButton : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Created in the constructor, so it is never null by the time any property setter runs.
        /// </summary>
        private readonly FlatButton flatButton;
        private System.Drawing.Image image;
        /// <summary>
        /// These defaults match the DefaultValue attributes on the matching colour properties.
        /// </summary>
        private System.Drawing.Color colorFocus = System.Drawing.Color.Gainsboro;
        private System.Drawing.Color colorFocusHover = System.Drawing.Color.DarkGray;
        private System.Drawing.Color colorNormal = System.Drawing.SystemColors.Control;
        private System.Drawing.Color colorNormalHover = System.Drawing.Color.Silver;
        /// <summary>
        /// Read by the TextAlign setter to decide which side of the image the text goes on.
        /// MiddleLeft matches the inner button's initial ImageAlign.
        /// </summary>
        private System.Drawing.ContentAlignment imageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        /// <summary>
        /// Starts empty, so Text returns an empty string rather than null until it is set.
        /// </summary>
        private string _Text = "";

        private System.ComponentModel.IContainer components = null;

        public DockFlatButton()
        {

            InitializeComponent();

            // The inner button is created after InitializeComponent. It stays at 22x22 at (1,1)
            // until OnCreateControl docks it to fill.
            this.SuspendLayout();

            //
            // flatButton
            //
            flatButton = new FlatButton();
            // MiddleLeft image with MiddleRight text is the same pair the TextAlign setter
            // produces for a MiddleLeft image and Right alignment.
            flatButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            flatButton.Location = new System.Drawing.Point(1, 1);
            flatButton.Name = "flatButton";
            flatButton.Size = new System.Drawing.Size(22, 22);
            flatButton.TabIndex = 1;
            flatButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Controls.Add(flatButton);

            this.ResumeLayout(false);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Applied at creation so a ColorNormal set before the handle exists takes effect.
            this.BackColor = ColorNormal;
            // Clicks on the control surface and on the inner button both reach _Click.
            base.Click += new EventHandler(_Click);

            // Filling the client area overrides the 22x22 start size, so the inner button follows
            // whatever size the Image setter gives this control.
            flatButton.Dock = System.Windows.Forms.DockStyle.Fill;
            // The inner button covers the whole surface once docked, so this subscription carries
            // most clicks.
            flatButton.Click += new EventHandler(_Click);
        }

        /// <summary>
        /// Hides Control.Click. Only handlers attached through a DockFlatButton reference receive
        /// the forwarded clicks.
        /// </summary>
        public new event EventHandler Click;

        #region Appearance Properties

        /// <summary>
        /// The setter forwards the colour to the inner button at once, so setting it before the
        /// handle exists also takes effect.
        /// </summary>
        [System.ComponentModel.Category("FlatButton Appearance")]
        [System.ComponentModel.Description("The control's Color when it has focus")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Gainsboro")]
        [UsedImplicitly]
        public System.Drawing.Color ColorFocus
        {
            get { return colorFocus; }
            set
            {
                colorFocus = value;
                flatButton.ColorFocus = colorFocus;
            }
        }

        [System.ComponentModel.Category("FlatButton Appearance")]
        [System.ComponentModel.Description("The control's Color when it has focus and the mouse cursor is hovering over it.")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "DarkGray")]
        [UsedImplicitly]
        public System.Drawing.Color ColorFocusHover
        {
            get { return colorFocusHover; }
            set
            {
                colorFocusHover = value;
                flatButton.ColorFocusHover = colorFocusHover;
            }
        }

        [System.ComponentModel.Category("FlatButton Appearance")]
        [System.ComponentModel.Description("The control's normal background Color.")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Control")]
        [UsedImplicitly]
        public System.Drawing.Color ColorNormal
        {
            get { return colorNormal; }
            set
            {
                colorNormal = value;
                // Unlike the other colours, this one sets this control's background and is not
                // forwarded to the inner button.
                BackColor = value;
            }
        }

        [System.ComponentModel.Category("FlatButton Appearance")]
        [System.ComponentModel.Description("The control's Color when the mouse cursor is hovering over it.")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Silver")]
        [UsedImplicitly]
        public System.Drawing.Color ColorNormalHover
        {
            get { return colorNormalHover; }
            set
            {
                colorNormalHover = value;
                flatButton.ColorNormalHover = colorNormalHover;
            }
        }

        /// <summary>
        /// The getter reads the inner button, so it shows the last non-null image passed in.
        /// </summary>
        [System.ComponentModel.Category("FlatButton Appearance")]
        [System.ComponentModel.Description("The image to be displayed on the face of the control.")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Image), "null")]
        [UsedImplicitly]
        public System.Drawing.Image Image
        {
            // Returns the inner button's image rather than the field.
            get { return flatButton.Image; }
            set
            {
                // The field is updated even for null, while the inner button keeps its old image.
                image = value;
                // Null leaves the previous image and size unchanged. A 16x16 image gives a 24x24
                // control, leaving 4 px on each side.
                if (image != null)
                {
                    flatButton.Image = image;
                    Width = image.Width + 8;
                    Height = image.Height + 8;
                }
                // Passing true also repaints child controls, so the inner button redraws with the
                // new image.
                Invalidate(true);
            }
        }

        [System.ComponentModel.Category("FlatButton Appearance")]
        [System.ComponentModel.Description("The alignment of the image to be displayed on the face of the control.")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.ContentAlignment), "MiddleLeft")]
        [System.ComponentModel.Browsable(true)]
        [UsedImplicitly]
        public System.Drawing.ContentAlignment ImageAlign
        {
            get { return imageAlign; }
            set
            {
                // This must be assigned before TextAlign is set below, because the TextAlign
                // setter reads this field to choose the text position.
                imageAlign = value;
                flatButton.ImageAlign = imageAlign;
                // Changing the image alignment always resets text placement to Right, relative to
                // the new image position.
                TextAlign = AgentClient.App.ExtendedControls.FlatButtonTextAlignment.Right;
            }
        }

        [System.ComponentModel.Category("FlatButton Appearance")]
        [System.ComponentModel.Description("The text to be displayed on the face of the control.")]
        [System.ComponentModel.DefaultValue(typeof(string), "")]
        [System.ComponentModel.Browsable(false)]
        public override string Text
        {
            // Hidden from the designer. The inner button gets the same text.
            get { return _Text; }
            set
            {
                // The stored copy is what the getter returns. The inner button is only written to,
                // never read back.
                _Text = value;
                flatButton.Text = value;
            }
        }

        /// <summary>
        /// This property is write-only and has no access modifier, so it is private. It puts the
        /// text opposite the image, or in the middle when Centered is asked for. For example, a
        /// MiddleRight image with Right gives MiddleLeft text, and a TopCenter image gives
        /// BottomCenter text.
        /// </summary>
        [System.ComponentModel.Category("FlatButton Appearance")]
        [System.ComponentModel.Description("The alignment, in relation to the image, of the text that will be displayed on the face of the control.")]
        [System.ComponentModel.DefaultValue(typeof(FlatButtonTextAlignment), "Right")]
        [System.ComponentModel.Browsable(true)]
        FlatButtonTextAlignment TextAlign
        {
            set
            {
                FlatButtonTextAlignment textAlignment = value;
                // The current value survives only for an imageAlign outside the nine cases below.
                System.Drawing.ContentAlignment contentAlignment = flatButton.TextAlign;
                // decide where TextAlignment is depending on ImageAlign

                switch (imageAlign)
                {
                    // An image on the right side pushes the text to the left, at mid height
                    // whatever the image's row.
                    case System.Drawing.ContentAlignment.TopRight:
                    case System.Drawing.ContentAlignment.MiddleRight:
                    case System.Drawing.ContentAlignment.BottomRight:
                        contentAlignment = textAlignment == FlatButtonTextAlignment.Centered ?
                            System.Drawing.ContentAlignment.MiddleCenter : System.Drawing.ContentAlignment.MiddleLeft;
                        break;
                    case System.Drawing.ContentAlignment.TopCenter:
                        contentAlignment = textAlignment == FlatButtonTextAlignment.Centered ?
                                            System.Drawing.ContentAlignment.MiddleCenter : System.Drawing.ContentAlignment.BottomCenter;
                        break;
                    // A centred image leaves no free side, so the text is centred whatever
                    // alignment was asked for.
                    case System.Drawing.ContentAlignment.MiddleCenter:
                        contentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
                        break;
                    case System.Drawing.ContentAlignment.BottomCenter:
                        contentAlignment = textAlignment == FlatButtonTextAlignment.Centered ?
                                            System.Drawing.ContentAlignment.MiddleCenter : System.Drawing.ContentAlignment.TopCenter;
                        break;
                    // An image on the left side puts the text at MiddleRight. This is the default
                    // pair the constructor sets up.
                    case System.Drawing.ContentAlignment.TopLeft:
                    case System.Drawing.ContentAlignment.MiddleLeft:
                    case System.Drawing.ContentAlignment.BottomLeft:
                        contentAlignment = textAlignment == FlatButtonTextAlignment.Centered ?
                                            System.Drawing.ContentAlignment.MiddleCenter : System.Drawing.ContentAlignment.MiddleRight;
                        break;
                }
                // Written unconditionally, so even an unchanged result is reassigned to the inner
                // button.
                flatButton.TextAlign = contentAlignment;
            }
        }

        /// <summary>
        /// Receives clicks from both this control's base Click and the inner button's Click.
        /// </summary>
        private void _Click(object sender, EventArgs e)
        {
            // The sender is always this control, whichever source was clicked.
            Click?.Invoke(this, e);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The inner button was added to Controls, so the base disposal also disposes it as a
            // child control.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a 30x28 starting size, which the Image setter replaces with the image size plus 8
        /// px.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DockFlatButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DockFlatButton";
            this.Size = new System.Drawing.Size(30, 28);
            this.ResumeLayout(false);

        }
    }
}
