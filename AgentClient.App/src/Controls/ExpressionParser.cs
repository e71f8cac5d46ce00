using System;
using System.Collections;
using System.Globalization;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// Evaluates the arithmetic formula of an optional data field: numbers (with a point or a
    /// comma as the decimal mark), names looked up in the given variables, + - * /, signs and
    /// brackets. Anything else throws FormatException.
    /// </summary>
    internal class ExpressionParser
    {
        private string text;
        private int position;
        private Hashtable variables;

        public string Parse(string expression, Hashtable variables)
        {
            this.text = expression ?? string.Empty;
            this.position = 0;
            this.variables = variables ?? new Hashtable();
            double result = ParseSum();
            SkipBlanks();
            if (position < text.Length) throw new FormatException("Unexpected '" + text[position] + "' at " + position);
            return result.ToString(CultureInfo.CurrentCulture);
        }

        private double ParseSum()
        {
            double value = ParseProduct();
            while (true)
            {
                if (Take('+')) value += ParseProduct();
                else if (Take('-')) value -= ParseProduct();
                else return value;
            }
        }

        private double ParseProduct()
        {
            double value = ParseFactor();
            while (true)
            {
                if (Take('*')) value *= ParseFactor();
                else if (Take('/')) value /= ParseFactor();
                else return value;
            }
        }

        private double ParseFactor()
        {
            if (Take('-')) return -ParseFactor();
            if (Take('+')) return ParseFactor();
            if (Take('('))
            {
                double value = ParseSum();
                if (!Take(')')) throw new FormatException("Missing ')' at " + position);
                return value;
            }
            SkipBlanks();
            int start = position;
            if (position < text.Length && (char.IsDigit(text[position]) || text[position] == '.' || text[position] == ','))
            {
                while (position < text.Length && (char.IsDigit(text[position]) || text[position] == '.' || text[position] == ',')) position++;
                return double.Parse(text.Substring(start, position - start).Replace(',', '.'), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
            }
            while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '_')) position++;
            string name = text.Substring(start, position - start);
            if (name.Length == 0 || !variables.ContainsKey(name)) throw new FormatException("Unknown operand at " + start);
            return Convert.ToDouble(variables[name], CultureInfo.InvariantCulture);
        }

        private bool Take(char symbol)
        {
            SkipBlanks();
            if (position >= text.Length || text[position] != symbol) return false;
            position++;
            return true;
        }

        private void SkipBlanks()
        {
            while (position < text.Length && char.IsWhiteSpace(text[position])) position++;
        }
    }
}
