using System.Collections.Generic;
using System.Linq;

namespace AgentClient.Core.Helper
{
    public static class CollectionHelper
    {
        /// <summary>
        /// The value of the dictionary's first entry in enumeration order; throws when it is empty.
        /// </summary>
        public static TValue GetFirstDictionaryItem<TKey, TValue>(IDictionary<TKey, TValue> dictionary)
        {
            return dictionary.First().Value;
        }
    }
}
