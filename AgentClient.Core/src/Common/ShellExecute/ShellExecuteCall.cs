/*
 * Immutable description of one shell-execute request: the operation, the target file, its
 * parameter and working directory, a window show mode, the initiator and two routing settings.
 * Instances are only built through the two constructors and read through getter-only properties.
 * ShellExecuteCaller uses the operation and file to choose how to launch, and the directory and
 * show mode as launch options.
 */
namespace AgentClient.Core.Common.ShellExecute
{
    using AgentClient.Core.Enums;

    public class ShellExecuteCall
    {
        private readonly ShellExecuteOperation operation;
        private readonly string file;
        private readonly string parameter;
        private readonly string directory;
        private readonly ShellExecuterShowCmd showCmd;
        private readonly string initiatorName;
        private readonly bool disableDirectApiDelegation;
        private readonly ShellExecuteAcdFeatureType shellExecuteAcdFeatureType;


        /// <summary>
        /// Captures every setting as given, without validation, so null strings are kept as null.
        /// </summary>
        public ShellExecuteCall(ShellExecuteOperation operation, string file, string parameter,
                                string directory, ShellExecuterShowCmd showCmd, string initiatorName, bool disableDirectApiDelegation, ShellExecuteAcdFeatureType shellExecuteAcdFeatureType)
        {
            this.operation = operation;
            this.showCmd = showCmd;
            this.initiatorName = initiatorName;
            this.disableDirectApiDelegation = disableDirectApiDelegation;
            this.shellExecuteAcdFeatureType = shellExecuteAcdFeatureType;
            this.directory = directory;
            this.parameter = parameter;
            this.file = file;
        }

        /// <summary>
        /// Shortcut for opening a file or link: the operation is Open, the window mode is Show, and
        /// the directory and parameter are empty strings. The fields not set here keep their
        /// defaults: InitiatorName is null, DisableDirectApiDelegation is false and
        /// ShellExecuteAcdFeatureType holds its zero value.
        /// </summary>
        public ShellExecuteCall(string file)
        {
            operation = ShellExecuteOperation.Open;
            showCmd = ShellExecuterShowCmd.Show;
            directory = string.Empty;
            parameter = string.Empty;
            this.file = file;
        }


        public ShellExecuteAcdFeatureType ShellExecuteAcdFeatureType
        {
            get { return shellExecuteAcdFeatureType; }
        }

        public bool DisableDirectApiDelegation
        {
            get { return disableDirectApiDelegation; }
        }

        public string InitiatorName
        {
            get { return initiatorName; }
        }

        public ShellExecuterShowCmd ShowCmd
        {
            get { return showCmd; }
        }

        public string Directory
        {
            get { return directory; }
        }

        public string Parameter
        {
            get { return parameter; }
        }

        public string File
        {
            get { return file; }
        }

        public ShellExecuteOperation Operation
        {
            get { return operation; }
        }

        /// <summary>
        /// Shows only the operation, file and show mode; the parameter, directory and initiator are
        /// left out.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ShellExecuteCall [{0}] {1} ({2})",
                               operation,
                               file, 
                               ShowCmd);
        }
    }
}
