/*
 * Describes a phone line in one of two shapes. A built-in line is identified only by a numeric id.
 * A softphone line is identified by a register name, a domain and a registration flag. Each
 * constructor leaves the other shape's fields at their defaults.
 */
using System;
namespace AgentClient.Softphone.Information
{
    public class LineInfo
    {
        private readonly string registerName;
        private readonly string domain;
        private readonly bool registrationRequired;
        public readonly int MId;

        /// <summary>
        /// Встроенная линия physical line
        /// </summary>
        public LineInfo(Int32 id)
        {
            this.MId = id;
        }

        /// <summary>
        /// Виртуальная для софтфона
        /// </summary>
        public LineInfo(string registerName, string domain, bool registrationRequired)
        {
            // MId stays 0 for lines built this way, and the string fields stay null for id-built
            // lines.
            this.registerName = registerName;
            this.domain = domain;
            this.registrationRequired = registrationRequired;
        }

        public bool RegistrationRequired
        {
            get { return this.registrationRequired; }
        }

        public string Domain
        {
            get { return this.domain; }
        }

        public string RegisterName
        {
            get { return this.registerName; }
        }
    }
}
