// Stand-in for the Microsoft Script Control (MSScriptControl.ScriptControlClass) with its VBScript
// engine. It runs no script: it keeps the code and the named objects it is given, knows the Subs
// and Functions that code declares, and, like the engine, refuses a statement that calls a
// procedure neither the code nor a global object offers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace MSScriptControl
{
    public class ScriptControlClass
    {
        private readonly StringBuilder code = new StringBuilder();
        private readonly Dictionary<string, object> objects = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> procedures = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public string Language { get; set; }

        public bool AllowUI { get; set; }

        public string Code => code.ToString();

        public IReadOnlyDictionary<string, object> Objects => objects;

        /// <summary>
        /// Makes the object known by name; with addMembers its public methods become global names.
        /// </summary>
        public void AddObject(string name, object @object, bool addMembers = false)
        {
            objects.Add(name, @object);
            if (!addMembers) return;
            foreach (var method in @object.GetType().GetMethods())
                procedures.Add(method.Name);
        }

        public void AddCode(string scriptCode)
        {
            code.AppendLine(scriptCode);
            foreach (Match match in Regex.Matches(scriptCode, @"^\s*(?:(?:Public|Private)\s+)?(?:Sub|Function)\s+(\w+)",
                         RegexOptions.IgnoreCase | RegexOptions.Multiline))
                procedures.Add(match.Groups[1].Value);
        }

        /// <summary>
        /// Accepts a statement whose first name is a known procedure or object.
        /// </summary>
        public void ExecuteStatement(string statement)
        {
            string name = Regex.Match(statement ?? string.Empty, @"^\s*(?:Call\s+)?(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
            if (!procedures.Contains(name) && !objects.Keys.Any(key => statement.TrimStart().StartsWith(key + ".", StringComparison.OrdinalIgnoreCase)))
                throw new InvalidOperationException("Sub or Function not defined: '" + name + "'");
        }
    }
}
