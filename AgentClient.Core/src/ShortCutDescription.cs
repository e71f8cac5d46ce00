using System;
using System.Diagnostics.CodeAnalysis;
using AgentClient.Core.Annotations;

namespace AgentClient.Core
{
    /// <summary>
    /// Immutable row describing a keyboard shortcut, exposed through read-only properties.
    /// </summary>
    public class ShortCutDescription
    {
        private readonly string keyCombination;
        private readonly string function;
        private readonly string comment;


        public ShortCutDescription(string keyCombination, string function, string comment)
        {
            this.keyCombination = keyCombination;
            this.comment = comment;
            this.function = function;
        }

        [UsedImplicitly]
        public string KeyCombination
        {
            get { return keyCombination; }
        }

        [UsedImplicitly]
        public string Comment
        {
            get { return comment; }
        }

        [UsedImplicitly]
        public string Function
        {
            get { return function; }
        }

        public override string ToString()
        {
            // Trim removes the padding left by an empty function or comment at the ends. An empty
            // value in the middle still leaves a double space.
            return String.Format("{0} {1} {2}", keyCombination, function, comment).Trim();
        }
    }
}
