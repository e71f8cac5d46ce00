namespace AgentClient.Tests.App
{
    using System.IO;

    /// <summary>
    /// What the stand-in tells on the console, written by its connections' threads while the test
    /// reads it: each write and each read is whole, one at a time. Each write also goes on to the
    /// console it replaced, if given, so that what the test runner reports meanwhile is not lost.
    /// </summary>
    internal sealed class ConsoleLog : StringWriter
    {
        private readonly TextWriter echo;

        public ConsoleLog(TextWriter echo = null)
        {
            this.echo = echo;
        }

        public override void Write(char value)
        {
            lock (this)
                base.Write(value);
            this.echo?.Write(value);
        }

        public override void Write(char[] buffer, int index, int count)
        {
            lock (this)
                base.Write(buffer, index, count);
            this.echo?.Write(buffer, index, count);
        }

        public override void Write(string value)
        {
            lock (this)
                base.Write(value);
            this.echo?.Write(value);
        }

        public override string ToString()
        {
            lock (this)
                return base.ToString();
        }
    }
}
