// Stand-in for the Microsoft Script Control (MSScriptControl.ScriptControlClass) with its VBScript
// engine. It keeps the code and the named objects it is given and knows the Subs and Functions
// that code declares. Of the script it runs the statements, one a line, that call a procedure of
// an object given with AddObject with literal arguments (strings, numbers, True/False), e.g.
// `SetLabel 0,0,"l1","Hallo Kunde"` or `VBForm.SetTitel "Kunde"`: AddCode runs those at the top
// level of the code (outside Subs, Functions and other blocks), ExecuteStatement the one it is
// given. It evaluates no other VBScript. Like the engine, it refuses a statement that calls a
// procedure neither the code nor a global object offers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace MSScriptControl
{
    public class ScriptControlClass
    {
        private static readonly Regex BlockStart = new Regex(@"^(?:(?:Public|Private)\s+)?(?:Sub|Function)\b|^If\b.*\bThen$|^(?:For|Do|While|Select|With)\b", RegexOptions.IgnoreCase);
        private static readonly Regex BlockEnd = new Regex(@"^End\s+(?:Sub|Function|If|Select|With)\b|^(?:Next|Loop|Wend)\b", RegexOptions.IgnoreCase);
        private static readonly Regex Statement = new Regex(@"^(?:Call\s+)?(?:(\w+)\.)?(\w+)\s*(.*)$", RegexOptions.IgnoreCase);
        private static readonly Regex Literal = new Regex(@"^(?:""((?:[^""]|"""")*)""|([-+]?\d+(?:\.\d+)?)|(True|False))$", RegexOptions.IgnoreCase);

        private readonly StringBuilder code = new StringBuilder();
        private readonly Dictionary<string, object> objects = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly List<object> globalObjects = new List<object>();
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
            globalObjects.Add(@object);
            foreach (var method in @object.GetType().GetMethods())
                procedures.Add(method.Name);
        }

        /// <summary>
        /// Keeps the code and its procedures and runs its top-level calls of the objects' procedures.
        /// </summary>
        public void AddCode(string scriptCode)
        {
            code.AppendLine(scriptCode);
            foreach (Match match in Regex.Matches(scriptCode, @"^\s*(?:(?:Public|Private)\s+)?(?:Sub|Function)\s+(\w+)",
                         RegexOptions.IgnoreCase | RegexOptions.Multiline))
                procedures.Add(match.Groups[1].Value);

            int depth = 0;
            foreach (string line in scriptCode.Split('\n').Select(line => line.Trim()))
            {
                if (BlockEnd.IsMatch(line)) depth = Math.Max(0, depth - 1);
                else if (BlockStart.IsMatch(line)) depth++;
                else if (depth == 0) TryRun(line);
            }
        }

        /// <summary>
        /// Accepts a statement whose first name is a known procedure or object and runs it when it
        /// calls an object's procedure with literal arguments.
        /// </summary>
        public void ExecuteStatement(string statement)
        {
            string name = Regex.Match(statement ?? string.Empty, @"^\s*(?:Call\s+)?(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
            if (!procedures.Contains(name) && !objects.Keys.Any(key => statement.TrimStart().StartsWith(key + ".", StringComparison.OrdinalIgnoreCase)))
                throw new InvalidOperationException("Sub or Function not defined: '" + name + "'");
            TryRun(statement.Trim());
        }

        /// <summary>
        /// Calls the named procedure of a global object (or of the object named before the dot)
        /// when every argument is a literal; returns whether it did.
        /// </summary>
        private bool TryRun(string line)
        {
            Match statement = Statement.Match(line);
            if (!statement.Success) return false;
            string arguments = statement.Groups[3].Value.Trim();
            if (arguments.StartsWith("(") && arguments.EndsWith(")")) arguments = arguments.Substring(1, arguments.Length - 2);
            var values = new List<object>();
            foreach (Match argument in Regex.Matches(arguments, @"\s*(""(?:[^""]|"""")*""|[^,]*?)\s*(?:,|$)"))
            {
                if (argument.Index == arguments.Length && argument.Length == 0) break;
                Match literal = Literal.Match(argument.Groups[1].Value);
                if (!literal.Success) return false;
                values.Add(literal.Groups[1].Success ? literal.Groups[1].Value.Replace("\"\"", "\"")
                    : literal.Groups[2].Success ? double.Parse(literal.Groups[2].Value, CultureInfo.InvariantCulture)
                    : (object)bool.Parse(literal.Groups[3].Value));
            }

            IEnumerable<object> targets = statement.Groups[1].Success
                ? (objects.TryGetValue(statement.Groups[1].Value, out var named) ? new[] { named } : new object[0])
                : globalObjects;
            foreach (object target in targets)
            {
                MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m =>
                    string.Equals(m.Name, statement.Groups[2].Value, StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length == values.Count);
                if (method == null) continue;
                ParameterInfo[] parameters = method.GetParameters();
                method.Invoke(target, values.Select((value, i) => Convert.ChangeType(value, parameters[i].ParameterType, CultureInfo.InvariantCulture)).ToArray());
                return true;
            }

            return false;
        }
    }
}
