/*
 * Turns a sequence of DataItems rows into quick-dial entries keyed by id. CreateDictionary walks
 * the rows and hands each one to Create. It drops rows that yield nothing or carry an id of zero
 * or less. Create reads caption, number and id by position and turns any parsing failure into
 * null, so one malformed row is skipped instead of aborting the load.
 */
namespace AgentClient.Core.Common
{
    using System;
    using System.Collections.Generic;

    using AgentClient.Core.Communication;
    using AgentClient.CrossCutting.Logger;

    public static class QuickDialFactory
    {
        public static Dictionary<int, QuickDial> CreateDictionary(IEnumerable<DataItems> dataItems)
        {
            try
            {
                var quickDials = new Dictionary<int, QuickDial>();

                foreach (DataItems item in dataItems)
                {
                    var quickDial = Create(item);

                    if (quickDial == null)
                    {
                        continue;
                    }

                    // Only positive ids are stored. A duplicate positive id makes Dictionary.Add
                    // throw ArgumentException, which the catch below logs and rethrows, so the
                    // whole dictionary is lost.
                    if (quickDial.Id > 0)
                    {
                        quickDials.Add(quickDial.Id, quickDial);
                    }
                }

                return quickDials;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                throw;
            }
        }

        private static QuickDial Create(DataItems dataItems)
        {
            try
            {
                if (dataItems.IsEmpty)
                {
                    return null;
                }

                // The field order is fixed: index 0 is the caption, 1 the number and 2 the id.
                var caption = dataItems[0].GetString();
                var number = dataItems[1].GetString();
                var id = dataItems[2].GetInt();

                return new QuickDial(id, number, caption);
            }
            catch
            {
                return null;
            }
        }
    }
}
