/*
 * Holds one text module: id, name, content, a topicality timestamp, and a map from attachment id
 * to file name. A file name stays empty until SetFileName fills it. The controller compares
 * Topicality with its cache to decide whether to refetch a module. The copy constructor and Update
 * assign the attachment dictionary by reference, so both objects then share one map.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.TextModules
{
    public class TextModule
    {
        #region Fields
        private readonly int id;
        private string textModuleName;
        private string textModuleContent;
        private DateTime topicality;

        /// <summary>
        /// Keys are attachment ids; an empty value means no file name has been set yet.
        /// </summary>
        protected Dictionary<int, string> attachmentFiles = new Dictionary<int, string>();
        #endregion

        #region Construction

        /// <summary>
        /// Placeholder form: no name, empty content, no attachments.
        /// </summary>
        internal TextModule(int id, DateTime topicality)
        {
            this.id = id;
            this.topicality = topicality;
            textModuleContent =string.Empty;
        }

        internal TextModule(int id, string textModuleName, string textModuleContent, DateTime topicality, IEnumerable<DataItems> attachmentIds)
        {
            // Failures are logged and leave the object partly filled. Examples are null content,
            // or a duplicate attachment id, where Add throws and later attachments are skipped.
            try
            {
                this.id = id;
                this.textModuleName = textModuleName;
                // Only the outermost characters are checked: "<p>Hi</p>" (length 9) becomes
                // Substring(3, 2) = "Hi", while "<p>a</p><p>b</p>" becomes "a</p><p>b".
                if (textModuleContent.StartsWith("<p>") && textModuleContent.EndsWith("</p>"))
                {
                    textModuleContent = textModuleContent.Substring(3, textModuleContent.Length - 7);
                }
                this.textModuleContent = textModuleContent;
                this.topicality = topicality;
                foreach (var attachmentId in attachmentIds)
                {
                    var id2 = attachmentId.GetInt();
                    // Ids of 0 or below are ignored.
                    if (id2 > 0) attachmentFiles.Add(id2, string.Empty);
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        internal TextModule(TextModule textModule)
        {
            try
            {
                id = textModule.id;
                textModuleName = textModule.textModuleName;
                textModuleContent = textModule.textModuleContent;
                topicality = textModule.topicality;
                // The same dictionary instance is shared, so SetFileName on either module shows in
                // both.
                attachmentFiles = textModule.attachmentFiles;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        #endregion

        #region Properties

        public string TextModuleContent
        {
            get
            {
                var st = new StackTrace();

                var sf = st.GetFrame(1);
                return textModuleContent;
            }
        }

        public string TextModuleName
        {
            get { return textModuleName; }
        }

        public IEnumerable<int> AttachmentIds
        {
            // Returns a snapshot list; later changes to the attachments do not appear in it.
            get { return attachmentFiles.Select(x => x.Key).ToList(); }
        }

        public StringCollection FileNames
        {
            get
            {
                var x = new StringCollection();
                // Lists only attachments whose file name has been set.
                x.AddRange(attachmentFiles.Where(f => !string.IsNullOrEmpty(f.Value)).Select(f => f.Value).ToArray());
                return x;
            }
        }

        internal DateTime Topicality
        {
            get { return topicality; }
        }

        public int Id
        {
            get { return id; }
        }

        #endregion

        #region Methods

        internal void Update(TextModule textModule)
        {
            try
            {
                textModuleName = textModule.TextModuleName;
                textModuleContent = textModule.TextModuleContent;
                topicality = textModule.Topicality;
                // Takes over the other module's dictionary instance; the id stays unchanged.
                attachmentFiles = textModule.attachmentFiles;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        internal void SetFileName(int attachmentId, string filename)
        {
                // The indexer also adds an attachment id that was not yet present.
                attachmentFiles[attachmentId] = filename;
        }

        public string AttachmentCount
        {
            get
            {
                // Joins all file names with ", " and trims the final two characters: "a.pdf" and
                // "b.txt" give "a.pdf, b.txt". With no attachments the result is "".
                var result = attachmentFiles.Values.Aggregate("", (current, attachmentFile) => current + attachmentFile + ", ");
                if(!string.IsNullOrEmpty(result)) result = result.Substring(0, result.Length - 2);
                return result;
            }
        }

        #endregion
    }
}
