/*
 * A combo box that lists documents and opens the chosen one. Assigning FileNameList rebuilds three
 * matching lists of names, FileInfo objects and icons, each starting with a placeholder at index
 * 0, and binds the names as the data source. Owner drawing paints each entry's icon and name.
 * Picking an entry past the placeholder opens the file through the shell if it exists and is
 * non-empty; otherwise CheckForFile is raised with the file's id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AgentClient.CrossCutting.DllImports;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// managed combobox for files
    /// </summary>
    public class FileBox : ComboBox
    {
        /// <summary>
        /// The sender argument carries the file id as a boxed int, not this control.
        /// </summary>
        public event EventHandler CheckForFile;

        /// <summary>
        /// fileList, nameList and iconList share the combo's item indices; index 0 is a placeholder
        /// in each.
        /// </summary>
        private readonly List<FileInfo> fileList = new List<FileInfo>();
        private readonly List<string> nameList = new List<string>();
        private readonly List<Bitmap> iconList = new List<Bitmap>();
        /// <summary>
        /// Ids already reported through CheckForFile, each kept once; nothing in this class reads
        /// them.
        /// </summary>
        private readonly List<int> requestIds;
        /// <summary>
        /// Source entries; entry i appears at combo index i+1.
        /// </summary>
        private List<FileListFile> fileNameList;

        /// <summary>
        /// list of all files
        /// </summary>
        internal List<FileListFile> FileNameList
        {
            set
            {
                fileNameList = value;
                CreateFileList();
            }
        }

        internal FileBox()
        {
            DrawItem += FileBoxDrawItem;
            // Variable owner drawing with 18-pixel rows leaves room for the 16-pixel icons.
            DrawMode = DrawMode.OwnerDrawVariable;
            ItemHeight = 18;
            requestIds = new List<int>();
        }

        /// <summary>
        /// signals for not existing documents
        /// </summary>
        /// <param name="id">the id of the document</param>
        private void OnCheckForFile(int id) 
        {
            if (CheckForFile != null) CheckForFile(id, EventArgs.Empty);
            // The event is raised every time, but the id is recorded only once.
            if (!requestIds.Contains(id)) requestIds.Add(id);
        }

        /// <summary>
        /// signals when the index has changed in box
        /// </summary>
        /// <param name="e">eventargs</param>
        protected override void OnSelectedIndexChanged(EventArgs e) 
        {
            // -1 (no selection) and 0 (the blank placeholder) open nothing; index - 1 maps back to
            // fileNameList.
            if (this.SelectedIndex <= 0) return;
            var fileInfo = new FileInfo(fileNameList[this.SelectedIndex - 1].RealFileName);
            // Refresh makes Exists and Length reflect the file on disk right now; a missing or
            // zero-length file triggers CheckForFile instead.
            fileInfo.Refresh();
            if (fileInfo.Exists && fileInfo.Length > 0) StartFile(fileInfo);
            else OnCheckForFile(fileNameList[this.SelectedIndex - 1].FileId);
        }

        /// <summary>
        /// draws all items in box
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">drawitemeventargs</param>
        private void FileBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            // Skips indices outside the name list, such as drawing calls made before
            // CreateFileList has run.
            if (e.Index < 0) return;
            if (e.Index >= nameList.Count) return;

            // Each item is first painted on a bisque background, then repainted on white unless it
            // has focus, so only the focused row stays highlighted. The text starts at x=20, right
            // of the icon, and the placeholder row gets no icon.
            using (var selectedItemBackgroundBrush = new SolidBrush(Color.Bisque))
            {
                e.Graphics.FillRectangle(selectedItemBackgroundBrush, e.Bounds);
                e.Graphics.DrawString(nameList[e.Index], Font, Brushes.Black, new Point(20, e.Bounds.Y + 3));
                if (e.Index > 0) e.Graphics.DrawImage(iconList[e.Index], new Point(e.Bounds.X, e.Bounds.Y + 1));
            }

            if ((e.State & DrawItemState.Focus) != 0) return;

            using (var deSelectedItemBackgroundBrush = new SolidBrush(Color.White))
            {
                e.Graphics.FillRectangle(deSelectedItemBackgroundBrush, e.Bounds);
                e.Graphics.DrawString(nameList[e.Index], Font, Brushes.Black, new Point(20, e.Bounds.Y + 3));
                if (e.Index > 0) e.Graphics.DrawImage(iconList[e.Index], new Point(e.Bounds.X, e.Bounds.Y + 1));
            }
        }

        /// <summary>
        /// starts a file that is stored in the directory config/docs
        /// </summary>
        /// <param name="fi">all available files</param>
        private static void StartFile(FileSystemInfo fi)
        {
            // A failure to update LastAccessTime is only logged; the finally block still opens the
            // file with its associated program, and errors from Process.Start reach the caller.
            try
            {
                try
                {
                    fi.Refresh();
                    fi.LastAccessTime = DateTime.Now;
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }
            finally 
            { 
                System.Diagnostics.Process.Start(fi.FullName); 
            }
        }

        /// <summary>
        /// creates the files list
        /// </summary>
        private void CreateFileList()
        {
            // DataSource is cleared before Items.Clear because Items cannot be changed while a
            // data source is bound.
            LoadIcons();
            nameList.Clear();
            fileList.Clear();
            DataSource = null;
            Items.Clear();
            // The single-space name and null FileInfo form the index-0 placeholder, matching the
            // null icon added by LoadIcons.
            nameList.Add(" ");
            fileList.Add(null);
            foreach (var item in fileNameList)
            {
                nameList.Add(item.FileName);
                fileList.Add(new FileInfo(item.RealFileName));
            }
            DataSource = nameList ;
        }

        /// <summary>
        /// loads all icons depending on file extension
        /// </summary>
        private void LoadIcons()
        {
            // The null first icon matches the placeholder; a file whose icon cannot be read gets
            // the generic application icon, so the icon list keeps the same length as nameList.
            iconList.Clear();
            iconList.Add(null);
            foreach (var item in fileNameList)
            {
                try
                {
                    var f = new FileInfo(item.RealFileName);
                    var ico = Win32.GetIcon(f.FullName, true);
                    iconList.Add(ico.ToBitmap());
                    // The native icon handle is released once the image has been copied into a
                    // managed bitmap.
                    DllImportUser32.DestroyIcon(ico.Handle);
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                    iconList.Add(SystemIcons.Application.ToBitmap());
                }
            }
        }
    }
}
