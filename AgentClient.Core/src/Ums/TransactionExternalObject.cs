namespace AgentClient.Core.Ums
{
    using System;
    using System.IO;
    using AgentClient.Core.Helper;
    using AgentClient.CrossCutting.Logger;
    using static EmsController;
    using Microsoft.Win32;

    /// <summary>
    /// Class 'TransactionExternalObject'
    /// </summary>
    public class TransactionExternalObject
    {
        /// <summary>
        ///  Symbol Space for Name.
        /// </summary>
        public static string SymbolSpaceFiller = "     "; // five spaces as sfiller symbol for name.

        /// <summary>
        /// Field contentDescription
        /// </summary>
        private string contentDescription;

        /// <summary>
        /// Field contentReferenceId
        /// </summary>
        private string contentReferenceId;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransactionExternalObject" /> class.
        /// </summary>
        public TransactionExternalObject()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransactionExternalObject" /> class.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="workitemExternalType">Type of the workitem external.</param>
        public TransactionExternalObject(string location, WorkitemExternalType workitemExternalType = WorkitemExternalType.Attachment)
        {
            // A fresh Uuid per instance makes the inline content id below unique even when two
            // files share a name.
            this.Uuid = Guid.NewGuid().ToString();
            // The content type is looked up before the branch, so attachments and inline objects
            // resolve it the same way.
            this.ContentType = this.GetContentType(location);
            this.ExternalType = workitemExternalType;

            // Inline objects keep this placeholder description; only attachments overwrite it with
            // the file name.
            this.ContentDescription = "inline_object";

            // Attachments are named by file name; any other external type is treated as an inline
            // object referenced by content id.
            if (workitemExternalType == WorkitemExternalType.Attachment)
            {
                // FileInfo only parses the path here, so a file that does not exist still yields a
                // name.
                var info = new FileInfo(location);
                this.ContentDescription = info.Name;
                this.ContentName = info.Name;
            }
            else
            {
                var info = new FileInfo(location);
                // Example: "C:\img\logo.png" with Uuid "abc" gives "cid:logo.png@abc"; HTML bodies
                // must point at this exact string.
                this.ContentReferenceId = "cid:" + info.Name + "@" + this.Uuid;
                this.ContentReferenceType = "referenced_by_id";
            }

            this.Location = location;
            // Objects built from a local path are marked new; the parameterless constructor leaves
            // IsNew false.
            this.IsNew = true;
        }

        /// <summary>
        /// Gets the content type.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>Returns ContentType depending on the file extension</returns>
        private string GetContentType(string file)
        {
            try
            {
                // The extension's registry key gives the MIME type; an unknown extension makes
                // OpenSubKey return null and the chained call throws, which sends control to the
                // fallback.
                return Registry.ClassesRoot.OpenSubKey(Path.GetExtension(file)).GetValue("Content Type").ToString().ToLower();
            }
            catch
            {
                try
                {
                    // Second try uses PerceivedType, which is a coarse category such as "image"
                    // rather than a full MIME type.
                    return Registry.ClassesRoot.OpenSubKey(Path.GetExtension(file)).GetValue("PerceivedType").ToString().ToLower();
                }
                catch (Exception)
                {
                    // Any file with no usable registry entry is sent as generic binary data.
                    return "application/octet-stream";
                }
            }
        }

        /// <summary>
        /// Gets or sets the uuid.
        /// </summary>
        /// <value>
        /// The uuid.
        /// </value>
        public string Uuid { get; set; }

        // ---> Attachment

        /// <summary>
        /// Gets or sets the type of the external.
        /// </summary>
        /// <value>
        /// The type of the external.
        /// </value>
        public WorkitemExternalType ExternalType { get; set; }

        /// <summary>
        /// Gets or sets the type of the content.
        /// </summary>
        /// <value>
        /// The type of the content.
        /// </value>
        public string ContentType { get; set; }

        /// <summary>
        /// Gets or sets the name of the content.
        /// </summary>
        /// <value>
        /// The name of the content.
        /// </value>
        public string ContentName { get; set; }

        /// <summary>
        /// Gets or sets the content description.
        /// </summary>
        /// <value>
        /// The content description.
        /// </value>
        public string ContentDescription
        {
            get
            {
                return this.contentDescription;
            }

            // The description is set only inside this class, so callers cannot rename an
            // attachment's description after construction.
            private set
            {
                this.contentDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [attachment is new].
        /// </summary>
        /// <value>
        ///    <c>true</c> if [attachment is new]; otherwise, <c>false</c>.
        /// </value>
        public bool IsNew { get; set; }

        // <--- Attachment

        // ---> InlineObject

        /// <summary>
        /// Gets or sets the content reference identifier.
        /// </summary>
        /// <value>
        /// The content reference identifier.
        /// </value>
        public string ContentReferenceId
        {
            get
            {
                return this.contentReferenceId;
            }

            // Unlike ContentDescription this is publicly settable, so a caller can replace the
            // generated content id.
            set
            {
                this.contentReferenceId = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the content reference.
        /// </summary>
        /// <value>
        /// The type of the content reference.
        /// </value>
        public string ContentReferenceType { get; set; }

        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        /// <value>
        /// The content.
        /// </value>
        public byte[] Content { get; set; }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>
        /// The location.
        /// </value>
        public string Location { get; set; }

        // <--- InlineObject
    }
}
