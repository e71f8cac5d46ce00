/*
 * Extends the data field configuration with a database identifier fixed at construction and a
 * settable OptFieldId. The three constructors differ in what the base receives: nothing, the data
 * items with a result code pool, or the data items alone. The third constructor then sets
 * AlwaysMandatory and MandatoryResultCodes itself. ResetFixField later refreshes the inherited
 * dependency fields from new data items.
 */
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.Result;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo
{
    public class FixDataFieldConfig : DataFieldConfig
    {
        /// <summary>
        /// Readonly, so the identifier cannot change after construction; OptFieldId is the only
        /// member here that can be reassigned.
        /// </summary>
        private readonly FixFieldDataBaseId fixFieldDataBaseId;
        private int optFieldId;

        public FixDataFieldConfig(FixFieldDataBaseId fixFieldDataBaseId)
        {
            this.fixFieldDataBaseId = fixFieldDataBaseId;
        }

        /// <summary>
        /// The result code pool goes to the base constructor, and the mandatory settings are left
        /// to the base.
        /// </summary>
        public FixDataFieldConfig(FixFieldDataBaseId fixFieldDataBaseId, DataItems dataItems, IDictionary<string, CustomResultCode> resultCodePool)
            : base(dataItems, resultCodePool)
        {
            this.fixFieldDataBaseId = fixFieldDataBaseId;
        }

        public FixDataFieldConfig(FixFieldDataBaseId fixFieldDataBaseId, DataItems dataItems,
                                  bool allwaysMandatory, Dictionary<string, CustomResultCode> mandatoryResultCodes)
            : base(dataItems)
        {
            this.fixFieldDataBaseId = fixFieldDataBaseId;
            // These are assigned after the base constructor has run with the data items, so they
            // replace any values the base set for them.
            AlwaysMandatory = allwaysMandatory;
            MandatoryResultCodes = mandatoryResultCodes;
        }

        public int OptFieldId
        {
            get { return optFieldId; }
            set { optFieldId = value; }
        }

        public FixFieldDataBaseId FixFieldDataBaseId
        {
            get { return fixFieldDataBaseId; }
        }

        /// <summary>
        /// The dependency is read from a fixed nested path in dataItems. A position of -1, also the
        /// default when the value is unreadable, means no dependency, and the value and comparisonOperator
        /// are left unchanged.
        /// </summary>
        public void ResetFixField(DataItems dataItems)
        {
            DataItems depFieldData = dataItems[2][7][2][0];

            DependantPosition = depFieldData[0][0].GetInt(-1);
            if (DependantPosition != -1)
            {
                DependantValue = depFieldData[0][1].GetString();
                ComparisonOperator = depFieldData[0][2].GetString();    
            }
        }
    }
}
