/*
 * Holds the application's name, version, deployment flag, system type and startup details, set
 * once in the constructor, plus a UI culture shared across all instances.
 */
using System;
using System.Globalization;
using System.Threading;

namespace AgentClient.App
{
    public class AgentClientApplicationInfo
    {
        readonly string name;
        readonly Version version;
        static CultureInfo uiCulture;

        public AgentClientApplicationInfo(string name, Version version, bool isNetworkDeployed, SystemType systemType, StartUpInfo info)
        {
            this.name = name;
            this.version = version;
            this.IsClickOnce = isNetworkDeployed;
            RunningSystem = systemType;
            // A null info becomes StartUpInfo.CreateEmpty(), so the constructor never leaves
            // StartInfo null.
            StartInfo = info ?? StartUpInfo.CreateEmpty();
            // The field is static, so each new instance overwrites the shared culture with the
            // constructing thread's current UI culture.
            uiCulture = Thread.CurrentThread.CurrentUICulture;
        }

        public Version Version { get { return version; } }
        /// <summary>
        /// Name and version joined by a space, e.g. "Agent" and 1.2 give "Agent 1.2".
        /// </summary>
        internal string Title { get { return string.Format("{0} {1}", name, version); } }

        public bool IsClickOnce { get; private set; }
        public SystemType RunningSystem { get; private set; }
        public StartUpInfo StartInfo { get; private set; }
        public static CultureInfo UiCulture { get { return uiCulture; } set { uiCulture = value; } }
    }
}
