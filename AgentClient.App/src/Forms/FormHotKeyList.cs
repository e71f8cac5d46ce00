using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;

using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Forms {
	/// <summary>
	/// FormHotKeyList
	/// </summary>
	internal class FormHotKeyList : FormSettings {

		#region private

		/// <summary>
		/// components
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// hoverDataGridView
		/// </summary>
		private DevExpress.XtraGrid.GridControl hoverDataGridView;

		/// <summary>
		/// gridView
		/// </summary>
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;

		/// <summary>
		/// keyCombinationColumn
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn keyCombinationColumn;

		/// <summary>
		/// functionColumn
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn functionColumn;

		/// <summary>
		/// commentColumn
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn commentColumn;

		#endregion private

		#region Konstruktoren
		#region FormHotKeyList
		/// <summary>
		/// Constructor of FormHotKeyList
		/// </summary>
		private FormHotKeyList() {
			// The form's type and method names are logged through reflection so the trace shows
			// which form was opened.
			Logger.Debug("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);

			this.InitializeComponent();

			this.commentColumn.Caption = Captions.Comment;
			this.functionColumn.Caption = Captions.Verknüpfte_Funktion;
			this.keyCombinationColumn.Caption = Captions.Tastenkombination;
			this.Text = Captions.Schnelltasten_Übersicht;

			// The grid is read-only, and only the whole row shows focus, because the list is for
			// viewing only.
			this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
			this.gridView.OptionsSelection.MultiSelect = true;
			this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridView.OptionsBehavior.Editable = false;
			this.gridView.OptionsView.ShowIndicator = false;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView.OptionsMenu.EnableFooterMenu = false;

			// The base form's grid operations, such as ResetGroupRows, act on this view.
			this.GridView = this.gridView;
		} // FormHotKeyList()
		#endregion // FormHotKeyList

		#region FormHotKeyList(ConfigController)
		/// <summary>
		/// Constructor of FormHotKeyList
		/// </summary>
		/// <param name="configController">ConfigController Reference</param>
		internal FormHotKeyList(ConfigController configController)
			: this() {

			// The list is filled only once, at construction; later changes to the configuration
			// are not shown until the form is created again.
			this.ShowShortCuts(configController);
		} // FormHotKeyList(ConfigController)
		#endregion // FormHotKeyList(ConfigController)
		#endregion // Konstruktoren

		#region private
		/// <summary>
		/// clears the grid view and adds the shortcut keys from
		/// the config file
		/// </summary>
		private void ShowShortCuts(ConfigController configController) {
			// synchronize if necessary
			if (this.InvokeRequired) {
				// If FormHotKeyList is not synchronized with this thread.
				// We need to do synchronization using Invoke()
				this.Invoke(new Action<ConfigController>(ShowShortCuts), configController);
			} else {
				// The rows are built in full first and then bound in one step, so the grid never
				// shows a half-filled list.
				ArrayList shortCuts = new ArrayList();
				// now iterate over all ShortCutInfos from the config file
				// and add a new shortcut description to the list
				foreach (ShortCutInfo shortCutInfo in configController.ShortCuts) {
					ShortCutDescription shortCutDescription = new ShortCutDescription(
						GetKeyDescription(shortCutInfo),
						GetFunctionDescription(shortCutInfo.Function, GetFeatureDescription(configController, shortCutInfo)),
						GetKeyComment(shortCutInfo));
					shortCuts.Add(shortCutDescription);
				}

				// UpdateInProgress brackets the rebinding and the reset of group rows.
				UpdateInProgress = true;
				this.hoverDataGridView.DataSource = shortCuts;
				ResetGroupRows();
				UpdateInProgress = false;
			}
		}

		private static string GetFeatureDescription(ConfigController configController, ShortCutInfo shortCutInfo) {
			// Only SetCallReason shortcuts with a non-zero feature id get a call reason text;
			// every other shortcut gets an empty string.
			if (shortCutInfo.AdditionalFeatureId == 0) return string.Empty;
			if (!(shortCutInfo.Function == ShortCutFunction.SetCallReason)) return string.Empty;

			// we assume that the feature ID is the same as the call reason ID
			CallReason callReason = configController.GetCallReason(shortCutInfo.AdditionalFeatureId);
			// The feature id is used directly as the call reason id.
			return callReason.Description;
		}

		private static string GetKeyComment(ShortCutInfo shortCutInfo) {
			// Keys marked as HotKey work system-wide, so they get a note; others get none.
			return shortCutInfo.HotKey ? Captions.Anwendungsübergreifend : string.Empty;
		}

		/// <summary>
		/// creates a local description for a shortcut key
		/// </summary>
		/// <param name="shortCutInfo">the ShortCutInfo structure whose key combination
		/// is to be formatted</param>
		/// <returns>a localized string with the shortcut's key combination</returns>
		private static string GetKeyDescription(ShortCutInfo shortCutInfo) {
			// Each prefix is inserted at the front, so they are added in reverse of the display
			// order. With Control, Shift and Alt set, Key F5 reads as the Ctrl, Shift and Alt
			// captions, then "F5".
			StringBuilder description = new StringBuilder(shortCutInfo.Key.ToString());
			if (shortCutInfo.Alt) description.Insert(0, Captions.Alt_Plus);
			if (shortCutInfo.Shift) description.Insert(0, Captions.Umschalt_Plus);
			if (shortCutInfo.Control) description.Insert(0, Captions.Strg_Plus);
			return description.ToString();
		}

		/// <summary>
		/// translates a function enum value into a string with a local description
		/// </summary>
		/// <param name="shortCutFunction">the enum value to translate</param>
		/// <returns>a localized string describing the enum value</returns>
		private static string GetFunctionDescription(ShortCutFunction shortCutFunction, string additionalFeature) {
			switch (shortCutFunction) {
			case ShortCutFunction.ShowFunctions: return Captions.Tastenbelgung_anzeigen;
			case ShortCutFunction.AcdReady: return Captions.Bereit;
			case ShortCutFunction.AcdBreak: return Captions.Pause;
			case ShortCutFunction.AcdAddRework: return Captions.Nacharbeit_verlängern;
			case ShortCutFunction.AcdPutOnhold: return Captions.Halten;
			case ShortCutFunction.AcdBack: return Captions.Zurück;
			case ShortCutFunction.AcdMute: return Captions.Stumm_ein_aus;
			case ShortCutFunction.AcdHangup: return Captions.Auflegen;
			case ShortCutFunction.AcdDial: return Captions.Anrufen;
			case ShortCutFunction.AcdPhonebook: return Captions.Telefonbuch;
			case ShortCutFunction.AcdRedialList: return Captions.Wahlwiederholungsliste;
			case ShortCutFunction.AcdCallList: return Captions.Anrufliste;
			case ShortCutFunction.AcdCallMarkedText: return Captions.Markierte_Telefonnummer_anrufen;
			case ShortCutFunction.AcdPopUpClient: return Captions.Client_in_den_Vordergrund;
			case ShortCutFunction.AcdPickCall: return Captions.Anruf_holen;
			case ShortCutFunction.AcdLogOut: return Captions.Abmelden_ACD;
			case ShortCutFunction.MiniMaxiView: return Captions.Wechsel_zw_Miniansicht_Maxiansicht;
			case ShortCutFunction.AcceptCallTapi: return Captions.Anruf_annehmen_Tapi;
			// The call reason description fills the caption's placeholder; it is empty when the
			// shortcut has no feature id.
			case ShortCutFunction.SetCallReason: return string.Format(Captions.Anrufgrund_0_setzen, additionalFeature);
			}
			// Functions not listed above get null, and the Function cell stays blank.
			return null;
		} // GetFunctionDescription

		#endregion private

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHotKeyList));
			this.hoverDataGridView = new DevExpress.XtraGrid.GridControl();
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.keyCombinationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.functionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.commentColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.hoverDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// hoverDataGridView
			// 
			resources.ApplyResources(this.hoverDataGridView, "hoverDataGridView");
			this.hoverDataGridView.MainView = this.gridView;
			this.hoverDataGridView.Name = "hoverDataGridView";
			this.hoverDataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			// 
			// gridView
			// 
			this.gridView.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.ColumnFilterButton.BackColor")));
			this.gridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			this.gridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.EvenRow.BackColor")));
			this.gridView.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedRow.BackColor")));
			this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridView.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupRow.BackColor")));
			this.gridView.Appearance.GroupRow.Options.UseBackColor = true;
			this.gridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HideSelectionRow.BackColor")));
			this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridView.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.OddRow.BackColor")));
			this.gridView.Appearance.OddRow.Options.UseBackColor = true;
			this.gridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.SelectedRow.BackColor")));
			this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.keyCombinationColumn,
            this.functionColumn,
            this.commentColumn});
			this.gridView.GridControl = this.hoverDataGridView;
			this.gridView.Name = "gridView";
			this.gridView.OptionsView.EnableAppearanceEvenRow = true;
			this.gridView.OptionsView.EnableAppearanceOddRow = true;
			// 
			// keyCombinationColumn
			// 
			resources.ApplyResources(this.keyCombinationColumn, "keyCombinationColumn");
			this.keyCombinationColumn.FieldName = "KeyCombination";
			this.keyCombinationColumn.Name = "keyCombinationColumn";
			// 
			// functionColumn
			// 
			resources.ApplyResources(this.functionColumn, "functionColumn");
			this.functionColumn.FieldName = "Function";
			this.functionColumn.Name = "functionColumn";
			// 
			// commentColumn
			// 
			resources.ApplyResources(this.commentColumn, "commentColumn");
			this.commentColumn.FieldName = "Comment";
			this.commentColumn.Name = "commentColumn";
			// 
			// FormHotKeyList
			// 
			this.Appearance.Options.UseFont = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.hoverDataGridView);
			this.DoubleBuffered = true;
			this.Name = "FormHotKeyList";
			((System.ComponentModel.ISupportInitialize)(this.hoverDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			this.ResumeLayout(false);

		} // InitializeComponent
		#endregion // Vom Windows Form Designer generierter Code

	} // FormHotKeyList
} // AgentClient.App.Forms
