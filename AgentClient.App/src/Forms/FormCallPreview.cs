/*
 * Shows a grid of upcoming dialing entries together with a status bar of queue position and
 * counts, fed by a call preview controller and a campaign configuration controller. Assigning the
 * controller binds its PreviewDetails as the grid's data source and subscribes to its Changed
 * event, whose handler moves to the UI thread, rewrites the bar captions from Info and refreshes
 * the grid. The campaign name column has no field binding, so its text is looked up from the
 * configuration at draw time, and a configuration change only triggers a refresh. Closing detaches
 * the controller and disposing detaches the configuration event.
 */
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.CallPreview;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Resources;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;

namespace AgentClient.App.Forms
{
    internal partial class FormCallPreview : FormSettings
    {
        private CallPreviewController callPreviewController;
        private readonly ConfigController configController;

        /// <summary>
        /// Sets localized captions and grid options and, at the end, hands the grid view to the
        /// base class through its GridView property.
        /// </summary>
        public FormCallPreview()
        {
            Logger.Debug("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);

            InitializeComponent();

            Text = Captions.Anwahlvorschau;
            this.columnCampaignName.Caption = Captions.Kampagne;
            this.columnCompleteName.Caption = Captions.Name;
            this.columnDialing.Caption = Captions.Anwahl;
            this.columnDialingState.Caption = Captions.Status;
            this.toolStripLabel1.Caption = Captions.ToGo_Datensätze;

            // Nur beim Standard-Theme kann man datengebundene Zeilenfarben mit einer
            // Standardfarbe kombinieren: http://documentation.devexpress.com/#WindowsForms/CustomDocument1438/3
            gridView.OptionsView.EnableAppearanceEvenRow = true;
            gridView.OptionsView.EnableAppearanceOddRow = true;
            // Buttonfarbe zur Selektion im Filter  http://documentation.devexpress.com/#WindowsForms/CustomDocument1379/3
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;  // bzw. nach Klick auf Eintrag
            gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            // Auswahl erfolgt aktuell nur außerhalb dieser Klasse.
            // Die Property "Grid.GridView.MultiSelect"= ist wird hier ausschließlich zum Testen der Farbwerte genutzt
            this.gridView.OptionsSelection.MultiSelect = true;
            gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus; // RowFocus statt `CellFocus` - bei Einsatz des Standard-Theme
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsView.RowAutoHeight = true;
            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsView.ShowGroupPanel = false;

            gridView.OptionsMenu.EnableGroupPanelMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
            gridView.OptionsDetail.EnableMasterViewMode = false;
            gridView.OptionsFilter.AllowFilterEditor = false;

            GridView = this.gridView;
        }

        /// <summary>
        /// Sealed, so no derived class can change what the Text assignment in the constructor does.
        /// </summary>
        public sealed override string Text { get => base.Text; set => base.Text = value; }

        /// <summary>
        /// Chains to the parameterless constructor first, because the controller setter reads
        /// gridView.State and sets the grid's DataSource, which only exist after
        /// InitializeComponent.
        /// </summary>
        internal FormCallPreview(CallPreviewController callPreviewController, ConfigController configController)
            : this()
        {
            CallPreviewController = callPreviewController;
            this.configController = configController;

            configController.CampaignConfigurationChanged += HandleCampaignConfigurationChanged;
            gridView.CustomDrawCell += GridViewCustomDrawCell;

            // Visibility is read once here; HandleCampaignConfigurationChanged only refreshes the
            // grid and does not revisit it.
            columnCampaignName.Visible = configController.CampaignNamesVisible;
            Disposed += HandleDisposed;
        }

        private void HandleDisposed(object sender, EventArgs e)
        {
            Disposed -= HandleDisposed;

            // configController is readonly and stays null when only the parameterless constructor
            // ran.
            if (configController != null)
            {
                configController.CampaignConfigurationChanged -= HandleCampaignConfigurationChanged;
            }
        }

        protected override void OnClosed(EventArgs args)
        {
            // Goes through the setter, so the Changed subscription is removed and a closed form
            // receives no further updates.
            CallPreviewController = null;
            base.OnClosed(args);
        }

        private void HandleCallPreviewControllerChanged(object sender, EventArgs args)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the thread that raised Changed waits until the UI
                // thread has run this handler.
                Invoke(new Action<object, EventArgs>(HandleCallPreviewControllerChanged), sender, args);
            }
            else
            {
                var info = callPreviewController.Info;
                // Invariant culture keeps the numbers formatted the same on every machine,
                // whatever the user's regional settings.
                this.toolStripLabelPosition.Caption = info.QueuePosition.ToString(System.Globalization.CultureInfo.InvariantCulture);
                this.toolStripLabelToGo1Min.Caption = info.ToGo1Min.ToString(System.Globalization.CultureInfo.InvariantCulture);
                this.toolStripLabelToGo5Min.Caption = info.ToGo5Min.ToString(System.Globalization.CultureInfo.InvariantCulture);
                this.toolStripLabelToGo15Min.Caption = info.ToGo15Min.ToString(System.Globalization.CultureInfo.InvariantCulture);
                this.toolStripLabelToGo30Min.Caption = info.ToGo30Min.ToString(System.Globalization.CultureInfo.InvariantCulture);
                this.toolStripLabelToGo60Min.Caption = info.ToGo60Min.ToString(System.Globalization.CultureInfo.InvariantCulture);
                this.toolStripLabelToGoSum.Caption = info.ToGoTotal.ToString(System.Globalization.CultureInfo.InvariantCulture);

                // The captions are always updated, but the grid is refreshed only in its Normal
                // state; a change arriving in any other state leaves the rows as they are until
                // the next Changed.
                if (gridView.State == GridState.Normal)
                {
                    UpdateInProgress = true;
                    this.hoverDataGridView.RefreshDataSource();
                    ResetGroupRows();
                    UpdateInProgress = false;
                }
            }
        }

        private void GridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Any row object that is not a CallPreviewDetail keeps its default text and produces a
            // warning.
            if (gridView.GetRow(e.RowHandle) is CallPreviewDetail currentDetail)
            {
                // cell value verwenden
                if (e.Column == this.columnCampaignName)
                {
                    // The campaign column has no FieldName, so without this line its cells would
                    // stay empty.
                    e.DisplayText = GetCampaignName(currentDetail.CampaignId);
                }
            }
            else
            {
                Logger.Warn("GridViewCustomDrawCell: Keine gültigen CallPreviewDetail Daten!");
            }
        }

        //
        // Liefert den Namen zur übergebenen campaignId. 
        //
        private string GetCampaignName(int campaignId)
        {
            CampaignConfig campaignConfig = configController.GetCampaignConfig(campaignId);
            // An unknown campaignId gives an empty string, so the cell appears blank rather than
            // failing.
            return campaignConfig != null ? campaignConfig.Name : string.Empty;
        }

        //
        // Eventhandler bei neu geladener Kampaignenkonfiguration
        //
        private void HandleCampaignConfigurationChanged(object sender, CampaignConfigEventArgs args)
        {
            try
            {
                if (InvokeRequired && !IsDisposed)
                {
                    // Re-enters on the UI thread with this form as sender; once the form is
                    // disposed no marshalling is attempted.
                    Invoke(new StandardAction<CampaignConfigEventArgs>(HandleCampaignConfigurationChanged), this, args);
                }
                else
                {
                    if (gridView.State == GridState.Normal)
                    {
                        UpdateInProgress = true;
                        this.hoverDataGridView.RefreshDataSource();
                        ResetGroupRows();
                        UpdateInProgress = false;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so it does not propagate back to
                // whatever raised the configuration event.
                Logger.ErrorException(e, null);
            }
        }

        /// <summary>
        /// Write-only; the order is detach the old controller, store the new one, attach and bind.
        /// Setting null only detaches and leaves the grid's current data source in place.
        /// </summary>
        private CallPreviewController CallPreviewController
        {
            set
            {
                if (callPreviewController != null)
                {
                    callPreviewController.Changed -= HandleCallPreviewControllerChanged;
                }

                callPreviewController = value;

                if (callPreviewController != null)
                {
                    callPreviewController.Changed += HandleCallPreviewControllerChanged;

                    // die View erst updaten, wenn keine Aktionen im Gange sind
                    if (gridView.State == GridState.Normal)
                    {
                        UpdateInProgress = true;
                        // Binding is skipped when the grid is not in its Normal state; the Changed
                        // handler later only refreshes and never assigns DataSource.
                        this.hoverDataGridView.DataSource = callPreviewController.PreviewDetails;
                        ResetGroupRows();
                        UpdateInProgress = false;
                    }
                }
            }
        }
    }
}
