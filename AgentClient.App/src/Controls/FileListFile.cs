/*
 * Joins a sequence of option entries with a dictionary of attachments keyed by id and builds
 * display entries from the matches. The constructor is private, so MakeListOfMyFiles is the only
 * way to create entries. Each entry holds the attachment id, a full path under the given
 * directory, and a display name.
 */
using AgentClient.Core.Dialer.ConfigData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AgentClient.App.Controls
{
    internal class FileListFile
    {
        #region properties

        internal string FileName { get; private set; }
        internal string RealFileName { get; private set; }
        internal int FileId { get; private set; }

        #endregion

        #region constructor
        private FileListFile(int id, string realname, string name, string shortname)
        {
            FileId = id;
            RealFileName = realname;
            // Uses the option text as the display name, and falls back to the attachment's own
            // file name when that text is null or empty.
            FileName = !string.IsNullOrEmpty(name) ? name : shortname;
        }
        #endregion

        #region internal methods

        internal static List<FileListFile> MakeListOfMyFiles(IEnumerable<OptionValue> optList, IDictionary<int, OptionalAttachment> fileList, string defaultSwapFileDirectory)
        {
            List<FileListFile> fileValues = new List<FileListFile>();
            foreach (OptionValue option in optList)
            {
                int key = Convert.ToInt32(option.Key);
                if (key > 0 && fileList.ContainsKey(key))
                {
                    // With directory C:\Swap, FileName "offer" and FileType "pdf", the path is
                    // C:\Swap\offer.pdf. Keys that convert to zero or less, or that have no
                    // attachment, are skipped.
                    fileValues.Add(new FileListFile(key, defaultSwapFileDirectory + "\\" + fileList[key].FileName + "." + fileList[key].FileType, option.Value, fileList[key].FileName));
                }
            }
            return fileValues;
        }
        #endregion
    }
}
