using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;

using AgentClient.App.Resources;
using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.GroupBlocking;
using AgentClient.Core.Acd.GroupMonitor;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Forms {
	/// <summary>
	/// FormGroupMonitor
	/// </summary>
	public class FormGroupMonitor : FormSettings {

		#region private

		/// <summary>
		/// groupBlockController
		/// </summary>
		private GroupBlockController groupBlockController;

		/// <summary>
		/// groupMonitorView
		/// </summary>
		private List<GroupMonitorItem> groupMonitorView;

		/// <summary>
		/// groupMonitorFilter
		/// </summary>
		private GroupMonitorFilter groupMonitorFilter;

		#endregion private

		/// <summary>
		/// components
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// defaultLookAndFeel
		/// </summary>
		private DefaultLookAndFeel defaultLookAndFeel;

		/// <summary>
		/// groupMonitorControl
		/// </summary>
		private AgentClient.App.Controls.GroupMonitorControl groupMonitorControl;

		#region Konstruktoren

		/// <summary>
		/// Constructor of FormGroupMonitor
		/// </summary>
		public FormGroupMonitor() {
			// The constructor logs its own name so form creation can be traced; the empty message
			// carries no data.
			Logger.Debug(string.Empty, Logger.GetMyFullName());

			this.InitializeComponent();

			// The base form works on GridView, so it is pointed at the grid inside the monitor
			// control right after the designer creates it.
			this.GridView = this.groupMonitorControl.GridView;

			// initialize Texts
			this.Text = Captions.Gruppen_Monitor;

			// A fresh filter exists from the start, so FilterActive, GroupFilter and SummaryFilter
			// can be used before Filter is ever set.
			this.groupMonitorFilter = new GroupMonitorFilter();

			// Localization
			// see http://www.devexpress.com/Support/Center/ES/article.xml?articleID=Q200850002609612
			// well, we are using a different approach here: There is no way to set
			// the static "Active" property from the designer, so we need to do that here
			DevExpress.XtraGrid.Localization.GridLocalizer.Active = new DevExpressGridLocalizer();
			// These localizers are static and process-wide, so every grid and editor created
			// afterwards uses them, not only this form.
			DevExpress.XtraEditors.Controls.Localizer.Active = new DevExpressLocalizer();
		}

		#endregion Konstruktoren

		/// <summary>
		/// Gets or sets the text of the form
		/// </summary>
		public sealed override string Text {
			get {
				return base.Text;
			}
			set {
				base.Text = value;
			}
		} // Text

		/// <summary>
		/// This method is called when the form is closed and all base class methods are called
		/// </summary>
		/// <param name="args">The argument of the closing event</param>
		protected override void OnFormClosed(FormClosedEventArgs args) {
			// The controller may outlive the form; detaching here stops it calling back into a
			// closed form.
			if (this.groupBlockController != null) {
				this.groupBlockController.Changed -= new EventHandler(this.HandleGroupBlockControllerChanged);
			}
			base.OnFormClosed(args);
		} // OnFormClosed

		/// <summary>
		/// This method is called when the form visibility status changed
		/// </summary>
		/// <param name="args">arguments</param>
		protected override void OnVisibleChanged(EventArgs args) {
			// Without a controller there is nothing to pause, and the base handler is skipped too,
			// so VisibleChanged subscribers are not raised in that case.
			if (this.groupMonitorControl.MonitorController == null) {
				return;
			}

			Logger.Debug("FormGroupMonitor.OnVisibleChanged visible={0}", this.Visible);

			// Updates run only while the form is shown; hiding it pauses the controller so it does
			// no work for an unseen grid.
			this.groupMonitorControl.MonitorController.Paused = !this.Visible;
			this.groupMonitorControl.ResetGrouping();

			base.OnVisibleChanged(args);
		}

		/// <summary>
		/// Occurs when the form is about to be shown for the first time.
		/// </summary>
		/// <param name="args">arguments</param>
		protected override void OnLoad(EventArgs args) {
			// As in OnVisibleChanged, the base OnLoad and therefore the Load event only run once a
			// controller has been set.
			if (this.groupMonitorControl.MonitorController == null) {
				return;
			}
			this.groupMonitorControl.MonitorController.Paused = false;
			base.OnLoad(args);
		}

		/// <summary>
		/// handles changes in the group block controller
		/// </summary>
		/// <param name="sender">The object which has sent this event</param>
		/// <param name="args">Additional arguments</param>
		private void HandleGroupBlockControllerChanged(object sender, EventArgs args) {
			// Changed may be raised on another thread, so the handler re-enters itself on the UI
			// thread before touching the grid.
			if (this.InvokeRequired) {
				// If FormGroupMonitor controller is not synchronized with this thread.
				// We need to do synchronization using Invoke()
				this.Invoke(new Action<object, EventArgs>(HandleGroupBlockControllerChanged), sender, args);
			} else {
				try {
					// Nothing is marked until a view list exists; an empty list just refreshes the
					// grid.
					if (this.groupMonitorView == null) {
						return;
					}
					foreach (GroupMonitorItem groupMonitorItem in this.groupMonitorView) {
						groupMonitorItem.Blocked = this.IsGroupBlocked(groupMonitorItem.GroupId);
					}

					// UpdateInProgress brackets the refresh so the base form can tell it apart
					// from user changes. An exception inside leaves it true, because the reset is
					// not in a finally block.
					this.UpdateInProgress = true;
					this.groupMonitorControl.RefreshDataSource();
					this.ResetGroupRows();
					this.UpdateInProgress = false;

				} catch (Exception ex) {
					Logger.ErrorException(ex);
				}
			} // else if invokeRequired
		} // HandleGroupBlockControllerChanged

		/// <summary>
		/// Is the group blocked?
		/// </summary>
		/// <param name="groupId">the group</param>
		/// <returns>true if the group is blocked</returns>
		private bool IsGroupBlocked(int groupId) {
			// With no block controller set, every group counts as not blocked.
			return this.groupBlockController != null && this.groupBlockController.IsGroupBlocked(groupId);
		}

		#region public

		#region Controller

		/// <summary>
		/// Sets the GroupMonitorController
		/// </summary>
		public GroupMonitorController MonitorController {
			set {
				this.groupMonitorControl.MonitorController = value;
				// As in the control, a null controller keeps the old list.
				if (value != null) {
					this.groupMonitorView = value.Items;
				}
			}
		} // MonitorController

		/// <summary>
		/// Set the GroupBlockController
		/// </summary>
		public GroupBlockController GroupBlockController {
			set {
				// The old controller is detached first so replacing it never leaves two
				// subscriptions, and setting null just detaches.
				if (this.groupBlockController != null) {
					this.groupBlockController.Changed -= new EventHandler(this.HandleGroupBlockControllerChanged);
				}
				this.groupBlockController = value;
				if (this.groupBlockController != null) {
					// The controller is given this form as its SynchronizingObject so it can
					// marshal its events onto the UI thread.
					this.groupBlockController.SynchronizingObject = this;
					this.groupBlockController.Changed += new EventHandler(this.HandleGroupBlockControllerChanged);
				}
			}
		} // GroupBlockController

		#endregion

		#region Filter

		/// <summary>
		/// Gets or sets the Filter of visible Boxes
		/// </summary>
		public GroupMonitorFilter Filter {
			get {
				return this.groupMonitorFilter;
			}
			set {
				this.groupMonitorFilter = value;
				// A null or inactive filter clears the grid filter to an empty string, which shows
				// all rows.
				this.groupMonitorControl.ActiveFilterString = (this.groupMonitorFilter != null && this.groupMonitorFilter.Active) ? CreateActiveFilterString() : string.Empty;
			}
		} // Filter

		/// <summary>
		/// Gets the Active Filter of
		/// </summary>
		public string ActiveFilterString {
			get {
				return (this.groupMonitorFilter != null && this.groupMonitorFilter.Active) ? CreateActiveFilterString() : string.Empty;
			}
		}

		private string CreateActiveFilterString() {
			string result = string.Empty;
			// Groups and summaries are both matched on the GroupId column, so a summary id selects
			// a row by the same field. For groups 3 and 7 the text is "[GroupId] = 3 OR [GroupId]
			// = 7".
			foreach (var group in this.groupMonitorFilter.VisibleGroups) {
				result += string.Format("[GroupId] = {0} OR ", group);
			}
			foreach (var summary in this.groupMonitorFilter.VisibleSummarys) {
				result += string.Format("[GroupId] = {0} OR ", summary);
			}
			if (!string.IsNullOrEmpty(result)) {
				// Cutting the last three characters removes "OR " and leaves one trailing space.
				// With no ids the result stays empty, which filters nothing rather than hiding
				// every row.
				result = result.Substring(0, (result.Length - 3));
			}

			return result;
		}

		/// <summary>
		/// Liest oder setzt ob der FormGroupMonitor Monitor Filter aktiviert ist
		/// </summary>
		internal bool FilterActive {
			get {
				// These internal accessors assume the filter is not null, unlike Filter and
				// ActiveFilterString.
				return this.groupMonitorFilter.Active;
			}
			set {
				this.groupMonitorFilter.Active = value;
				this.groupMonitorControl.ActiveFilterString = (this.groupMonitorFilter != null && this.groupMonitorFilter.Active) ? CreateActiveFilterString() : string.Empty;
			}
		} // FilterActive

		/// <summary>
		/// Liest oder setzt die Filter von Sichtbaren Gruppen
		/// </summary>
		internal IList<int> GroupFilter {
			get {
				return this.groupMonitorFilter.VisibleGroups;
			}
			set {
				// Changing the id lists does not rebuild the grid filter; it is applied again only
				// when FilterActive or Filter is set.
				this.groupMonitorFilter.VisibleGroups = value;
			}
		} // GroupFilter

		/// <summary>
		/// Liest oder setzt die Filter von Sichtbarem Summen
		/// </summary>
		internal IList<int> SummaryFilter {
			get {
				return this.groupMonitorFilter.VisibleSummarys;
			}
			set {
				this.groupMonitorFilter.VisibleSummarys = value;
			}
		} // SummaryFilter

		#endregion // Filter

		#endregion // public

		#region Bereinigen
		/// <summary>
		/// Releases the unmanaged resources used by the Form and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources, false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion // Bereinigen

		#region Vom Windows Form Designer generierter Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGroupMonitor));
			this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.groupMonitorControl = new AgentClient.App.Controls.GroupMonitorControl();
			this.SuspendLayout();
			// 
			// defaultLookAndFeel
			// 
			this.defaultLookAndFeel.LookAndFeel.SkinName = "AgentClient-Skin";
			// 
			// groupMonitorControl
			// 
			this.groupMonitorControl.ActiveFilterString = "";
			resources.ApplyResources(this.groupMonitorControl, "groupMonitorControl");
			this.groupMonitorControl.CustomizingColumns = false;
			this.groupMonitorControl.IsUsedFromDockview = false;
			this.groupMonitorControl.MonitorController = null;
			this.groupMonitorControl.Name = "groupMonitorControl";
			// 
			// FormGroupMonitor
			// 
			this.Appearance.Options.UseFont = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupMonitorControl);
			this.DoubleBuffered = true;
			this.Name = "FormGroupMonitor";
			this.ResumeLayout(false);
			this.PerformLayout();

		} // InitializeComponent
		#endregion // Vom Windows Form Designer generierter Code

	} // FormGroupMonitor
} // AgentClient.App.Forms
