using System;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.Forms;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Enums;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Acd;
using AgentClient.Core.Supervisor;

namespace AgentClient.App.Controls
{
  /// <summary>
  /// Anzeige für ReaktionsPflichtige Nachrichten beim Agent - dockable 
  /// </summary>
  internal class AcdUmsDisplayDock : AcdDisplayBase
  {
    /// <summary>
    /// View for presenting informations about incoming UMS
    /// </summary>
    private UmsInboundController umsInboundController;

    /// <summary>
    /// Null while no message is shown. IllustrateState passes it to GetSymbol together with the UMS
    /// state, so it must be updated before the symbol is redrawn.
    /// </summary>
    private UmsInboundMessage currentMessage;

    /// <summary>
    /// Status des Agenten
    /// </summary>
    private AcdSimplifiedAgentState state;

    /// <summary>
    ///  Aktuelle Agentengruppe
    /// </summary>
    private AcdGroup group;

    /// <summary>
    /// Gibt die derzeitige Ausrichtung der Componente wieder
    /// </summary>
    private DockEdges dockStyle;

    /// <summary>
    /// Skin to use for display
    /// </summary>
    private DockBarStyle dockBarStyle = new DockBarStyle
    {
      BorderColor = Color.Goldenrod,
      ButtonColor = Color.Transparent,
      FontColor = Color.Black
    };

    /// <summary>
    /// fuer ersatz des ICallDispatcher setter
    /// </summary>
    /// <param name="umsInboundDispatcher"></param>
    internal void InitMessageDispatcher(UmsInboundController umsInboundDispatcher)
    {
      UmsInboundDispatcher = umsInboundDispatcher;
    }
    public AcdUmsDisplayDock()
    {
      InitializeComponent();

      // The control paints its own background. With AllPaintingInWmPaint and double buffering,
      // background and border are drawn in one buffered WM_PAINT pass, and ResizeRedraw repaints
      // everything on resize because the border follows the edges.
      SetStyle(ControlStyles.UserPaint |
      ControlStyles.ResizeRedraw |
      ControlStyles.AllPaintingInWmPaint |
      ControlStyles.DoubleBuffer |
      ControlStyles.OptimizedDoubleBuffer, true);

      // Initialisierung des einfachen Agentenstatus
      state = new AcdSimplifiedAgentState();
      // Start with empty labels and no symbol. No controller is attached yet.
      CleanUpMessage();

      Logger.Debug(Logger.GetMyFullName());
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
      try
      {
        // crear fondo del control con el color por defecto
        e.Graphics.Clear(SystemColors.Control);
        // The fill stops 3 px short of the side opposite the docking edge, and a 3 px line in
        // BorderColor is drawn there. E.g. docked Top with client area Y = 0 and Bottom = 40: fill covers
        // rows 0 to 36, and the line centred at y = 38 covers rows 37 to 39.
        Rectangle crBackground;
        PointF ppStart;
        PointF ppEnd;
        // selektion der Rechteckte und Start/Endpunkte fuer den BackGroundImage
        switch (dockStyle)
        {
          case DockEdges.Top:
            {
              crBackground = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y),
                                         new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom - 3));
              ppStart = new PointF(ClientRectangle.Location.X, ClientRectangle.Bottom - 2);
              ppEnd = new PointF(ClientRectangle.Size.Width, ClientRectangle.Bottom - 2);
              break;
            }
          case DockEdges.Bottom:
            {
              crBackground = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y + 3),
                                         new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom));
              ppStart = new PointF(ClientRectangle.Location.X, ClientRectangle.Location.Y + 1);
              ppEnd = new PointF(ClientRectangle.Size.Width, ClientRectangle.Location.Y + 1);
              break;
            }
          case DockEdges.Left:
            {
              crBackground = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y),
                                          new Size(ClientRectangle.Size.Width - 3, ClientRectangle.Bottom));
              ppStart = new PointF(ClientRectangle.Size.Width - 2, ClientRectangle.Location.Y);
              ppEnd = new PointF(ClientRectangle.Size.Width - 2, ClientRectangle.Bottom);
              break;
            }
          case DockEdges.Right:
            {
              crBackground = new Rectangle(new Point(ClientRectangle.Location.X + 3, ClientRectangle.Location.Y),
                                         new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom));
              ppStart = new PointF(ClientRectangle.Location.X + 1, ClientRectangle.Location.Y);
              ppEnd = new PointF(ClientRectangle.Location.X + 1, ClientRectangle.Bottom);
              break;
            }
          default:
            {
              // With no known docking edge, only the cleared control colour remains.
              return;
            }
        }
        // fuellung des background rectangle
        e.Graphics.FillRectangle(new SolidBrush(dockBarStyle.ButtonColor), crBackground);

        // wegen Image im collapse of LayoutView, DrawLine
        e.Graphics.DrawLine(new Pen(new SolidBrush(dockBarStyle.BorderColor), 3), ppStart, ppEnd);
      }
      catch (Exception ex)
      {
        // Paint errors are logged here so they do not propagate out of the paint call.
        Logger.ErrorException(ex);
      }
    }

    /// <summary>
    /// Setter fuer interne CallDispatcher Property
    /// </summary>
    private UmsInboundController UmsInboundDispatcher
    {
      set
      {
        // The subscription is switched before the current message is read, so the display starts
        // from the new controller's state.
        InitializeCallDispatcher(value);

        if (umsInboundController != null)
        {
          // A message already pending in the controller is taken over here, because only later
          // messages arrive through InboundMessage.
          currentMessage = umsInboundController.CurrentMessage;
          group = umsInboundController.CurrentGroup;
        }
        ShowMessageInformations(currentMessage, group);
        IllustrateState(state);
      }
    }

    /// <summary>
    /// Initialisiert die Komponente mit einem neuen CallDispatcher
    /// </summary>
    /// <param name="dispatcher">Neuer Dispatcher</param>
    private void InitializeCallDispatcher(UmsInboundController dispatcher)
    {
      // Event-Handler vom CallDispatcher deregistrieren
      if (umsInboundController != null)
      {
        // The old controller is detached first so it stops calling into this control. A null
        // dispatcher then leaves the control with no subscriptions.
        umsInboundController.InboundMessage -= HandleInboundMessage;
        umsInboundController.ReleaseMessage -= HandleReleaseMessage;
      }

      umsInboundController = dispatcher;

      // Anzeige nur Initialisieren, wenn CallDispatcher vorhanden
      if (umsInboundController == null)
        return;

      // Event-Handler vom CallDispatcher registrieren
      umsInboundController.InboundMessage += HandleInboundMessage;
      umsInboundController.ReleaseMessage += HandleReleaseMessage;
    }

    /// <summary>
    /// Eventhandler, wird bei Änderung des SimplifiedAgentState getriggert
    /// </summary>
    /// <param name="sender">Kontext des Eventhandlers</param>
    /// <param name="args">Eigentliche Daten des Events</param>
    internal void OnAgentStateViewEventChanged(object sender, SimplifiedAgentStateEventArgs args)
    {
      // The state is kept so that later message changes redraw the symbol with the latest agent
      // state.
      state = args.AcdSimplifiedAgentState;
      IllustrateState(state);
    }

    /// <summary>
    /// Eventhandler, falls per CallDispatcher das Event ReleaseCall ausgelöst wird
    /// </summary>
    /// <param name="sender">Der Sender des Events</param>
    /// <param name="args">Informationen zum Event</param>
    private void HandleReleaseMessage(object sender, UmsInboundHandlerEventArgs args)
    {
      try
      {
        // Anzeigen bereinigen
        CleanUp();
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }
    /// <summary>
    /// Eventhandler, falls per CallDispatcher das Event IncomingCall ausgelöst wird.
    /// Der Aufruf erfolgt, sobald der Mailkorb Informationen über das entsprechende Gespräch
    /// bereitgestellt hat.
    /// </summary>
    /// <param name="sender">Sender des Events</param>
    /// <param name="args">Argumente des Events</param>
    private void HandleInboundMessage(object sender, UmsInboundHandlerEventArgs args)
    {
      try
      {
        // The message is stored before IllustrateState, which reads currentMessage to choose the
        // symbol.
        currentMessage = args.Message;
        group = args.Group;
        ShowMessageInformations(currentMessage, group);
        IllustrateState(state);
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }

    /// <summary>
    /// Eventhandler, falls vom AgentClient das Event WrapUpTimeChanged ausgelöst wird
    /// </summary>
    /// <param name="sender">Sender des Events, AgentClient</param>
    /// <param name="args">Argumente des Events</param>
    internal void HandleWrapUpTimeChanged(object sender, WrapUpTimeEventArgs args)
    {
      try
      {
        // Both values are seconds shown as hh:mm:ss. E.g. 75 elapsed and 45 remaining give
        // "00:01:15 <TimeLeft> 00:00:45".
        labelDuration.Text = string.Format(@"{0} {1} {2}", new TimeSpan(0, 0, args.ElapsedDurationTime), Captions.TimeLeft, new TimeSpan(0, 0, args.RemainingTime));
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }

    /// <summary>
    /// Räumt die Anzeige auf (Klassenmethode)
    /// </summary>
    private void CleanUp()
    {
      // The message is cleared first so the symbol is redrawn for the no-message case.
      CleanUpMessage();
      IllustrateState(state);
    }

    /// <summary>
    /// Räumt die Anzeige auf (Member)
    /// </summary>
    private void CleanUpMessage()
    {
      currentMessage = null;
      labelSourceAddress.Text = String.Empty;
      labelDuration.Text = String.Empty;
      labelGroup.Text = String.Empty;
      labelSubject.Text = String.Empty;
      pictureBoxSymbol.Image = null;
    }

    /// <summary>
    /// Zeigt die Nachrichteninformationen an
    /// </summary>
    /// <param name="message">Nachrichteninformationen</param>
    /// <param name="group">Gruppe der Nachricht</param>
    private void ShowMessageInformations(UmsInboundMessage message, Group group)
    {
      // A message is shown only together with its group. If either is missing, the whole display
      // is cleared, including the wrap-up time. The wrap-up label is written only by
      // HandleWrapUpTimeChanged.
      if (message == null || group == null)
      {
        CleanUp();
        return;
      }

      labelSourceAddress.Text = message.SourceAddress;
      labelGroup.Text = string.Format(@"{0} ({1})", group.Name, message.DestinationAddress);
      labelSubject.Text = message.Subject;
    }

    /// <summary>
    /// Symbol für aktuellen AgentStatus
    /// </summary>
    /// <param name="state"></param>
    private void IllustrateState(SimplifiedAgentState state)
    {
      var ums = state.UmsStateValue;
      pictureBoxSymbol.Image = GetSymbol(ums, currentMessage);
    }

    /// <summary>
    /// Setzt die Ausrichtung der Komponente
    /// </summary>
    /// <param name="dockStyle">Ausrichtung der Komponente</param>
    internal void SetDockStyle(DockEdges dockStyle)
    {
      // Layout is suspended so the controls are not arranged while they are being moved between
      // cells.
      tableLayoutPanel.SuspendLayout();     // nicht anzeigen bis alle lables etc ... umstaende eingeholt worden sind

      this.dockStyle = dockStyle;

      // Wir müssen alle Controls aus A nach B verschieben, ohne das Programm abstürzt. Aus diesem Grund gehen wir den Umweg vorher aus dem TableLayoutPanel
      // Entfernen, um sie dann wieder an der richtigen Stelle einzufügen.
      // Ansonsten kracht es bei Change der Docking Bar.
      tableLayoutPanel.Controls.Remove(pictureBoxSymbol);
      tableLayoutPanel.Controls.Remove(labelSourceAddress);
      tableLayoutPanel.Controls.Remove(labelSubject);
      tableLayoutPanel.Controls.Remove(labelGroup);
      tableLayoutPanel.Controls.Remove(labelDuration);

      // Neue Ausrichtung in Abhängigkeit der Orientierung der Display Bar
      if (dockStyle == DockEdges.Left || dockStyle == DockEdges.Right)
      {
        // Vertikale Ausrichtung -> verteilen auf mehrere Zeilen des Layoutcontrols
        tableLayoutPanel.Controls.Add(pictureBoxSymbol, 0, 0);
        // Vertical: symbol and sender share row 0. Subject, group and wrap-up time follow in rows
        // 2 to 4, each spanning columns 1 and 2.
        tableLayoutPanel.Controls.Add(labelSourceAddress, 1, 0);
        tableLayoutPanel.Controls.Add(labelGroup, 1, 3);
        tableLayoutPanel.SetColumnSpan(labelGroup, 2);
        tableLayoutPanel.Controls.Add(labelSubject, 1, 2);
        tableLayoutPanel.SetColumnSpan(labelSubject, 2);
        tableLayoutPanel.Controls.Add(labelDuration, 1, 4);
        tableLayoutPanel.SetColumnSpan(labelDuration, 2);
      }
      else
      {
        // Horizontale Ausrichtung -> verteilen auf mehrere Spalten
        tableLayoutPanel.Controls.Add(pictureBoxSymbol, 0, 0);
        // Horizontal: the symbol spans both rows, sender and group sit in row 0, and subject and
        // wrap-up time sit in row 1, matching the designer layout.
        tableLayoutPanel.SetRowSpan(pictureBoxSymbol, 2);
        tableLayoutPanel.Controls.Add(labelSourceAddress, 1, 0);
        tableLayoutPanel.Controls.Add(labelGroup, 2, 0);
        tableLayoutPanel.SetColumnSpan(labelGroup, 1);
        tableLayoutPanel.Controls.Add(labelSubject, 1, 1);
        tableLayoutPanel.SetColumnSpan(labelSubject, 1);
        tableLayoutPanel.Controls.Add(labelDuration, 2, 1);
        tableLayoutPanel.SetColumnSpan(labelDuration, 1);
      }
      tableLayoutPanel.ResumeLayout(true);   // anzeigen  nach Positionierung
    }

    /// <summary>
    /// Setzt den Skin für diese Komponente
    /// </summary>
    /// <param name="style">Neuer Style der Display Bar</param>
    internal void SetSkin(DockBarStyle style)
    {
      dockBarStyle = style;
      // Null falls back to the same defaults as the field initializer. Keep the two in step.
      if (dockBarStyle == null)
        dockBarStyle = new DockBarStyle
        {
          BorderColor = Color.Goldenrod,
          ButtonColor = Color.Transparent,
          FontColor = Color.Black
        };

      // Style übertragen
      // Setzt ledigich die Text Farbe
      ForeColor = dockBarStyle.FontColor;
      // Hintergrundfarbe
      BackColor = Color.Transparent;
      BackgroundImage = null; // Bild Löschen, AddRange() bei add 2. image
      // Repaints at once so the new border and fill colours show immediately.
      Refresh();
    }

    /// <summary>
    /// Gibt den aktuellen Skin dieser Komponente (die Farbwerte für alle Elemente) wieder
    /// </summary>
    /// <returns>aktueller Skin</returns>
    internal DockBarStyle GetSkin()
    {
      // ForeColor may have been changed since SetSkin, so it is copied back. The returned object
      // is the instance this control paints with, so changes to it affect later paints.
      dockBarStyle.FontColor = ForeColor;

      return dockBarStyle;
    }

    #region Component Designer generated code

    private DevExpress.XtraEditors.LabelControl labelSourceAddress;
    private DevExpress.XtraEditors.LabelControl labelDuration;
    private DevExpress.XtraEditors.LabelControl labelGroup;
    private DevExpress.XtraEditors.LabelControl labelSubject;
    private System.Windows.Forms.PictureBox pictureBoxSymbol;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Wird ein CallDispatcher verwendet, meldet es sich hier ab
      if (umsInboundController != null)
      {
        // Detaching here on every Dispose call keeps the controller's event delegates from holding
        // a reference to this control.
        umsInboundController.InboundMessage -= HandleInboundMessage;
        umsInboundController.ReleaseMessage -= HandleReleaseMessage;
      }

      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcdUmsDisplayDock));
      this.labelSourceAddress = new DevExpress.XtraEditors.LabelControl();
      this.labelDuration = new DevExpress.XtraEditors.LabelControl();
      this.labelGroup = new DevExpress.XtraEditors.LabelControl();
      this.labelSubject = new DevExpress.XtraEditors.LabelControl();
      this.pictureBoxSymbol = new System.Windows.Forms.PictureBox();
      this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSymbol)).BeginInit();
      this.tableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelSourceAddress
      // 
      this.labelSourceAddress.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelSourceAddress.Appearance.BackColor")));
      this.labelSourceAddress.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelSourceAddress.Appearance.Font")));
      this.labelSourceAddress.AutoEllipsis = true;
      resources.ApplyResources(this.labelSourceAddress, "labelSourceAddress");
      this.labelSourceAddress.Name = "labelSourceAddress";
      // 
      // labelDuration
      // 
      this.labelDuration.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelDuration.Appearance.BackColor")));
      this.labelDuration.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelDuration.Appearance.Font")));
      this.labelDuration.AutoEllipsis = true;
      resources.ApplyResources(this.labelDuration, "labelDuration");
      this.labelDuration.Name = "labelDuration";
      // 
      // labelGroup
      // 
      this.labelGroup.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelGroup.Appearance.BackColor")));
      this.labelGroup.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelGroup.Appearance.Font")));
      this.labelGroup.AutoEllipsis = true;
      resources.ApplyResources(this.labelGroup, "labelGroup");
      this.labelGroup.Name = "labelGroup";
      // 
      // labelSubject
      // 
      this.labelSubject.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelSubject.Appearance.BackColor")));
      this.labelSubject.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelSubject.Appearance.Font")));
      this.labelSubject.AutoEllipsis = true;
      resources.ApplyResources(this.labelSubject, "labelSubject");
      this.labelSubject.Name = "labelSubject";
      // 
      // pictureBoxSymbol
      // 
      resources.ApplyResources(this.pictureBoxSymbol, "pictureBoxSymbol");
      this.pictureBoxSymbol.Name = "pictureBoxSymbol";
      this.pictureBoxSymbol.TabStop = false;
      // 
      // tableLayoutPanel
      // 
      resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
      this.tableLayoutPanel.Controls.Add(this.pictureBoxSymbol, 0, 0);
      this.tableLayoutPanel.Controls.Add(this.labelSourceAddress, 1, 0);
      this.tableLayoutPanel.Controls.Add(this.labelSubject, 1, 1);
      this.tableLayoutPanel.Controls.Add(this.labelGroup, 2, 0);
      this.tableLayoutPanel.Controls.Add(this.labelDuration, 2, 1);
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      // 
      // AcdUmsDisplayDock
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.tableLayoutPanel);
      this.DoubleBuffered = true;
      this.ForeColor = System.Drawing.Color.Black;
      this.Name = "AcdUmsDisplayDock";
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSymbol)).EndInit();
      this.tableLayoutPanel.ResumeLayout(false);
      this.tableLayoutPanel.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
