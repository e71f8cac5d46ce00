/*
 * Holds the visibility, collapse state and current value of one fix field, optional field or
 * region of a new call, and links these holders through events. GetListOfDataContext builds one
 * holder per config entry and then wires the events. Parents' PropertyChanged goes to children's
 * CheckForVisible, regions' PropertyChanged to members' RegionVisibleHasChanged, and the context's
 * ResultCodeChanged to the result-code checks. Every holder's PropertyChanged also goes to each
 * formula field. Only after all wiring does it load the call's values, so those assignments
 * already drive visibility and formulas. A holder counts as shown only when both its own flag and
 * its region's flag are set.
 */
namespace AgentClient.Core.Dialer.ToGo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using AgentClient.Core.Annotations;
    using AgentClient.Core.Dialer.ConfigData;
    using AgentClient.Core.Dialer.Result;
    using AgentClient.Core.Enums;


    public class NewCallDataContext : INotifyPropertyChanged
    {
        /// <summary>
        /// Codes that make this holder visible. CheckForResultCode is wired only when this holds at
        /// least one entry.
        /// </summary>
        private readonly Dictionary<string, CustomResultCode> resultCodes;

        /// <summary>
        /// Set only for optional fields. Fix fields and regions leave it null, so
        /// HasMandatoryResultCodes is false for them.
        /// </summary>
        private readonly Dictionary<string, CustomResultCode> mandatoryResultCodes;

        /// <summary>
        /// Mirrors the enclosing region's Visible flag and is updated by RegionVisibleHasChanged.
        /// Holders that receive no region updates keep true.
        /// </summary>
        private bool regionVisible;

        private bool isCollapsed;

        private bool visible;

        private object fieldValue;

        private int optFieldId;

        /// <summary>
        /// Position holds the fix field's database id, which the last loop of GetListOfDataContext
        /// casts back to look up the fix data item.
        /// </summary>
        private NewCallDataContext(FixDataFieldConfig item)
        {
            // DataBaseId
            Position = (int)item.FixFieldDataBaseId;
            OptFieldId = item.OptFieldId;
            DependantPosition = -1;
            resultCodes = item.VisibleResultCodes;
            DependantPosition = item.DependantPosition;
            FieldTyp = NewCallDataContextType.FixField;
            ComparisonOperator = item.ComparisonOperator;
            DependantValue = item.DependantValue;
            // A fix field starts shown only when its config says it is always visible. Optional
            // fields and regions always start shown.
            visible = item.AlwaysVisble;
            fieldValue = string.Empty;
            IsDateTimeFormat = item.IsDateTimeFormat;
            IsEuroFormat = item.IsEuroFormat;
            IsNumberFormat = item.IsNumberFormat;
            regionVisible = true;
        }

        private NewCallDataContext(OptDataFieldConfig item)
        {
            Position = item.Position;
            OptFieldId = item.OptFieldId;
            resultCodes = item.VisibleResultCodes;
            DependantPosition = item.DependantPosition;
            visible = true;
            ComparisonOperator = item.ComparisonOperator;
            DependantValue = item.DependantValue;
            // Goes through the setter, but no handlers are attached yet, so nothing is notified.
            FieldValue = string.Empty;
            FieldTyp = NewCallDataContextType.OptionalField;
            RegionId = item.RegionId;
            regionVisible = true;
            IsDateTimeFormat = item.IsDateTimeFormat;
            IsEuroFormat = item.IsEuroFormat;
            IsNumberFormat = item.IsNumberFormat;
            // Formula fields get CheckForFormula subscribed to every holder's PropertyChanged
            // during linking.
            IsFormula = item.ControlType == ControlType.FormulaField;
            mandatoryResultCodes = item.MandatoryResultCodes;
        }

        protected int OptFieldId
        {
            get
            {
                return this.optFieldId;
            }

            set
            {
                this.optFieldId = value;
            }
        }

        /// <summary>
        /// RegionId stays 0, so a region never matches the membership search, which requires
        /// RegionId &gt; 0. The region's id is carried in Position instead.
        /// </summary>
        public NewCallDataContext(OptRegionConfig item)
        {
            Position = item.RegionId;
            resultCodes = item.VisibleResultCodes;
            DependantPosition = item.DependantPosition;
            ComparisonOperator = item.ComparisonOperator;
            DependantValue = item.DependantValue;
            visible = true;
            regionVisible = true;
            FieldTyp = NewCallDataContextType.Region;
            IsCollapsed = false;
        }
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler FormulaChanged;

        public event EventHandler ReCollapsed;
        #endregion

        #region Properties

        public bool IsDateTimeFormat { get; private set; }

        public bool IsEuroFormat { get; private set; }

        public bool IsNumberFormat { get; private set; }

        public bool IsFormula { get; private set; }

        [UsedImplicitly]
        public bool IsCollapsed
        {
            get
            {
                return isCollapsed;
            }

            set
            {
                isCollapsed = value;
                OnPropertyChanged("IsCollapsed");
            }
        }

        public bool Visible
        {
            get
            {
                return visible;
            }

            set
            {
                // Assigning the same value raises nothing, which ends a cascade at any holder
                // whose state does not change.
                if (visible == value)
                {
                    return;
                }

                visible = value;
                OnPropertyChanged("Visible");
                // Values assigned while hidden raised no FieldValue notification, so re-assigning
                // here also announces them to dependants.
                if (visible)
                {
                    FieldValue = fieldValue; // damit OnFormulaChanged auch beim sichtbarwerden von
                }
            }
        }

        public bool HasResultCode => resultCodes != null && resultCodes.Count > 0;

        public bool HasMandatoryResultCodes => mandatoryResultCodes != null && mandatoryResultCodes.Count > 0;


        public object FieldValue
        {
            get
            {
                // Never returns null: a null stored value reads as an empty string.
                return fieldValue ?? string.Empty;
            }

            set
            {
                fieldValue = value;
                // The PropertyChanged for FieldValue is suppressed while hidden. FormulaChanged is
                // raised on every assignment, even when the value is the same.
                if (Visible)
                {
                    OnPropertyChanged("FieldValue");
                }

                OnFormulaChanged();
            }
        }

        public string ComparisonOperator { get; private set; }

        public string DependantValue { get; private set; }

        public int Position { get; private set; }

        public int RegionId { get; private set; }

        /// <summary>
        /// CheckForVisible reads this on the parent, so a field inside a hidden region also hides
        /// its dependants.
        /// </summary>
        public bool IsVisible => visible && regionVisible;

        public NewCallDataContextType FieldTyp { get; private set; }

        public int DependantPosition { get; private set; }
        #endregion

        #region Private members

        private void OnPropertyChanged(string name)
        {
            var evt = PropertyChanged;
            if (evt != null)
            {
                evt(this, new PropertyChangedEventArgs(name));
            }
        }

        private void OnFormulaChanged()
        {
            if (FormulaChanged != null)
            {
                FormulaChanged(this, EventArgs.Empty);
            }
        }

        private void OnReCollapsed()
        {
            if (ReCollapsed != null)
            {
                ReCollapsed(this, EventArgs.Empty);
            }
        }

        public void CheckForReCollapsed(object sender, EventArgs args)
        {
            if (!(sender is NewCallContext newCallContext))
            {
                return;
            }

            // Raises ReCollapsed once for each mandatory code equal to the context's current
            // result code. The region subscribed to it then expands through SetReCollapsed.
            foreach (var pair in mandatoryResultCodes)
            {
                if (pair.Value.Equals(newCallContext.ResultCode))
                {
                    OnReCollapsed();
                }
            }
        }

        public void CheckForResultCode(object sender, EventArgs args)
        {
            // Any sender other than these two leaves resultCode null, and the loop then compares
            // every code with null.
            ResultCode resultCode = null;

            var context = sender as NewCallContext;
            if (context != null)
            {
                resultCode = context.ResultCode;
            }

            var dialer = sender as NewCallEditDialer;
            if (dialer != null)
            {
                resultCode = dialer.ResultCode;
            }

            // Shown if any configured code matches the current result code, hidden otherwise. This
            // overrides whatever CheckForVisible last decided.
            foreach (var pair in resultCodes)
            {
                if (!pair.Value.Equals(resultCode))
                {
                    continue;
                }

                Visible = true;
                return;
            }

            Visible = false;
        }

        public void CheckForVisible(object sender, PropertyChangedEventArgs args)
        {
            // Change event of parents
            if (!(sender is NewCallDataContext newCallDataContext))
            {
                return;
            }


            if (newCallDataContext.IsVisible && newCallDataContext.FieldValue != null)
            {
                // The parent's current value is tested against this field's DependantValue using
                // its ComparisonOperator.
                Visible = OptValueTermComparer.Matched(newCallDataContext.FieldValue.ToString(), this);
            }
            else
            {
                // A hidden parent hides the child, and the child's own Visible change then
                // propagates to its own dependants.
                Visible = false;
            }
        }

        public void SetReCollapsed(object sender, EventArgs args)
        {
            // Expands the region. It is reached from any member whose mandatory result code has
            // just been chosen.
            IsCollapsed = false;
        }

        public void CheckForFormula(object sender, EventArgs args)
        {
            if (IsFormula)
            {
                // Any property change on any holder re-raises FormulaChanged from each formula
                // field, including changes on the formula field itself.
                OnFormulaChanged();
            }
        }

        public void RegionVisibleHasChanged(object sender, PropertyChangedEventArgs args)
        {
            if (!(sender is NewCallDataContext newCallDataContext))
            {
                return;
            }

            if (newCallDataContext.FieldTyp != NewCallDataContextType.Region)
            {
                return;
            }

            // Copies the region's own Visible flag, not its IsVisible.
            if (regionVisible == newCallDataContext.Visible)
            {
                return;
            }

            regionVisible = newCallDataContext.Visible;
            // Raised under the name Visible even though only the region flag changed, so this
            // field's dependants re-run CheckForVisible against the new IsVisible.
            OnPropertyChanged("Visible");
        }
        #endregion

        #region Methods

        internal static List<NewCallDataContext> GetListOfDataContext(
            IDictionary<int, FixDataFieldConfig> fixFieldConfigs,
            IDictionary<int, OptDataFieldConfig> optFieldConfigs,
            IDictionary<int, OptRegionConfig> optRegionConfigs,
            NewCall call,
            NewCallContext context)
        {
            var dataContextList = new List<NewCallDataContext>();

            // add all FixFields into data context list
            foreach (var fixFieldConfig in fixFieldConfigs.Values)
            {
                dataContextList.Add(new NewCallDataContext(fixFieldConfig));
            }

            // add all OptFields into data context list
            foreach (var optFieldConfig in optFieldConfigs.Values)
            {
                dataContextList.Add(new NewCallDataContext(optFieldConfig));
            }

            // add region
            foreach (var optRegionConfig in optRegionConfigs.Values)
            {
                dataContextList.Add(new NewCallDataContext(optRegionConfig));
            }

            // link datacontext together
            foreach (var dataContext in dataContextList)
            {
                if (dataContext == null)
                {
                    continue;
                }

                if (dataContext.FieldTyp == NewCallDataContextType.OptionalField)
                {

                    // Servers with an interface id below 16 name the parent by Position, and
                    // others by OptFieldId. For example, a child with DependantPosition 5 links to
                    // the holder at Position 5 in the first case and to the one with OptFieldId 5
                    // in the second.
                    var dependancies = call.ServerInterfaceId < 16
                        ? dataContextList.FindAll(x => x.DependantPosition == dataContext.Position)
                        : dataContextList.FindAll(x => x.DependantPosition == dataContext.OptFieldId);

                    foreach (var dependant in dependancies)
                    {
                        if (dependant != null)
                            dataContext.PropertyChanged += dependant.CheckForVisible;
                    }
                }

                if (dataContext.FieldTyp == NewCallDataContextType.FixField)
                {
                    // Unlike optional parents, fix parents also require DependantPosition > 0, so
                    // children with 0 or -1 never link to a fix field.
                    var dependancies = call.ServerInterfaceId < 16
                        ? dataContextList.FindAll(x => x.DependantPosition == dataContext.Position && x.DependantPosition > 0)
                        : dataContextList.FindAll(x => x.DependantPosition == dataContext.OptFieldId && x.DependantPosition > 0);

                    foreach (var dependant in dependancies)
                    {
                        if (dependant != null)
                            dataContext.PropertyChanged += dependant.CheckForVisible;
                    }
                }

                if (dataContext.FieldTyp == NewCallDataContextType.Region)
                {
                    // compare my regionid with position of the fields in my region
                    var dependancies = dataContextList.FindAll(x => x.RegionId == dataContext.Position && x.RegionId > 0);
                    foreach (var dependant in dependancies)
                    {
                        if (dependant == null)
                        {
                            continue;
                        }

                        dataContext.PropertyChanged += dependant.RegionVisibleHasChanged;
                        if (!dependant.HasMandatoryResultCodes)
                        {
                            continue;
                        }

                        // For members with mandatory codes, a result-code change reaches the
                        // member, and the member's ReCollapsed then expands this region.
                        context.ResultCodeChanged += dependant.CheckForReCollapsed;
                        dependant.ReCollapsed += dataContext.SetReCollapsed;
                    }
                }

                if (dataContext.HasResultCode)
                {
                    context.ResultCodeChanged += dataContext.CheckForResultCode;
                    // Runs once immediately, with the context as sender, so the initial visibility
                    // matches the result code already set on the call.
                    dataContext.CheckForResultCode(context, null);
                }

                if (!dataContext.IsFormula)
                {
                    continue;
                }

                // each datacontext recalc only the formulated fields
                foreach (var dataContext1 in dataContextList)
                {
                    // Subscribes this formula field to every holder, itself included.
                    dataContext1.PropertyChanged += dataContext.CheckForFormula;
                }
            }

            // ok, let's associate fixItems and optItems with optItems
            foreach (var dataContext in dataContextList)
            {
                // Values are loaded only after all links exist, so each assignment already
                // notifies dependants and formulas.
                if (dataContext.FieldTyp == NewCallDataContextType.FixField)
                {
                    // A fix field absent from the call keeps its empty-string value.
                    call.FixDataItems.TryGetValue((FixFieldDataBaseId)dataContext.Position, out var fixDataItem);
                    if (fixDataItem != null)
                        dataContext.FieldValue = fixDataItem.NewValue;
                }

                if (dataContext.FieldTyp == NewCallDataContextType.OptionalField)
                    dataContext.FieldValue = call.OptDataItems[dataContext.Position].NewValue;
            }

            return dataContextList;
        }


        #endregion
    }
}
