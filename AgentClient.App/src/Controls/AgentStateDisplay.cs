/*
 * A status tile for one agent: it shows a state icon, a status caption and the call path from an
 * AcdAgentStateView, and paints a coloured background with a 3 px border on the side given by the
 * dock edge. Assigning StateView subscribes to the view's Changed event and to its wrap-up timer,
 * then fills the labels once. Both handlers move themselves onto the UI thread before touching
 * controls. SetDockStyle and SetSkin change how the tile looks, and OnPaintBackground reads both
 * settings on every repaint.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.App.Forms;
using AgentClient.App.Properties;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;

namespace AgentClient.App.Controls
{
    using Resources = AgentClient.App.Properties.Resources;

    /// <summary>
    /// Zeigt den aktuellen Server-Status eines Agenten an.
    /// </summary>
    internal class AgentStateDisplay : UserControl
    {
        /// <summary>
        /// Set only through the StateView setter, which keeps both event subscriptions tied to
        /// whichever view is current.
        /// </summary>
        private AcdAgentStateView stateView;
        /// <summary>
        /// Stored by SetDockStyle and read by OnPaintBackground to decide which edge gets the
        /// border line; until then it holds the enum's default value.
        /// </summary>
        private DockEdges dockStyle;
        /// <summary>
        /// Same colours that SetSkin falls back to when it is passed null.
        /// </summary>
        private DockBarStyle dockBarStyle = new DockBarStyle
        {
            BorderColor = Color.Goldenrod,
            ButtonColor = Color.Transparent,
            FontColor = Color.Black,
        };
        
        public AgentStateDisplay()
        {
            try
            {
                InitializeComponent();

                // With user painting, painting confined to WM_PAINT and double buffering, the
                // custom background is drawn off-screen without flicker; ResizeRedraw repaints on
                // every resize so the border follows the new size.
                SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint |
                         ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            }
            catch (Exception ex)
            {
                // Setup errors are logged and not rethrown, so the control is still constructed.
                Logger.ErrorException(ex);
            }

            Logger.Debug(Logger.GetMyFullName());
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // Clearing first keeps the previous frame from showing through transparent fill
                // colours.
                e.Graphics.Clear(SystemColors.Control);

                // Rahmen für den Rest malen.
                Rectangle innerPartRect;
                PointF linePoint1, linePoint2;
                // Each dock edge puts a 3 px border on the side facing the rest of the window and
                // fills the remaining area. For Bottom, the 3 px pen centred
                // on y=1 covers rows 0–2 and the fill starts at row 3. Top and any other value use
                // the default branch.
                switch (dockStyle)
                {
                    case DockEdges.Bottom:
                        innerPartRect = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y + 3), new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom));
                        linePoint1 = new PointF(ClientRectangle.Location.X, ClientRectangle.Location.Y + 1);
                        linePoint2 = new PointF(ClientRectangle.Size.Width, ClientRectangle.Location.Y + 1);
                        break;
                    case DockEdges.Left:
                        // For Left the border sits on the right edge: with width 250 the line at
                        // x=248 covers columns 247–249 and the fill is 247 px wide.
                        innerPartRect = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y), new Size(ClientRectangle.Size.Width - 3, ClientRectangle.Bottom));
                        linePoint1 = new PointF(ClientRectangle.Size.Width - 2, ClientRectangle.Location.Y);
                        linePoint2 = new PointF(ClientRectangle.Size.Width - 2, ClientRectangle.Bottom);
                        break;
                    case DockEdges.Right:
                        // For Right the line at x=1 covers columns 0–2 and the fill starts at
                        // column 3.
                        innerPartRect = new Rectangle(new Point(ClientRectangle.Location.X + 3, ClientRectangle.Location.Y), new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom));
                        linePoint1 = new PointF(ClientRectangle.Location.X + 1, ClientRectangle.Location.Y);
                        linePoint2 = new PointF(ClientRectangle.Location.X + 1, ClientRectangle.Bottom);
                        break;
                    default:
                        // With Bottom=46 the fill covers rows 0–42 and the line at y=41 covers
                        // rows 40–42; it is drawn after the fill, so it paints over those rows.
                        innerPartRect = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y), new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom - 3));
                        linePoint1 = new PointF(ClientRectangle.Location.X, ClientRectangle.Bottom - 5);
                        linePoint2 = new PointF(ClientRectangle.Size.Width, ClientRectangle.Bottom - 5);
                        break;
                }

                // Farben anhand des Agentenstatus entscheiden.
                var simplifiedStateDescription = stateView.GetSimplifiedStateDescription();
                // Only the no-connection caption switches the fill to red; every other state uses
                // ButtonColor, which is transparent by default.
                var innerPartColor = simplifiedStateDescription.Equals(Core.Resources.Captions.Keine_Verbindung_zum_Server)
                                         ? Color.Red
                                         : dockBarStyle.ButtonColor;

                // Textfarbe anpassen, damit die Beschriftung noch lesbar bleibt.
                var txtColor = simplifiedStateDescription.Equals(Core.Resources.Captions.Keine_Verbindung_zum_Server)
                    ? Color.White
                    : dockBarStyle.FontColor;
                // Set during painting, so the label colour is re-evaluated on every repaint
                // together with the fill colour.
                labelDescription.ForeColor = txtColor;

                // Fill comes before the line so the border stays visible on top of the fill.
                e.Graphics.FillRectangle(new SolidBrush(innerPartColor), innerPartRect);
                e.Graphics.DrawLine(new Pen(new SolidBrush(dockBarStyle.BorderColor), 3), linePoint1, linePoint2);
            }
            catch (Exception ex)
            {
                // Painting errors are logged and swallowed so a failed repaint does not end the
                // message loop.
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Write-only. The order is: detach from the old view, store the new one, attach, then fill
        /// the labels once. Without the detach step, a replaced view would keep raising events into
        /// this control.
        /// </summary>
        internal AcdAgentStateView StateView
        {
            set
            {
                // Vorherige Events vom State deregistrieren.
                if (stateView != null)
                {
                    stateView.Changed -= OnSimplifiedAgentStateChanged;
                    // Both subscriptions are removed together, mirroring the two added below.
                    stateView.StateController.WrapUpTime.ElapsedDurationTimeChanged -= HandleElapsedDurationTimeChanged;
                }

                stateView = value;

                // Wenn neue Daten null sind -> fertig.
                if (stateView == null)
                    return;

                // Events vom State registrieren.
                stateView.Changed += OnSimplifiedAgentStateChanged;
                // Wrap-up ticks overwrite labelDescription with the countdown text until the timer
                // reports it is inactive.
                stateView.StateController.WrapUpTime.ElapsedDurationTimeChanged += HandleElapsedDurationTimeChanged;

                // Nach Start muss der Status einmalig gesetzt werden.
                OnSimplifiedAgentStateChanged(this, EventArgs.Empty);
            }
        }

        #region EventHandler
        private void OnSimplifiedAgentStateChanged(object sender, EventArgs args)
        {
            // Events may come from non-UI threads; Invoke blocks until the UI thread has rerun
            // this method with the same arguments.
            if (InvokeRequired)
            {
                Invoke(new StandardAction<EventArgs>(OnSimplifiedAgentStateChanged), sender, args);
                return;
            }

            // The view can be cleared by the setter, and then every label update is skipped.
            if (stateView == null)
                return;

            pictureBoxState.Image = stateView.GetImageAgentStatus23X20();
            labelDescription.Text = stateView.GetSimplifiedStateDescription();

            // XPath des Calls den der Agent annehmen wird, zeigen.
            labelXPath.Text = stateView.CallXPath;
        }

        /// <summary>
        /// Shows the wrap-up countdown in place of the normal status caption.
        /// </summary>
        private void HandleElapsedDurationTimeChanged(object sender, WrapUpTimeEventArgs args)
        {
            if (InvokeRequired)
            {
                Logger.Debug("{0}.{1} InvokeRequired", 
                    MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                Invoke(new StandardAction<WrapUpTimeEventArgs>(HandleElapsedDurationTimeChanged), sender, args);
                return;
            }

            try
            {
                // Active with RemainingTime 12 gives the wrap-up caption followed by two spaces
                // and "(12 s)"; when inactive the normal simplified description is restored.
                labelDescription.Text = args.Active ? string.Format("{0}  ({1} s)", Core.Resources.Captions.Nachbearbeitung, args.RemainingTime) : stateView.GetSimplifiedStateDescription();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Setzt den Dock-Style den der StateDisplay haben soll.
        /// </summary>
        /// <param name="dockStyle">DockStyle der gesetzt werden soll.</param>
        internal void SetDockStyle(DockEdges dockStyle)
        {
            // The switch has no default branch, so any other value stores the edge but leaves the
            // current BackgroundImage unchanged.
            this.dockStyle = dockStyle;
            switch (dockStyle)
            {
                case DockEdges.Bottom:
                    BackgroundImage = Resources.backgroundStatusBottom;
                    break;
                case DockEdges.Top:
                    BackgroundImage = Resources.backgroundStatusTop;
                    break;
                case DockEdges.Right:
                    BackgroundImage = Resources.backgroundStatusRight;
                    break;
                case DockEdges.Left:
                    BackgroundImage = Resources.backgroundStatusLeft;
                    break;
            }
        }

        /// <summary>
        /// Aussehen der Statuszeile konfigurieren
        /// </summary>
        /// <param name="style">Neues Aussehen</param>
        internal void SetSkin(DockBarStyle style)
        {
            // Stores the reference itself, so later changes to the caller's object show up here on
            // the next repaint.
            dockBarStyle = style;
            if (dockBarStyle == null)
                dockBarStyle = new DockBarStyle
                {
                    BorderColor = Color.Goldenrod,
                    ButtonColor = Color.Transparent,
                    FontColor = Color.Black,
                };

            ForeColor = dockBarStyle.FontColor;
            BackColor = Color.Transparent;
            // Drops any image set by SetDockStyle, so the painted fill and border become the whole
            // background.
            BackgroundImage = null;
            // Refresh repaints at once rather than waiting for the next invalidation.
            Refresh();
        }

        /// <summary>
        /// Aussehen der Statuszeile liefern
        /// </summary>
        internal DockBarStyle GetSkin()
        {
            // Writes the current ForeColor back into the shared style object and returns that same
            // instance, not a copy.
            dockBarStyle.FontColor = ForeColor;
            return dockBarStyle;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Detaching first stops the state view from calling handlers on a control that is
            // being disposed.
            if (stateView != null)
            {
                stateView.Changed -= OnSimplifiedAgentStateChanged;
                stateView.StateController.WrapUpTime.ElapsedDurationTimeChanged -= HandleElapsedDurationTimeChanged;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// labelDescription sits in row 0 and labelXPath in row 1 of the first column;
        /// pictureBoxState spans both rows in the fixed-width second column.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel;
        private LabelControl labelDescription;
        private PictureBox pictureBoxState;
        private LabelControl labelXPath;

        /// <summary>Erforderliche Designervariable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentStateDisplay));
            tableLayoutPanel = new TableLayoutPanel();
            labelXPath = new LabelControl();
            labelDescription = new LabelControl();
            pictureBoxState = new PictureBox();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxState)).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.AutoSize = true;
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 213F));
            tableLayoutPanel.Controls.Add(labelXPath, 0, 1);
            tableLayoutPanel.Controls.Add(labelDescription, 0, 0);
            tableLayoutPanel.Controls.Add(pictureBoxState, 1, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Font = new Font("Microsoft Sans Serif", 8F);
            tableLayoutPanel.ForeColor = Color.Black;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.Size = new Size(250, 46);
            tableLayoutPanel.TabIndex = 0;
            // 
            // labelXPath
            // 
            labelXPath.Appearance.Font = new Font("Arial", 8F);
            labelXPath.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelXPath.Dock = DockStyle.Fill;
            labelXPath.Location = new Point(3, 23);
            labelXPath.MaximumSize = new Size(220, 22);
            labelXPath.Name = "labelXPath";
            labelXPath.Size = new Size(0, 14);
            labelXPath.TabIndex = 3;
            // 
            // labelDescription
            // 
            labelDescription.Appearance.Font = new Font("Arial", 8F);
            labelDescription.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelDescription.Dock = DockStyle.Fill;
            labelDescription.Location = new Point(3, 3);
            labelDescription.Name = "labelDescription";
            labelDescription.Size = new Size(31, 14);
            labelDescription.TabIndex = 0;
            labelDescription.Text = "Status";
            // 
            // pictureBoxState
            // 
            pictureBoxState.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            pictureBoxState.Image = (Image)resources.GetObject("pictureBoxState.Image");
            pictureBoxState.Location = new Point(220, 4);
            pictureBoxState.Margin = new Padding(0, 4, 10, 0);
            pictureBoxState.Name = "pictureBoxState";
            pictureBoxState.Padding = new Padding(2, 0, 0, 0);
            tableLayoutPanel.SetRowSpan(pictureBoxState, 2);
            pictureBoxState.Size = new Size(20, 42);
            pictureBoxState.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBoxState.TabIndex = 2;
            pictureBoxState.TabStop = false;
            // 
            // AgentStateDisplay
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = Color.Transparent;
            Controls.Add(tableLayoutPanel);
            Font = new Font("Microsoft Sans Serif", 8F);
            ForeColor = Color.Black;
            Margin = new Padding(0);
            MaximumSize = new Size(250, 0);
            MinimumSize = new Size(150, 0);
            Name = "AgentStateDisplay";
            Size = new Size(250, 46);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxState)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
