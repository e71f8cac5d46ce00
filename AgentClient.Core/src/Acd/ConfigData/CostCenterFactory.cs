/*
 * Turns a sequence of raw data rows into cost centers. Each row gives an id in column 0 and a name
 * in column 1.
 */
namespace AgentClient.Core.Acd.ConfigData
{
    using System;
    using System.Collections.Generic;

    using AgentClient.Core.Communication;
    using AgentClient.CrossCutting.Logger;

    public static class CostCenterFactory
    {
        public static IEnumerable<CostCenter> CreateList(IEnumerable<DataItems> dataItems)
        {
            List<CostCenter> items = new List<CostCenter>();


            int level = 0;
            foreach (DataItems item in dataItems)
            {
                // The counter rises for every row, empty ones included. That way the default-name
                // check below only applies to the very first row in the sequence.
                level += 1;

                if (item.IsEmpty)
                {
                    continue;
                }

                CostCenter costCenter = Create(item);
                if (costCenter == null)
                {
                    continue;
                }

                // A name starting with "CUSTOMER_DEFAULT_COSTCENTER_ID" is dropped only at
                // position 1. If the first row is empty, the same name in the second row has level
                // 2 and is kept.
                if (costCenter.Name.StartsWith("CUSTOMER_DEFAULT_COSTCENTER_ID") && level == 1)
                {
                    continue;
                }

                items.Add(costCenter);
            }

            return items;
        }

        private static CostCenter Create(DataItems dataItems)
        {
            try {
                int id = dataItems[0].GetInt(0);
                string name = dataItems[1].GetString(string.Empty);

                // An id of 0 gives null, and that row is skipped. A read error is logged and also
                // gives null, so one bad row never stops the list.
                return id != 0 ? new CostCenter(id, name) : null;
            } catch (Exception ex) {
                Logger.ErrorException(ex);
                return null;
            }
        }
    }
}
