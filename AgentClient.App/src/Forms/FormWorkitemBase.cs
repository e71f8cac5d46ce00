/*
 * Base docking form for work item views. It lays out a transaction's attachments as clickable link
 * labels in a layout control, previews PDF and image attachments in a split panel or opens them
 * with the shell, saves copies, sets the channel icon and caption, and forwards note, history and
 * transaction calls to two WorkitemInfo controls. Each link label's Tag holds its
 * TransactionExternalObject, and OpenAttachment and SaveAttachment read it back from there. Row
 * width and the last inserted item persist between AddAttachmentToInboxControls calls and are
 * reset through write-only setters. A small ListViewItem subclass for custody groups is also
 * declared here.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.App.Resources;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallHistory;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Common;
using AgentClient.Core.Resources;
using AgentClient.Core.Ums;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraRichEdit;

namespace AgentClient.App.Forms
{
    public class FormWorkitemBase : DockingDockContent
    {
        #region Variables
        #region AttachmentSection
        /// <summary>
        /// Every layout item created by AddAttachmentToInboxControls is appended here, in insertion
        /// order, and exposed to derived forms through AttachmentItems.
        /// </summary>
        private readonly List<LayoutControlItem> attachmentItems = new List<LayoutControlItem>();
        /// <summary>
        /// Sum of the preferred widths of the links in the current attachment row. It decides
        /// whether the next link still fits to the right or starts a new row.
        /// </summary>
        private int rowWidthInbox;
        /// <summary>
        /// Anchor for the next attachment: new items are inserted to the right of it or below it.
        /// Null means the layout has no attachment yet.
        /// </summary>
        private LayoutControlItem lastInsertedAttachmentItem;
        #endregion

        #region DataSet
        /// <summary>
        /// Default font name and size, exposed to derived forms as protected constants.
        /// </summary>
        protected const string DefaultDataSetFontName = "Tahoma";
        protected const float DefaultDataSetFontSize = 8.25f;
        #endregion

        #region UserControl
        /// <summary>
        /// workitemInfo Mail UserControl
        /// </summary>
        private WorkitemInfo workitemInfoMail;
        /// <summary>
        /// workitemInfo DataSet UserControl
        /// </summary>
        private WorkitemInfo workitemInfoDataSet;

        #endregion
        #endregion

        #region Initialization & destruction
        protected FormWorkitemBase()
        {
            InitializeComponent();
            // GridLocalizer.Active and Localizer.Active are static DevExpress settings, so each
            // form construction replaces the process-wide grid and editor localizers.
            GridLocalizer.Active = new DevExpressGridLocalizer();
            Localizer.Active = new DevExpressLocalizer();
        }


        /// <summary>
        /// EmsController must already be set when this runs, because both controls receive its
        /// current value. HistoryAnzeige, ClearInterim and GetNoteText use the controls without
        /// null checks, so they need this call first.
        /// </summary>
        protected void Init(WorkitemInfo workitemInfoMail, WorkitemInfo workitemInfoDataSet)
        {
            this.workitemInfoDataSet = workitemInfoDataSet;
            this.workitemInfoMail = workitemInfoMail;
            this.workitemInfoDataSet.Init(EmsController);
            this.workitemInfoMail.Init(EmsController);
        }
        #endregion

        #region Properties

        protected EmsController EmsController { get; set; }

        protected StateController StateController { get; set; }

        /// <summary>
        /// Liste der bisher eingefügten Anhänge.
        /// </summary>
        protected List<LayoutControlItem> AttachmentItems => attachmentItems;

        /// <summary>
        /// Transaktion, die neben den Inhaltselementen noch eine Liste von externen Objekten hat.
        /// </summary>
        protected EmsTransaction EmsTransactionWithExternalObjects { get; set; }

        /// <summary>
        /// Write-only, so derived forms can reset the row width, for example to 0 when the
        /// attachment list is rebuilt.
        /// </summary>
        protected int RowWidthAttachments
        {
            set => rowWidthInbox = value;
        }

        /// <summary>
        /// Write-only. Setting it to null makes the next attachment start a fresh layout in the
        /// root group.
        /// </summary>
        protected LayoutControlItem LastInsertedAttachmentItem
        {
            set => lastInsertedAttachmentItem = value;
        }

        #endregion

        #region Helper for Attachments
        /// <summary>
        /// The extension match is exact and case-sensitive. ".PDF", ".jpeg" or ".tiff" return
        /// false, and OpenAttachment then hands such files to the shell. A null file info also
        /// returns false.
        /// </summary>
        private static bool AbleToBeShownInViewer(FileSystemInfo fileInfo)
        {
            try
            {
                Logger.Debug("#{0} {1}.{2}", 404, MethodBase.GetCurrentMethod().DeclaringType?.Name, MethodBase.GetCurrentMethod().Name);
                if (fileInfo == null)
                    return false;

                switch (fileInfo.Extension)
                {
                    case ".pdf":
                    case ".jpg":
                    case ".tif":
                    case ".bmp":
                    case ".png":
                        return true;

                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                return false;
            }
        }

        /// <summary>
        /// Switching to Clip mode lets ZoomPercent take effect. Each wheel event changes the zoom
        /// by 5 points whatever the size of Delta: 100 becomes 105 on a forward scroll and 95 on a
        /// backward one.
        /// </summary>
        protected static void HandleMouseWheel(object sender, MouseEventArgs args)
        {
            try
            {
                Logger.Debug("#{0} {1}.{2}", 404, MethodBase.GetCurrentMethod().DeclaringType?.Name, MethodBase.GetCurrentMethod().Name);

                PictureEdit pictureEdit = sender as PictureEdit;
                if (pictureEdit == null)
                {
                    Logger.Warn("#{0} {1}.{2} pictureEdit is null", 404, MethodBase.GetCurrentMethod().DeclaringType?.Name, MethodBase.GetCurrentMethod().Name);
                    return;
                }

                pictureEdit.Properties.SizeMode = PictureSizeMode.Clip;

                if (args.Delta > 0)
                    pictureEdit.Properties.ZoomPercent = pictureEdit.Properties.ZoomPercent + 5;
                else
                    pictureEdit.Properties.ZoomPercent = pictureEdit.Properties.ZoomPercent - 5;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Hides both viewers first so that only the one matching the file ends up visible. Any
        /// load failure, such as an unreadable file or an invalid image, is logged and leaves both
        /// viewers hidden.
        /// </summary>
        private static void SetPreView(FileSystemInfo fileInfo, PdfViewer pdfViewer, PictureEdit pictureEdit, SplitContainerControl splitContainerControl)
        {
            try
            {
                Logger.Debug("#{0} {1}.{2}", 404, MethodBase.GetCurrentMethod().DeclaringType?.Name, MethodBase.GetCurrentMethod().Name);
                pdfViewer.Visible = false;
                pictureEdit.Visible = false;
                splitContainerControl.PanelVisibility = SplitPanelVisibility.Both;
                // Gives the first panel two thirds of the height using integer division: a height
                // of 600 gives 600 - 200 = 400, and 500 gives 500 - 166 = 334.
                splitContainerControl.SplitterPosition = splitContainerControl.Height - splitContainerControl.Height / 3;
                // This check only tests the ending, while AbleToBeShownInViewer has already
                // limited callers to the listed extensions. Anything other than PDF is loaded as a
                // bitmap.
                if (fileInfo.Extension.EndsWith("pdf"))
                {
                    pdfViewer.LoadDocument(fileInfo.FullName);
                    pdfViewer.Visible = true;
                    pdfViewer.ZoomMode = PdfZoomMode.FitToVisible;
                }
                else
                {
                    pictureEdit.Image = new Bitmap(fileInfo.FullName);
                    pictureEdit.Visible = true;
                    // The image is scaled by the smaller of the two fit factors so that it fits
                    // both ways. Example: box 300x200 and image 600x800 give width 0.5 and height
                    // 0.25, so the zoom is set to 25 percent.
                    var heightFactor = pictureEdit.Height / (double)pictureEdit.Image.Height;
                    var widthFactor = pictureEdit.Width / (double)pictureEdit.Image.Width;
                    if (widthFactor > heightFactor)
                        pictureEdit.Properties.ZoomPercent = (int)(100 * heightFactor);
                    else
                        pictureEdit.Properties.ZoomPercent = (int)(100 * widthFactor);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }


        /// <summary>
        /// Returns the split container to the single first panel and releases the shown image and
        /// PDF document. Errors are logged only.
        /// </summary>
        protected static void ResetPreView(PdfViewer pdfViewer, PictureEdit pictureEdit, SplitContainerControl splitContainerControl)
        {
            try
            {
                splitContainerControl.PanelVisibility = SplitPanelVisibility.Panel1;
                pictureEdit.Visible = false;
                pictureEdit.Image = null;
                pdfViewer.Visible = false;
                pdfViewer.CloseDocument();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Reads the attachment from the label's Tag. If the controller does not allow in-window
        /// viewing, the file is opened by the shell with its associated program. Otherwise viewable
        /// files are previewed, and all others still go to the shell. A missing Tag or label does
        /// nothing, and exceptions are logged.
        /// </summary>
        protected void OpenAttachment(PdfViewer pdfViewer, PictureEdit pictureEdit, SplitContainerControl splitContainerControl, LinkLabelControl linkLabelControl)
        {
            try
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
                var externalObject = GetExternalObject(linkLabelControl);
                if (externalObject != null)
                {
                    if (!EmsController.OpenAttachmentsInClientWindow)
                    {
                        Process.Start(externalObject.Location);
                    }
                    else
                    {
                            var fileInfo = new FileInfo(externalObject.Location);
                            if (AbleToBeShownInViewer(fileInfo))
                                SetPreView(fileInfo, pdfViewer, pictureEdit, splitContainerControl);
                            else
                                Process.Start(externalObject.Location);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Offers a save dialog that defaults to the attachment's file name. When the name has an
        /// extension, a second filter entry built from it is appended and preselected: FilterIndex
        /// is 1-based, so 2 selects that entry. Cancelling the dialog copies nothing.
        /// </summary>
        public void SaveAttachment(LinkLabelControl linkLabelControl)
        {
            Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
            var externalObject = GetExternalObject(linkLabelControl);
            if (externalObject != null)
            {
                var fileName = externalObject.Location;
                FileDialog fileDialog = new SaveFileDialog();
                fileDialog.AddExtension = true;
                fileDialog.FileName = Path.GetFileName(fileName);
                var extension = Path.GetExtension(fileName);
                fileDialog.Filter = "|*.*";
                if (!string.IsNullOrEmpty(extension))
                {
                    fileDialog.Filter += "||" + extension;
                    fileDialog.FilterIndex = 2;
                }

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    var destFile = fileDialog.FileName;
                    try
                    {
                        // An existing destination file is overwritten. Copy failures are
                        // logged and reported to the user.
                        File.Copy(fileName, destFile, true);
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorException(ex);
                        XtraMessageBox.Show(this, ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Sucht den gesuchten TransaktionExternalObject.
        /// </summary>
        private TransactionExternalObject GetExternalObject(LinkLabelControl linkLabelControl)
        {
            TransactionExternalObject externalObject = null;

            if (linkLabelControl != null)
            {
                externalObject = linkLabelControl.Tag as TransactionExternalObject;
                if (externalObject == null)
                {
                    Logger.Debug("#{0} {1} externalObject is null", 404, Logger.GetMyFullName());
                }
            }
            else
            {
                Logger.Debug("#{0} {1} linkLabelControl is null", 404, Logger.GetMyFullName());
            }

            return externalObject;
        }

        /// <summary>
        /// Fügt eine neue Zeile mit dem Hyperlink ein und falls vorher auch eine neue Zeile eingefügt wurde, verknüpft diese mit der aktuellen,
        /// um ein Reflow der darunter liegenden Controls beim Entfernen zu erlauben.
        /// </summary>
        protected void AddAttachmentToInboxControls(TransactionExternalObject transactionExternalObject, LayoutControl layoutControl, Panel panel)
        {
            try
            {
                Logger.Debug("#{0} {1}.{2}", 404, MethodBase.GetCurrentMethod().DeclaringType?.Name, MethodBase.GetCurrentMethod().Name);
                if (transactionExternalObject == null)
                    return;
                // An empty location gets a red exclamation icon instead of the file's shell icon.
                // The icon is shown left of the text, and the filler prefix on the text leaves
                // room for it.
                var icon = !string.IsNullOrEmpty(transactionExternalObject.Location) ? Win32.GetIcon(transactionExternalObject.Location, true) : Properties.Resources.ExclamationBallRed;

                LinkLabelControl linkLabel = new LinkLabelControl
                {
                    Text = TransactionExternalObject.SymbolSpaceFiller + transactionExternalObject.ContentName,
                    Tag = transactionExternalObject,
                    Image = icon.ToBitmap(),
                    ImageAlign = ContentAlignment.MiddleLeft,
                    LinkColor = Color.Black,
                    LinkBehavior = LinkBehavior.NeverUnderline,
                    TextAlign = ContentAlignment.MiddleLeft
                };

                // Every link raises the overridable HandleAttachmentClick. The base implementation
                // does nothing.
                linkLabel.Click += HandleAttachmentClick;

                LayoutControlItem layoutItem = new LayoutControlItem
                {
                    TextVisible = false
                };

                // Sollte Layout noch leer sein, dann muss erst der RowWidth des ersten Attachments ermittelt werden
                layoutControl.BeginUpdate();
                // With no previous item the layout is still empty, so the first link only starts
                // the row width and the item is added to the layout control's root group.
                if (lastInsertedAttachmentItem == null)
                {
                    layoutControl.Root.AddItem(layoutItem);
                    rowWidthInbox += linkLabel.PreferredWidth;
                }
                else if (lastInsertedAttachmentItem != null && layoutControl.Width > rowWidthInbox + linkLabel.PreferredWidth)
                {
                    layoutControl.AddItem(layoutItem, lastInsertedAttachmentItem, InsertType.Right);
                    rowWidthInbox += linkLabel.PreferredWidth;
                }
                else
                {
                    // The link does not fit in the remaining width, so it goes below the last item
                    // and its own width starts the new row. Example: layout width 400, row width
                    // 250, link 120 gives 370, which fits to the right. A following link of 100
                    // gives 470, so it starts a new row with width 100.
                    layoutControl.AddItem(layoutItem, lastInsertedAttachmentItem, InsertType.Bottom);
                    rowWidthInbox = linkLabel.PreferredWidth;
                }
                // The control is attached only after the item has been placed. BeginUpdate and
                // EndUpdate wrap the whole change so the layout is recalculated once.
                layoutItem.Control = linkLabel;
                // Updating the anchor and list after each insert keeps the next call's placement
                // relative to this link.
                lastInsertedAttachmentItem = layoutItem;
                attachmentItems.Add(layoutItem);
                layoutControl.EndUpdate();

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// The item is made visible before the switch, so even an unknown channel leaves it
        /// visible, with the image and text cleared. Mail and none share the e-mail icon and
        /// caption.
        /// </summary>
        protected static void SetTextAndIconForChannel(EmsChannelSimpleType channelSimpleType, LayoutControlItem layoutControlItemChannel)
        {
            layoutControlItemChannel.Visibility = LayoutVisibility.Always;

            switch (channelSimpleType)
            {
                case EmsChannelSimpleType.mail:
                case EmsChannelSimpleType.none:
                    layoutControlItemChannel.Image = Properties.Resources.eMail_24x24;
                    layoutControlItemChannel.Text = Captions.E_Mail;
                    break;

                case EmsChannelSimpleType.facebook:
                    layoutControlItemChannel.Image = Properties.Resources.facebook_24x24;
                    layoutControlItemChannel.Text = Captions.Facebook;
                    break;

                case EmsChannelSimpleType.fax:
                    layoutControlItemChannel.Image = Properties.Resources.fax_24x24;
                    layoutControlItemChannel.Text = Captions.Fax;
                    break;

                case EmsChannelSimpleType.letter:
                    layoutControlItemChannel.Image = Properties.Resources.document_24x24;
                    layoutControlItemChannel.Text = Captions.Brief;
                    break;

                case EmsChannelSimpleType.sms:
                    layoutControlItemChannel.Image = Properties.Resources.sms_24x24;
                    layoutControlItemChannel.Text = Captions.SMS;
                    break;

                case EmsChannelSimpleType.twitter:
                    layoutControlItemChannel.Image = Properties.Resources.twitter_24x24;
                    layoutControlItemChannel.Text = Captions.Twitter;
                    break;

                case EmsChannelSimpleType.chat:
                    layoutControlItemChannel.Image = Properties.Resources.chat_24x24;
                    layoutControlItemChannel.Text = Captions.Chat;
                    break;

                case EmsChannelSimpleType.whatsapp:
                    layoutControlItemChannel.Image = Properties.Resources.whatsapp_24x24;
                    layoutControlItemChannel.Text = Captions.WhatsApp;
                    break;
                  
                default:
                    layoutControlItemChannel.Image = null;
                    layoutControlItemChannel.Text = string.Empty;
                break;
            }
        }

        /// <summary>
        /// For image objects, every occurrence of the content reference id in the stored
        /// transaction's HTML is replaced by a base64 data URI, so the image shows inline. Every
        /// received object, image or not, then triggers a refresh of the inbox controls through the
        /// overridable SetupAndFillInboxControls. If EmsTransactionWithExternalObjects is not set,
        /// the resulting exception is caught and logged.
        /// </summary>
        protected void HandleExternalObjectReceived(TransactionExternalObject transactionExternalObject)
        {
            try
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
                switch (transactionExternalObject.ExternalType)
                {
                    case EmsController.WorkitemExternalType.Image:
                        var base64String = Convert.ToBase64String(transactionExternalObject.Content);
                        var imageStr = $"data:{transactionExternalObject.ContentType};base64, {base64String}";
                        EmsTransactionWithExternalObjects.HtmlText = EmsTransactionWithExternalObjects.HtmlText.Replace(transactionExternalObject.ContentReferenceId, imageStr);
                        break;
                }
                SetupAndFillInboxControls(enabled: true, EmsTransactionWithExternalObjects);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #endregion

        #region RichEdit
        protected void HandleHyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            try
            {
                //sind Anhänge mit internen Objekten in dem Text, dann sollte verhindert werden, dass das Dokument ausgewechselt wird
                var navigateUri = e?.Hyperlink?.NavigateUri;
                Logger.DebugM("User pressed Hyperlink: {0}", navigateUri);
                // Only a URI naming an existing file is marked handled. Web links and paths that
                // do not exist fall through to the control's default handling.
                if (!string.IsNullOrEmpty(navigateUri))
                {
                    if (File.Exists(navigateUri))
                        e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex,"User pressed Hyperlink: {0}");
            }
        }
        #endregion

        #region Virtual methods
        /// <summary>
        /// Empty in the base class. HandleExternalObjectReceived calls it with enabled set to true
        /// and the transaction that holds the external objects.
        /// </summary>
        protected virtual void SetupAndFillInboxControls(bool enabled, EmsTransaction emsTransaction = null)
        {
        }

        /// <summary>
        /// Empty in the base class. It is wired to the Click event of every attachment link label.
        /// </summary>
        protected virtual void HandleAttachmentClick(object sender, EventArgs args)
        {
        }
        #endregion

        #region Public 
        protected void HistoryAnzeige(List<CallHistoryEntry> entries)
        {
            workitemInfoMail.HistoryAnzeige(entries);
        }

        /// <summary>
        /// Each control is reset only if it has been set, so this is harmless before Init.
        /// </summary>
        protected void ResetNote()
        {
            if (workitemInfoDataSet != null)
                workitemInfoDataSet.ResetNote();
            if (workitemInfoMail != null)
                workitemInfoMail.ResetNote();
        }

        protected void ClearInterim()
        {
            workitemInfoMail.ClearInterim();
        }

        /// <summary>
        /// The mail control's note wins. The data-set control's note is used only when the mail
        /// note is null or empty.
        /// </summary>
        protected string GetNoteText()
        {
            var noteText = workitemInfoMail.GetNoteText();
            if (string.IsNullOrEmpty(noteText))
                noteText = workitemInfoDataSet.GetNoteText();
            return noteText;
        }

        /// <summary>
        /// Both controls get the same transaction. A control that has not been set is skipped.
        /// </summary>
        protected void SetTransaction(EmsTransaction transaction)
        {
            if (workitemInfoDataSet != null)
                workitemInfoDataSet.SetData(transaction);

            if (workitemInfoMail != null)
                workitemInfoMail.SetData(transaction);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Standard designer disposal of the components container created in InitializeComponent,
        /// followed by the base class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FormWorkitemBase";
        }
        #endregion

    }

    /// <summary>
    /// List view entry for a custody group. Name and Text are both the group name, the first
    /// sub-item repeats it, every entry uses image index 0, and the group's ItemId is kept as Id.
    /// </summary>
    internal class GroupItem : ListViewItem
    {
        private readonly int id;

        internal GroupItem(ICustodyItem group)
        {
            ImageIndex = 0;
            Name = group.Name;
            Text = group.Name;
            id = group.ItemId;
            SubItems[0].Text = Name;
        }

        internal int Id => id;
    }
}
