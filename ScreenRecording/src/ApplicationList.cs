using System.Collections.Generic;

namespace ScreenRecording
{
    /// <summary>
    /// Class to read a given application list
    /// </summary>
    public class ApplicationList
    {
        /// <summary>
        /// Returns an Applicationlist of type none
        /// </summary>
        /// <returns>An ApplicationList of type none</returns>
        public static ApplicationList Empty
        {
            // Each read builds a fresh instance with its own empty list, so adding names to one
            // Empty result never leaks into another.
            get
            {
                return new ApplicationList();
            }
        }

        /// <summary>
        /// Represents an empty Applicationlist
        /// </summary>
        private ApplicationList()
        {
            this.listType = ApplicationListType.None;
            this.applications = new List<string>();
        }

        /// <summary>
        /// Creates an instance of ApplicationList
        /// </summary>
        /// <param name="listType">Type one of ApplicationlistType</param>
        /// <param name="applications">List of applications to choose from</param>
        public ApplicationList(ApplicationListType listType, List<string> applications)
        {
            this.applications = applications;
            this.listType = listType;
        }

        /// <summary>
        /// Fixed at construction; None means no filtering by application name.
        /// </summary>
        readonly ApplicationListType listType;

        /// <summary>
        /// Defines the scope of the lists
        /// </summary>
        public enum ApplicationListType
        {
            /// <summary>
            /// No list is defined, applications are captured in total
            /// </summary>
            None,
            /// <summary>
            /// All applications named in the list are excluded
            /// </summary>
            Blacklist,
            /// <summary>
            /// Only the application names included in the list are captured
            /// </summary>
            Whitelist
        }

        /// <summary>
        /// Returned as the same list object passed in, so changes by the caller after construction
        /// are seen here. The running-process check compares against upper-case process names, so
        /// entries must be upper case to match.
        /// </summary>
        internal List<string> Applications
        {
            get { return this.applications; }
        }

        internal ApplicationListType ListType
        {
            get { return this.listType; }
        }

        /// <summary>
        /// False for both None and Whitelist.
        /// </summary>
        internal bool IsBlackList
        {
            get { return this.listType == ApplicationListType.Blacklist; }
        }

        readonly List<string> applications;
    }

}
