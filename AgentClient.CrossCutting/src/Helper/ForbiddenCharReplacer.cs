namespace AgentClient.CrossCutting.Helper
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Keeps only the characters allowed through the Allow methods; nothing is allowed until one
    /// is called.
    /// </summary>
    public class ForbiddenCharReplacer
    {
        private readonly HashSet<char> allowed = new HashSet<char>();

        public void Allow09()
        {
            this.AllowRange('0', '9');
        }

        public void AllowAzLowercase()
        {
            this.AllowRange('a', 'z');
        }

        public void AllowAzUppercase()
        {
            this.AllowRange('A', 'Z');
        }

        public string DeleteForbiddenChars(string text)
        {
            return new string((text ?? string.Empty).Where(this.allowed.Contains).ToArray());
        }

        private void AllowRange(char first, char last)
        {
            for (var c = first; c <= last; c++)
            {
                this.allowed.Add(c);
            }
        }
    }
}
