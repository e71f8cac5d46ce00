namespace AgentClient.Tests.Ums
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using AgentClient.App;
    using AgentClient.App.Controls;
    using AgentClient.App.Forms;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Acd.Commands;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Core.Ums;
    using AgentClient.Tests.App;
    using global::DevExpress.XtraEditors;
    using global::DevExpress.XtraGrid;
    using global::DevExpress.XtraGrid.Columns;
    using global::DevExpress.XtraGrid.Views.Grid;
    using global::DevExpress.XtraPdfViewer;
    using Xunit;

    /// <summary>
    /// E-mails, chats, text modules, e-mail qualifying and messenger jobs as the client's own
    /// session classes take them from the agent server stand-in and its mail server (in-process,
    /// 127.0.0.1), with alice logged in through the login form. Mono's forms share one message
    /// queue, so these run alone, as FormLoginTests do.
    /// </summary>
    [Collection(nameof(App.FormLoginTests))]
    public class UmsTests : IDisposable
    {
        private readonly StandInSession standIn = new StandInSession();
        private AcdSession session;
        private readonly StringWriter console;

        public UmsTests()
        {
            this.console = this.standIn.CaptureConsole();
            this.session = (AcdSession)this.standIn.OpenSession(this.standIn.LogInWithForm("alice", "alice1", LicenseType.Normal), LicenseType.Normal);
            StandInSession.PumpUntil(() => this.session.ReadyForService && this.session.EmsController.GetChatUrl() != null, "session not ready");
        }

        public void Dispose()
        {
            this.standIn.Dispose();
        }

        /// <summary>Offers an item by the typed command and waits until the client has fetched its transaction.</summary>
        private void Offer(string command)
        {
            this.standIn.Command(command);
            var ems = this.session.EmsController;
            StandInSession.PumpUntil(() => ems.CurrentTransaction != null && ems.UmsStateValue == UmsStateValues.WaitingForUms, "no transaction for " + command);
        }

        private void SetReady()
        {
            this.session.StateController.SetReady();
            StandInSession.PumpUntil(() => !((AcdAgent)this.session.Agent).InPause, "not ready");
        }

        private void Accept()
        {
            this.session.StateController.StartDataSetAgentProcessing();
            StandInSession.PumpUntil(() => this.session.EmsController.UmsStateValue == UmsStateValues.ProcessingUms && this.session.StateController.AbleToFinishEmsWorkitem, "not accepted");
        }

        /// <summary>Offers an item, accepts it and cancels it as not successful.</summary>
        private void OfferAcceptAndCancel(string command)
        {
            this.Offer(command);
            this.Accept();
            this.session.StateController.MarkUmsMessageUnsuccessfull();
            StandInSession.PumpUntil(() => this.session.EmsController.UmsStateValue == UmsStateValues.Idle, "not cancelled");
        }

        [Fact]
        public void MailIsReadAnsweredWithAnAttachmentAndClosed()
        {
            this.Offer("mail alice customer@example.org Question about invoice | Please send a copy of invoice 4711.");
            Assert.Equal("Question about invoice", this.session.EmsController.CurrentTransaction.Subject);
            Assert.Contains("Please send a copy of invoice 4711.", this.session.EmsController.CurrentTransaction.HtmlText);
            this.Accept();
            StandInSession.PumpUntil(() => this.session.StateController.AbleToSendEmsWorkitem, "answer not possible");

            var file = Path.Combine(Path.GetTempPath(), "invoice-4711.txt");
            File.WriteAllText(file, "Invoice 4711");
            this.session.EmsController.AttachmentFiles.Add(new TransactionExternalObject(file));
            var answer = new FormSendEMSMessage(this.session, ViewEmsSendType.MailReply, null, null, false);
            answer.Show();
            answer.Controls["richEditControlMessage"].Text = "Dear customer, the copy is attached.";
            ((Button)answer.Controls.Find("buttonSend", true)[0]).PerformClick();

            StandInSession.PumpUntil(() => this.console.ToString().Contains("answer sent"), "answer not sent");
            var reply = this.console.ToString().Split('\n').Single(l => l.StartsWith("mail to_extern"));
            Assert.Contains("to customer@example.org;", reply);
            Assert.Contains("the copy is attached", reply);
            Assert.Contains("attachments: invoice-4711.txt", reply);
            File.Delete(file);
            this.session.StateController.FinishNonVoiceItem(null);
            StandInSession.PumpUntil(() => this.session.EmsController.UmsStateValue == UmsStateValues.Idle, "not closed");
        }

        [Fact]
        public void AttachedPictureAndPdfOpenInTheEmailWindow()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            var picture = Path.Combine(folder, "schaden.png");
            using (var bitmap = new Bitmap(40, 30))
                bitmap.Save(picture, ImageFormat.Png);
            var pdf = Path.Combine(folder, "rechnung.pdf");
            File.WriteAllText(pdf, "%PDF-1.4\n1 0 obj << /Type /Page >> endobj\n%%EOF\n");
            // Extras > Non Voice > Anhänge im Fenster 'Non Voice Bearbeitung' öffnen, with the e-mail window open.
            this.session.OpenAttachmentsInClientWindow = true;
            using (var form = new FormWorkitem(this.session.EmsController, this.session.StateController, new AcdFormManager()))
            {
                form.Show();
                var links = StandInSession.Field<FlowLayoutPanel>(StandInSession.Field<AttachmentControl>(form, "attachmentControl"), "flowLayoutPanel1").Controls;
                foreach (var file in new[] { picture, pdf })
                {
                    this.Offer($"mail alice anna@example.org Schaden | Anbei | {file}");
                    bool Fetched(string location)
                    {
                        try
                        {
                            return File.ReadAllBytes(location).SequenceEqual(File.ReadAllBytes(file));
                        }
                        catch (IOException)
                        {
                            return false;
                        }
                    }

                    StandInSession.PumpUntil(() => links.Count == 1 && Fetched(((TransactionExternalObject)links[0].Tag).Location), "attachment not fetched");
                    Assert.Equal(Path.GetFileName(file), ((TransactionExternalObject)links[0].Tag).ContentName);
                    // As a click on the attachment's link does.
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(links[0], new object[] { EventArgs.Empty });
                    Assert.True(file == picture ? StandInSession.Field<PictureEdit>(form, "pictureEdit").Visible : StandInSession.Field<PdfViewer>(form, "pdfViewer").Visible, "not opened in the window");
                    this.Accept();
                    this.session.StateController.FinishNonVoiceItem(null);
                    StandInSession.PumpUntil(() => this.session.EmsController.UmsStateValue == UmsStateValues.Idle && links.Count == 0, "not closed");
                }
            }

            Directory.Delete(folder, true);
        }

        [Fact]
        public void EmailWindowOpenedDuringTheEmailListsItsAttachmentWhosePictureGoesWithTheEmail()
        {
            var picture = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            using (var bitmap = new Bitmap(40, 30))
                bitmap.Save(picture, ImageFormat.Png);
            this.session.OpenAttachmentsInClientWindow = true;
            this.Offer($"mail alice ina@example.org Transportschaden | Foto anbei | {picture}");
            this.Accept();
            StandInSession.PumpUntil(() => this.session.EmsController.CurrentTransaction.AttachedFiles?.Any() == true, "attachment not fetched");

            // ACD > Non Voice Bearbeitung while the e-mail is worked.
            using (var form = new FormWorkitem(this.session.EmsController, this.session.StateController, new AcdFormManager()))
            {
                form.Show();
                var links = StandInSession.Field<FlowLayoutPanel>(StandInSession.Field<AttachmentControl>(form, "attachmentControl"), "flowLayoutPanel1").Controls;
                Assert.Equal(Path.GetFileName(picture), ((TransactionExternalObject)Assert.Single(links.Cast<Control>()).Tag).ContentName);
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(links[0], new object[] { EventArgs.Empty });
                var pictureEdit = StandInSession.Field<PictureEdit>(form, "pictureEdit");
                Assert.NotNull(pictureEdit.Image);

                this.session.StateController.FinishNonVoiceItem(null);
                StandInSession.PumpUntil(() => this.session.EmsController.UmsStateValue == UmsStateValues.Idle && links.Count == 0, "not closed");
                Assert.Null(pictureEdit.Image);
            }

            File.Delete(picture);
        }

        [Fact]
        public void AttachmentFetchedIsWrittenWhenTheFetchReturns()
        {
            var picture = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            using (var bitmap = new Bitmap(40, 30))
                bitmap.Save(picture, ImageFormat.Png);
            this.Offer($"mail alice ina@example.org Transportschaden | Foto anbei | {picture}");
            var transaction = this.session.EmsController.CurrentTransaction;
            StandInSession.PumpUntil(() => transaction.AttachedFiles?.Any() == true, "attachment not fetched");

            // Fetched again, as a read-only view of the e-mail does.
            this.session.EmsController.RequestExternalTransactionObjects(transaction, true);

            Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(transaction.GetExternalObjects().Single().Value.Location));
            File.Delete(picture);
        }

        [Fact]
        public void EmsStopPausesOnceTheMailIsClosedAndANewLoginGetsItsOpenMailBack()
        {
            this.SetReady();
            this.Offer("mail alice anna@example.org Invoice missing | Where is my invoice?");
            this.Accept();

            // EMS Stopp with the lunch break: once the e-mail is closed, alice is in that break.
            this.session.StateController.SendEmsStopp(AcdClientUmsLastProcessingRequest.Task.Break, new BreakReason(1, "LUNCH", "Mittagspause", false, false));
            StandInSession.PumpUntil(() => this.console.ToString().Contains("<- AcdClientUmsLastProcessingRequest"), "EMS stop not sent");
            Assert.False(((AcdAgent)this.session.Agent).InPause);
            this.session.StateController.MarkUmsMessageUnsuccessfull();
            StandInSession.PumpUntil(() => ((AcdAgent)this.session.Agent).InPause && this.session.StateController.AbleToSetReady, "no break after the e-mail");
            Assert.Contains("alice's EMS stop: AcdSetBreakCode 1_LUNCH", this.console.ToString());

            // Alice's client ends with an e-mail open and she logs in again: the new session gets it back.
            this.SetReady();
            this.Offer("mail alice ben@example.org Delivery delay | My parcel is late.");
            StandInSession.PumpUntil(() => this.session.EmsController.CurrentTransaction.Subject == "Delivery delay", "second e-mail not read");
            this.Accept();
            // Closed as the main window closes it: the client exits at the ACD, which logs the agent off.
            this.session.StartClientExitProcedure();
            StandInSession.PumpUntil(() => this.standIn.Roster.Find("alice").Connection == null, "still connected");
            this.session.Dispose();
            this.session = (AcdSession)this.standIn.OpenSession(this.standIn.LogInWithForm("alice", "alice1", LicenseType.Normal), LicenseType.Normal);
            // Logged in to the ACD as AgentClientContext does once the session is ready.
            StandInSession.PumpUntil(() => this.session.ReadyForService, "session not ready");
            this.session.StateController.LoginAcd();
            StandInSession.PumpUntil(() => this.session.EmsController.CurrentTransaction?.Subject == "Delivery delay", "open e-mail not given back");
            Assert.Equal(UmsStateValues.ProcessingUms, this.session.EmsController.UmsStateValue);
        }

        [Fact]
        public void CancelledMailIsQualifiedWithAReasonAndLeavesTheList()
        {
            this.OfferAcceptAndCancel("mail alice other@example.org Complaint | The parcel came late.");

            // The window asks for the list as it opens; the agent picks the reason "Complaint" (32)
            // in its reason column and saves.
            var qualifying = this.session.EmailQualifyingController;
            using (var window = new FormEmailQualifying(qualifying))
            {
                window.Show();
                var view = StandInSession.Field<GridView>(window, "gridView");
                StandInSession.PumpUntil(() => view.RowCount == 1, "no unqualified e-mails");
                Assert.Equal("Complaint", qualifying.UnqualifyEmailList[0].Subject);
                Assert.Equal(new[] { "Invoice question", "Complaint" }, qualifying.EmailQualifyingReasons.Select(r => r.Description));
                var cells = (DataGridView)StandInSession.Field<GridControl>(window, "emailQualifyView").Controls[0];
                var reason = StandInSession.Field<GridColumn>(window, "columnReason");
                Assert.NotEqual(string.Empty, view.GetRowCellDisplayText(0, StandInSession.Field<GridColumn>(window, "columnReceived")));

                cells[cells.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == reason).Index, 0].Value = 32;
                Assert.Equal("Complaint", view.GetRowCellDisplayText(0, reason));
                StandInSession.Field<ToolStripButton>(window, "saveToolStripButton").PerformClick();

                StandInSession.PumpUntil(() => qualifying.UnqualifyEmailList.Count == 0, "qualified e-mail still listed");
            }

            Assert.Contains("<- QualifyEMailsRequest 101|1|0|32", this.console.ToString());
        }

        [Fact]
        public void ContactHistoryDuringACallListsTheCallersEarlierMailAndCall()
        {
            this.OfferAcceptAndCancel("mail alice hans@schmidt.example Rechnung | Bitte erneut senden.");
            var offered = 0;
            this.session.CallController.InboundCall += (sender, args) => offered++;
            foreach (var calls in new[] { 1, 2 })
            {
                this.session.CallController.SetReady();
                StandInSession.PumpUntil(() => this.standIn.Command("agents").Contains("alice (Alice Example): Free"), "alice not ready");
                this.standIn.Command("call alice 0407654321");
                StandInSession.PumpUntil(() => offered == calls, "no call");
            }

            // During the second call: the e-mail (from the mail server) and the first call (from the agent server).
            var history = this.session.ContactHistoryController;
            StandInSession.PumpUntil(() => history.HistoryEntries?.Count == 2, "no contact history");
            Assert.Equal(new[] { "MailInbound", "NoConnectInbound" }, history.HistoryEntries.Select(e => e.CallStatus.ToString()).OrderBy(s => s));
        }

        /// <summary>Kontakthistorie > Anzeigen on a closed e-mail opens the read-only window built whole, with the e-mail's text and note.</summary>
        [Fact]
        public void ContactHistoryShowsAClosedMailWithItsTextAndNote()
        {
            this.Offer("mail alice max@example.org Invoice dispute | The amount is wrong.");
            this.Accept();
            this.session.EmsController.AddNoteToTransaction("Rueckruf Freitag");
            this.session.StateController.FinishNonVoiceItem(null);
            StandInSession.PumpUntil(() => this.session.EmsController.UmsStateValue == UmsStateValues.Idle, "not closed");
            var history = this.session.ContactHistoryController;
            history.CreateHistoryFromAddresses(new[] { "max@example.org" });
            new AcdFormManager().AcdSession = this.session;

            history.ShowWorkitemFromHistoryEntry(Assert.Single(history.HistoryEntries));
            FormWorkitemReadonly form = null;
            StandInSession.PumpUntil(() => (form = Application.OpenForms.OfType<FormWorkitemReadonly>().SingleOrDefault()) != null && StandInSession.Field<GridView>(form, "gridViewNotice").RowCount == 1, "no note shown");
            var text = StandInSession.Field<Control>(form, "richEditControlInbox");
            Assert.Same(form, text.FindForm());
            Assert.Contains("The amount is wrong.", text.Text);
            form.Dispose();
        }

        /// <summary>Anzeigen on a closed chat, found by its mailbox as a call's contact history finds it, shows the chat's own date.</summary>
        [Fact]
        public void ContactHistoryShowsAClosedChatWithItsDate()
        {
            var offered = DateTime.Now.AddSeconds(-1);
            this.Offer("chat alice Wo bleibt meine Lieferung 4713?");
            this.Accept();
            this.session.StateController.FinishNonVoiceItem(null);
            StandInSession.PumpUntil(() => this.session.EmsController.UmsStateValue == UmsStateValues.Idle, "not closed");
            new AcdFormManager().AcdSession = this.session;

            this.session.ContactHistoryController.ShowWorkitemFromHistoryEntry(Assert.Single(this.session.EmsController.GetContactHistory("service@standin.example", null)));
            FormWorkitemReadonly form = null;
            StandInSession.PumpUntil(() => (form = Application.OpenForms.OfType<FormWorkitemReadonly>().SingleOrDefault()) != null
                && StandInSession.Field<Control>(form, "richEditControlInbox").Text.Contains("Lieferung 4713"), "chat not shown");
            var sent = StandInSession.Field<Control>(form, "labelControlSentInbox").Text;
            form.Dispose();
            Assert.InRange(DateTime.ParseExact(sent, "F", CultureInfo.CurrentCulture), offered, DateTime.Now);
        }

        [Fact]
        public void AcceptedChatOpensItsAddressInTheClientsBrowser()
        {
            string opened = null;
            this.session.EmsController.OpenChatInternally += (sender, args) => opened = args.CallValue.File;
            this.Offer("chat alice Hello, is anyone there?");
            Assert.Contains("is anyone there?", this.session.EmsController.CurrentTransaction.GetHtmlTextByUuid(this.session.EmsController.CurrentTransaction.LastWorkitemUuid));
            this.Accept();

            StandInSession.PumpUntil(() => opened != null, "chat not opened");
            Assert.Equal($"{this.session.EmsController.GetChatUrl()}/chats/{this.session.EmsController.CurrentTransaction.GetUuid()}?action=start&session={this.standIn.Roster.Find("alice").SessionKey}", opened);
        }

        [Fact]
        public void TextModulesAndMessengerJobsComeFromTheStandInsData()
        {
            var textModules = this.session.TextModuleController;
            StandInSession.PumpUntil(() => textModules.TextModuleCollections.SelectMany(c => c.TextModules).Count(m => !string.IsNullOrEmpty(m.TextModuleContent)) == 3, "no text modules");
            Assert.Contains(textModules.TextModuleCollections.SelectMany(c => c.TextModules), m => m.TextModuleName == "Payment reminder" && m.TextModuleContent == "Dear customer, your payment is overdue.");

            this.session.UmsController.RefreshJobOverview();
            StandInSession.PumpUntil(() => this.session.UmsController.UmsJobsBindingList.Count == 2, "no messenger jobs");
            Assert.True(this.session.UmsController.UmsJobsBindingList.Single(j => j.Name == "Appointment reminder").IsChannelAvailable(AgentClient.Core.Ums.UmsChannels.UmsChannelKind.Sms));
        }
    }
}
