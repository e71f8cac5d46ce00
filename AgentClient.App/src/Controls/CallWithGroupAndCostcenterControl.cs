/*
 * Lets the agent pick a call target, an ACD group and a cost center, then start a call, blind
 * transfer or inquiry through the state controller; Init fixes which of the three. Init must run
 * first: it stores the controllers, binds the combo boxes to the config controller's lists, ties
 * their Enabled state to the state controller, and only then attaches the event handlers. Group
 * and cost center selections are kept in step both ways: user choices are written into the config
 * controller, and its change events move the combo selections back. The target text is turned into
 * a quick dial entry or a plain phone number when needed, and a snapshot of it is restored after
 * the quick dial list changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.AgentCallHistory;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.BindingListView;
using AgentClient.Core.Common;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.App.ExtendedControls;
using AgentClient.Core.CustomEventArgs;


namespace AgentClient.App.Controls
{
    public partial class CallWithGroupAndCostcenterControl : UserControl
    {
        /// <summary>
        /// Source of call actions, group features and the current call; set by Init, and SetCall
        /// and CheckForVisible assume it is set.
        /// </summary>
        StateController stateController;

        /// <summary>
        /// Holds the selectable groups, cost centers and quick dials; assign it through the
        /// ConfigController property so its group-change subscriptions move with it.
        /// </summary>
        ConfigController configController;

        /// <summary>
        /// Sorted view over the selectable quick dials, used here for its pre and post list-change
        /// events; it is disposed in Dispose.
        /// </summary>
        BindingListViewEx<AcdQuickDial> quickDialView;

        /// <summary>
        /// Set by SelectedIndexChanged and cleared by the Return key's PreviewKeyDown, so
        /// HandleKeyDown can tell whether that Return press also changed the selected target.
        /// </summary>
        bool selectedIndexChanged;
        /// <summary>
        /// Target captured just before the quick dial list changes and restored into the combo box
        /// just after; it only matters between those two events.
        /// </summary>
        ICallingTarget currentCallingTarget;

        /// <summary>
        /// Copies of the selectable groups and cost centers that serve as combo data sources; both
        /// are rebuilt on each Init.
        /// </summary>
        BindingListEx<AcdGroup> bindingSourceGroup;
        BindingListEx<CostCenter> bindingSourceCostCenter;
        /// <summary>
        /// Chooses which state controller action MakeDesiredCallAction runs, and whether the
        /// operation field may be shown.
        /// </summary>
        CallType callType;

        /// <summary>
        /// Raised after a call attempt from the button or the Return key, whether or not the call
        /// setup was valid.
        /// </summary>
        public event EventHandler ButtonCallClick;

        internal enum CallType
        {
            Call,
            BlindTransfer,
            Inquiry,
        }

        ConfigController ConfigController
        {
            // Removes both group handlers from the previous controller before attaching them to
            // the new one, so calling Init again with the same controller leaves one subscription
            // per event.
            set
            {
                if (configController != null)
                {
                    configController.CurrentGroupChanged -= HandleGroupConfigChanged;
                    configController.GroupChanged -= HandleGroupConfigChanged;
                }

                configController = value;

                configController.CurrentGroupChanged += HandleGroupConfigChanged;
                configController.GroupChanged += HandleGroupConfigChanged;
            }
        }

        #region Privates

        /// <summary>
        /// Captions come from resources here; the combo boxes get no data until Init is called.
        /// </summary>
        internal CallWithGroupAndCostcenterControl()
        {
            InitializeComponent();
            bindingSourceGroup = new BindingListEx<AcdGroup>();
            bindingSourceCostCenter = new BindingListEx<CostCenter>();
            buttonExCall.Text = Captions.Anrufen;
            labelGroup.Text = Captions.Gruppe;
            labelKurzwahlen.Text = Captions.Ziel;
            labelKostenstelle.Text = Captions.CostCenter;
            labelOperation.Text = Captions.Vorgang;
        }

        /// <summary>
        /// Detaches first so repeated Init calls never add a handler twice; each subscription here
        /// has a matching removal in DeregisterEventHandler, which Dispose also calls.
        /// </summary>
        void RegisterEventHandler()
        {
            DeregisterEventHandler();

            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

            if (stateController != null)
            {
                stateController.MakeOutboundCallInvoked += HandleStateControllerMakeOutboundCallInvoked;
                // Inquiry calls share the outbound handler, so both show the dialed number in the
                // target box.
                stateController.MakeInquiryCallInvoked += HandleStateControllerMakeOutboundCallInvoked;
                stateController.GroupFeaturesChanged += HandleGroupFeaturesChanged;
            }

            if (quickDialView != null)
            {
                quickDialView.PreListChanged += HandleQuickDialViewPreListChanged;
                quickDialView.PostListChanged += HandleQuickDialViewPostListChanged;
            }

            if (configController != null)
            {
                configController.SelectedAcdGroupInfoNeeded += HandleSelectedAcdGroupInfoNeeded;
                configController.CurrentGroupChanged += HandleCurrentGroupChanged;
                configController.CurrentCostCenterChanged += HandleCurrentCostCenterChanged;
            }
            // SelectionChangeCommitted fires only for user selections, so selecting a group in
            // code from HandleCurrentGroupChanged does not write back; SelectedValueChanged on the
            // cost center combo also fires for changes made in code.
            comboBoxGroup.SelectionChangeCommitted += HandleSelectionChangeCommitted;
            comboBoxCostCenter.SelectedValueChanged += HandleSelectedValueChanged;
        }

        void DeregisterEventHandler()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

            if (stateController != null)
            {
                stateController.MakeOutboundCallInvoked -= HandleStateControllerMakeOutboundCallInvoked;
                stateController.MakeInquiryCallInvoked -= HandleStateControllerMakeOutboundCallInvoked;
                stateController.GroupFeaturesChanged -= HandleGroupFeaturesChanged;
            }

            if (quickDialView != null)
            {
                quickDialView.PreListChanged -= HandleQuickDialViewPreListChanged;
                quickDialView.PostListChanged -= HandleQuickDialViewPostListChanged;
            }

            if (configController != null)
            {
                configController.SelectedAcdGroupInfoNeeded -= HandleSelectedAcdGroupInfoNeeded;
                configController.CurrentGroupChanged -= HandleCurrentGroupChanged;
                configController.CurrentCostCenterChanged -= HandleCurrentCostCenterChanged;

            }
            comboBoxGroup.SelectionChangeCommitted -= HandleSelectionChangeCommitted;
            comboBoxCostCenter.SelectedValueChanged -= HandleSelectedValueChanged;
        }

        /// <summary>
        /// Pushes the user's group choice into the config controller; an item that is not an
        /// AcdGroup yields null.
        /// </summary>
        void HandleSelectionChangeCommitted(object sender, EventArgs e)
        {

            if (configController != null)
                configController.CurrentGroup = comboBoxGroup.SelectedItem as AcdGroup;
        }

        void HandleCurrentGroupChanged(object sender, EventArgs e)
        {
            if (configController != null)
            {
                comboBoxGroup.SelectedItem = configController.CurrentGroup;
            }
        }

        void HandleGroupFeaturesChanged(object sender, EventArgs e)
        {
            CheckForVisible();
        }

        void HandleCurrentCostCenterChanged(object sender, EventArgs e)
        {
            if (configController != null)
            {
                // Setting the selection here raises SelectedValueChanged, so
                // HandleSelectedValueChanged writes the same cost center back to the config
                // controller.
                comboBoxCostCenter.SelectedItem = configController.CurrentCostCenter;
            }
        }

        void HandleSelectedValueChanged(object sender, EventArgs e)
        {
            if (configController != null)
            {
                configController.CurrentCostCenter = comboBoxCostCenter.SelectedItem as CostCenter;
            }
        }

        /// <summary>
        /// Answers a query from the config controller for the group chosen in this control. Off the
        /// UI thread it re-enters itself through Invoke, which blocks until the UI thread has
        /// filled args.AcdGroup, so the caller sees the result when the event returns.
        /// </summary>
        void HandleSelectedAcdGroupInfoNeeded(object sender, AcdGroupEventArgs args)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

            if (InvokeRequired)
            {
                Logger.Debug("{0}.{1} InvokeRequired", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                this.Invoke(new StandardAction<AcdGroupEventArgs>(HandleSelectedAcdGroupInfoNeeded), sender, args);
                return;
            }

            try
            {
                args.AcdGroup = comboBoxGroup.SelectedItem as AcdGroup;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// A list change can reset the combo's selection and text, so the current target is saved
        /// first; it goes through GetCallingTarget, so typed text is saved as a PhoneNumber.
        /// </summary>
        void HandleQuickDialViewPreListChanged(object sender, System.ComponentModel.ListChangedEventArgs args)
        {
            currentCallingTarget = GetCallingTarget();
        }

        void HandleQuickDialViewPostListChanged(object sender, System.ComponentModel.ListChangedEventArgs args)
        {
            try
            {
                Logger.Debug("FormCallControl.HandleQuickDialViewPostListChanged");

                // A quick dial is reselected as an item, any other target is restored as text with
                // no selection, and an empty snapshot clears the box.
                if (currentCallingTarget != null)
                {
                    if (currentCallingTarget is AcdQuickDial)
                        comboBoxTarget.SelectedItem = currentCallingTarget;
                    else
                    {
                        comboBoxTarget.SelectedIndex = -1;
                        comboBoxTarget.Text = currentCallingTarget.ToString();
                    }
                }
                else
                {
                    comboBoxTarget.SelectedIndex = -1;
                    comboBoxTarget.Text = string.Empty;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        void HandleStateControllerMakeOutboundCallInvoked(object sender, CallSetupInformationEventArgs args)
        {
            try
            {
                Logger.Debug("FormCallControl.HandleStateControllerMakeOutboundCallInvoked");

                ICallingTarget target = args.CallSetupInformation.Target;

                // Only phone numbers and history entries are copied into the box; other target
                // types leave its text as it is.
                if (target is PhoneNumber || target is AgentCallHistoryEntry)
                    comboBoxTarget.Text = target.DialableAddress;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        void HandleKeyDown(object sender, KeyEventArgs args)
        {
            try
            {
                // Return is ignored when the selected index changed between its PreviewKeyDown and
                // this KeyDown, so a press that changes the selection does not also dial.
                if (args.KeyCode != Keys.Return || selectedIndexChanged)
                    return;
                Logger.Trace("FormCallControl.HandleKeyDown (sender={0}) pressed return key --> makecall", sender);
                MakeDesiredCallAction();
                if (ButtonCallClick != null)
                    ButtonCallClick(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Resolves the target text and dispatches by callType; when the setup is invalid or there
        /// is no state controller, it only logs a warning.
        /// </summary>
        void MakeDesiredCallAction()
        {
            CallSetupInformation callSetupInformation = GetCallSetupInformation();

            if (callSetupInformation.Valid && stateController != null)
            {
                switch (this.callType)
                {


                    case CallType.Call:

                        this.stateController.MakeCall(callSetupInformation, true);

                        break;
                    case CallType.BlindTransfer:
                        this.stateController.TransferBlind(callSetupInformation, true);
                        break;
                    case CallType.Inquiry:
                        this.stateController.MakeInquiryCall(callSetupInformation, true);
                        break;
                    default:
                        break;
                }
            }
            else
                Logger.Warn("Aborted because invalid callSetupInformation");
        }

        void HandleButtonExCallClick(object sender, EventArgs e)
        {
            try
            {
                MakeDesiredCallAction();
                // Raised even when MakeDesiredCallAction aborted, since that method only logs in
                // that case.
                if (ButtonCallClick != null)
                    ButtonCallClick(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        void HandleComboBoxTargetPreviewKeyDown(object sender, PreviewKeyDownEventArgs args)
        {

            if (args.KeyCode == Keys.Return)
            {
                // Reset before KeyDown runs, so only a selection change during this same key press
                // counts.
                selectedIndexChanged = false;
            }
        }

        void HandleComboBoxTargetSelectedIndexChanged(object sender, EventArgs args)
        {
            selectedIndexChanged = true;
        }
        #endregion
        internal void SetBackColor(Color backColor)
        {
            BackColor = backColor;
        }

        /// <summary>
        /// Order matters: callType is stored before CheckForVisible reads it, and handlers are
        /// attached last, so on the first call the selections made while binding are not written
        /// back to the config controller.
        /// </summary>
        internal void Init(CallType callType, StateController stateController, ConfigController configController)
        {
            try
            {
                this.callType = callType;
                this.stateController = stateController;

                this.ConfigController = configController;
                SetDataSourceForComboBoxTarget(configController);
                SetSelectableGroupsAndCostcenters(configController);

                // WinForms rejects a second binding to the same property, so the Enabled binding
                // from an earlier Init is removed before the new one is added.
                if (comboBoxGroup.DataBindings["Enabled"] != null)
                    comboBoxGroup.DataBindings.Remove(comboBoxGroup.DataBindings["Enabled"]);
                if (comboBoxCostCenter.DataBindings["Enabled"] != null)
                    comboBoxCostCenter.DataBindings.Remove(comboBoxCostCenter.DataBindings["Enabled"]);
                // From here on, Enabled follows the named state controller properties, so group
                // and cost center can only be changed when the state controller allows it.
                comboBoxGroup.DataBindings.Add("Enabled", stateController, "AbleToChangeGroup");
                comboBoxCostCenter.DataBindings.Add("Enabled", stateController, "AbleToChangeCostCenter");

                // Setting Text raises TextChanged, which writes the same operation value back to
                // the current call.
                if (stateController.CurrentCall != null)
                    this.textBoxOperation.Text = stateController.CurrentCall.OperationValue;
                else
                    this.textBoxOperation.Text = string.Empty;

                CheckForVisible();

                RegisterEventHandler();


            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Refreshes the operation field from the current call, or empties it when there is none.
        /// </summary>
        internal void SetCall()
        {
            if (stateController.CurrentCall != null)
                this.textBoxOperation.Text = stateController.CurrentCall.OperationValue;
            else
                this.textBoxOperation.Text = string.Empty;
        }

        /// <summary>
        /// The operation field appears only for transfers and inquiries, and only when the group's
        /// features allow user data.
        /// </summary>
        void CheckForVisible()
        {

            if (stateController.GroupFeatures.AllowUserData && callType != CallType.Call)
            {
                this.textBoxOperation.Visible = true;
                this.labelOperation.Visible = true;
            }
            else
            {
                this.textBoxOperation.Visible = false;
                this.labelOperation.Visible = false;
            }
        }

        void SetDataSourceForComboBoxTarget(ConfigController configController)
        {
            try
            {
                Logger.Debug("FormCallControl.SetDataSourceForComboBoxTarget");

                // A null controller leaves the previous target list and view in place.
                if (configController == null)
                    return;

                // The view wraps the same list the combo box is bound to; the combo is bound to
                // the list itself, not to the view.
                quickDialView = new BindingListViewEx<AcdQuickDial>(configController.SelectAbleComboBoxQuickDials)
                {
                    SynchronizingObject = this
                };
                comboBoxTarget.DataSource = configController.SelectAbleComboBoxQuickDials;
                quickDialView.Sort = "DescriptionLong";
                // Binding a data source selects the first item, so the selection is cleared to
                // start with an empty target.
                comboBoxTarget.SelectedIndex = -1;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        void SetSelectableGroupsAndCostcenters(ConfigController configController)
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                // The group list is replaced before the null check, so a null controller leaves
                // this field empty while the combo keeps its old data source.
                bindingSourceGroup = new BindingListEx<AcdGroup>();

                if (configController == null)
                    return;
                foreach (AcdGroup acdGroup in configController.SelectAbleGroups)
                    bindingSourceGroup.Add(acdGroup);

                comboBoxGroup.DataSource = bindingSourceGroup;
                comboBoxGroup.SelectedItem = configController.CurrentGroup;

                bindingSourceCostCenter = new BindingListEx<CostCenter>();
                foreach (CostCenter costCenter in configController.SelectAbleCostCenters)
                    bindingSourceCostCenter.Add(costCenter);

                // When the combo already shows an equal cost center list, rebinding and
                // showCostCenterSelection are skipped, which keeps the current selection.
                if (!CheckBindingSourceCostCenter())
                    return;

                comboBoxCostCenter.DataSource = bindingSourceCostCenter;
                // Preselects the standard cost center of the current group.
                comboBoxCostCenter.SelectedItem = configController.CurrentGroup.CostCenters.Standard;

                showCostCenterSelection();



            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Returns true when the cost center combo must be rebound: it has no data source, a data
        /// source of another type, a different count, or an unequal item at some position. For
        /// example, shown [A, B] against new [A, B] gives false, while new [A, C] gives true at
        /// index 1. An exception gives false.
        /// </summary>
        private bool CheckBindingSourceCostCenter()
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                if (comboBoxCostCenter.DataSource == null)
                    return true;

                if (!(comboBoxCostCenter.DataSource is BindingListEx<CostCenter>))
                    return true;

                if (bindingSourceCostCenter.Count != ((BindingListEx<CostCenter>)comboBoxCostCenter.DataSource).Count)
                    return true;

                // bindinglist are the same count --> check they are the same
                for (int i = 0; i < bindingSourceCostCenter.Count; i++)
                {
                    if (!bindingSourceCostCenter[i].Equals(((BindingListEx<CostCenter>)comboBoxCostCenter.DataSource)[i]))
                        return true;
                }

                return false;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                return false;
            }
        }

        void showCostCenterSelection()
        {
            // With zero cost centers the label and combo are hidden, so no empty choice is
            // offered.
            if (bindingSourceCostCenter.Count > 0)
            {
                labelKostenstelle.Show();
                comboBoxCostCenter.Show();
            }
            else
            {
                labelKostenstelle.Hide();
                comboBoxCostCenter.Hide();
            }
        }

        /// <summary>
        /// Clearing the selected index can clear the text, so the text is saved and restored; with
        /// no selection, GetCallingTarget resolves the typed text by number or description instead
        /// of reusing an old selection. Returns null on failure.
        /// </summary>
        CallSetupInformation GetCallSetupInformation()
        {
            try
            {
                String tmp = comboBoxTarget.Text;
                comboBoxTarget.SelectedIndex = -1;
                comboBoxTarget.Text = tmp;

                ICallingTarget target = GetCallingTarget();

                Logger.Trace("FormCallControl.GetCallSetupInformation {0} --> {1}", tmp, target);

                return new CallSetupInformation(target, "");
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                return null;
            }
        }


        /// <summary>
        /// Resolution order: the selected quick dial, then one the config controller finds by
        /// number for the text, then one found by description, else a PhoneNumber built from the
        /// raw text. A match found by lookup is also selected in the combo. For example, "12" with
        /// no match returns PhoneNumber("12"). Returns null on exception.
        /// </summary>
        ICallingTarget GetCallingTarget()
        {
            try
            {
                AcdQuickDial selectedAcdQuickDial;

                if (comboBoxTarget.SelectedIndex >= 0 && comboBoxTarget.SelectedItem is AcdQuickDial)
                    selectedAcdQuickDial = (AcdQuickDial)comboBoxTarget.SelectedItem;
                else if (configController.TryGetSelectAbleQuickDialByNumber(comboBoxTarget.Text, out selectedAcdQuickDial))
                    comboBoxTarget.SelectedItem = selectedAcdQuickDial;
                else if (configController.TryGetSelectAbleQuickDialByDescription(comboBoxTarget.Text, out selectedAcdQuickDial))
                    comboBoxTarget.SelectedItem = selectedAcdQuickDial;

                if (selectedAcdQuickDial == null)
                    return new PhoneNumber(comboBoxTarget.Text);

                return selectedAcdQuickDial;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                return null;
            }
        }

        void HandleGroupConfigChanged(object sender, EventArgs e)
        {
            // Config events may arrive off the UI thread, so the handler re-enters itself through
            // Invoke before touching the combo box.
            if (InvokeRequired)
            {
                this.Invoke(new Action<object, EventArgs>(HandleGroupConfigChanged), sender, e);
                return;
            }
            // Items can only be cleared while no data source is set, and detaching first makes the
            // assignment below rebind even when the list object is unchanged.
            comboBoxTarget.DataSource = null;
            comboBoxTarget.Items.Clear();
            comboBoxTarget.DataSource = configController.SelectAbleComboBoxQuickDials;
            comboBoxTarget.Refresh();
        }

        /// <summary>
        /// Copies the typed operation text into the current call; without a state controller or
        /// current call, the text stays only in the box.
        /// </summary>
        private void HandleOperationTextChanged(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;

            if (textBox != null)
            {
                if (this.stateController != null && this.stateController.CurrentCall != null)
                    this.stateController.CurrentCall.OperationValue = textBox.Text;

            }
        }
    }
}
