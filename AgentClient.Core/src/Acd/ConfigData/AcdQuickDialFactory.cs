/*
 * Turns rows of received data items into a custody of ACD quick dials. CreateList walks the rows,
 * Create parses each one, and CreateCustody wraps the survivors.
 */
using System.Collections.Generic;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.ConfigData
{
    public static class AcdQuickDialFactory
    {
        /// <summary>
        /// The result is an AcdQuickDialCustody, although it is typed only as an enumerable.
        /// </summary>
        public static IEnumerable<AcdQuickDial> CreateCustody(IEnumerable<DataItems> dataItems)
        {
            return new AcdQuickDialCustody(CreateList(dataItems));
        }

        /// <summary>
        /// A row is dropped if it is empty, if it fails to parse, or if it has id 0, so those ids
        /// never reach the custody.
        /// </summary>
        private static IEnumerable<AcdQuickDial> CreateList(IEnumerable<DataItems> dataItems)
        {
            var result = new List<AcdQuickDial>();
            foreach (var item in dataItems)
            {
                if (item.IsEmpty)
                {
                    continue;
                }

                var quickDial = Create(item);
                if (quickDial == null)
                {
                    continue;
                }

                if (quickDial.Id != 0)
                    result.Add(quickDial);
            }

            return result;
        }

        /// <summary>
        /// Columns are read by position: number, description, id, all-groups flag and visibility
        /// flags. Any exception while reading turns the row into null, so one bad row is skipped
        /// instead of aborting the whole list.
        /// </summary>
        private static AcdQuickDial Create(DataItems dataItems)
        {
            try
            {
                var phoneNumber = dataItems[0].GetString();
                var description = dataItems[1].GetString();
                var id = dataItems[2].GetInt();

                var allGroups = dataItems[3].GetBool();
                // GetInt is given 0 as its fallback for the visibility flags, which then means
                // neither list nor register visible.
                var visibleFlags = dataItems[4].GetInt(0);

                return new AcdQuickDial(id, phoneNumber, description, allGroups, visibleFlags);
            }
            catch
            {
                return null;
            }
        }
    }
}
