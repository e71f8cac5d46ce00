/*
 * Groups text modules under an id, a name and a mark rule id. The copy constructor builds a new
 * list of copied modules. UpdateTextModules refreshes the existing modules in place from an
 * id-keyed dictionary, without adding or removing any.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Annotations;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.TextModules
{
    public class TextModuleCollection
    {
        #region Fields
        private readonly int id;
        private readonly string name;
        private int markRuleId;
        private List<TextModule> textModules;
        #endregion

        #region Construction

        public TextModuleCollection(int id, string name, int markRuleId)
        {
            this.id = id;
            this.name = name;
            this.markRuleId = markRuleId;
            textModules = new List<TextModule>();
        }

        /// <summary>
        /// The list and module objects are new, but each copied module still shares its attachment
        /// map with its source. A null source list throws here uncaught.
        /// </summary>
        public TextModuleCollection(TextModuleCollection item)
        {
            id = item.Id;
            name = item.Name;
            markRuleId = item.MarkRuleId;
            textModules = new List<TextModule>();
            item.TextModules.ForEach(item2 => textModules.Add(new TextModule(item2)));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the live list, so callers that change it change this collection.
        /// </summary>
        [UsedImplicitly]
        public List<TextModule> TextModules
        {
            get { return textModules; }
        }

        internal int Id
        {
            get { return id; }
        }

        [UsedImplicitly]
        public string Name
        {
            get { return name; }
        }

        internal int MarkRuleId
        {
            get { return markRuleId; }
            set { markRuleId = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Null is ignored; otherwise the given list is adopted, not copied.
        /// </summary>
        internal void ReplaceTextModules(List<TextModule> list)
        {
            if (list != null)
            {
                textModules = list;
            }
        }

        /// <summary>
        /// Modules whose id is missing from the dictionary stay as they are. On an exception,
        /// modules already updated keep their new values.
        /// </summary>
        internal void UpdateTextModules(Dictionary<int, TextModule> textModulesDictionary)
        {
            try
            {
                foreach (var textModule in TextModules)
                {
                    if (textModulesDictionary.ContainsKey(textModule.Id))
                    {
                        textModule.Update(textModulesDictionary[textModule.Id]);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        #endregion
    }
}
