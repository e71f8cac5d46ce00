/*
 * Checks the call form's input before saving and shows the outcome on a status LED whose tooltip
 * lists what is incomplete. ValidateInputValues collects a message for each failed domain check,
 * the bank-check rule and the guideline check, then lets the result code or a follow-up decide the
 * final outcome. It logs the summary only when it changed and passes the result and messages to
 * VisualizeValidationResult. The rest of the class toggles write protection across the domains,
 * opens an enlarged comment editor, starts pauses from typed or picked break reasons, suspends
 * layout or redraw, and unhooks handlers on dispose.
 */
using System;
using System.ComponentModel;
using System.Deployment.Application;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.Core.Common;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Dialer.ToGoDataCheck;
using AgentClient.Core.Enums;
using AgentClient.Core.VoiceRecording;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraBars;
using DevExpress.XtraScheduler;

using ScreenRecording;
using DevExpress.XtraEditors;
using AgentClient.App.Properties;
using BreakConfiguration = AgentClient.Core.Common.BreakConfiguration;

namespace AgentClient.App.Forms
{
   using Resources = AgentClient.Core.Resources;

   public sealed partial class FormCall : Form4Com, INotifyPropertyChanged
   {
      #region Validation
      /// <summary>
      /// Runs every check instead of stopping at the first failure, so errors gathers one line per
      /// failed part. When context.Editable is false it returns true at once, and neither the LED
      /// nor the log is touched.
      /// </summary>
      bool ValidateInputValues()
      {
         if (!context.Editable)
            return true;

         string errors = string.Empty;
         // "-" stays as the reason when the result is true and neither branch below sets one, so
         // the log reads "true : -".
         string info = "-";

         var validationResult = true;
         if (!phoneNumberDomain.ValidateInputValues())
         {
            errors += Resources.Captions.Telefon_Kunden_Nr_Bereich_nicht_vollständig_ausgefüllt + Environment.NewLine;
            validationResult = false;
         }

         if (!addressFixDataDomain.ValidateInputValues())
         {
            errors += Resources.Captions.Anschrift_nicht_vollständig_ausgefüllt + Environment.NewLine;
            validationResult = false;
         }

         if (!alternateFixDataDomain.ValidateInputValues())
         {
            errors += Resources.Captions.Abweichende_Anschrift_nicht_vollständig_ausgefüllt + Environment.NewLine;
            validationResult = false;
         }

         if (!bankDataDomain.ValidateInputValues())
         {
            errors += Resources.Captions.Kontodaten_nicht_vollständig_ausgefüllt + Environment.NewLine;
            validationResult = false;
         }

         if (!optionalDataDomain.ValidateInputValues())
         {
            errors += Resources.Captions.Optionale_Daten_nicht_vollständig_ausgefüllt + Environment.NewLine;
            validationResult = false;
         }

         // This is a separate rule on top of the bank domain's own completeness check. See
         // BankCheckDataSettingsComplied for when it applies.
         if (!BankCheckDataSettingsComplied)
         {
            errors += Resources.Captions.Kontodaten_ungültig_oder_noch_nicht_geprüft + Environment.NewLine;
            validationResult = false;
         }

         if (context.IsGuidelineMandatory && !context.CheckGuidelineResults())
         {
            errors += Resources.Captions.Der_Gesprächsleitfaden_ist_nicht_vollständig_ausgefüllt + Environment.NewLine;
            validationResult = false;
         }

         // A result code whose Code is null or empty counts as no result code, so the follow-up
         // branch below decides.
         if (context.ResultCode != null && !string.IsNullOrEmpty(context.ResultCode.Code))
         {
            // A code that needs a follow-up fails without one, whatever the other checks returned.
            if (context.ResultCode.FollowUpNecessary && !context.FollowUpSetted)
            {
               errors += Resources.Captions.Der_aktuell_ausgewählte_Ergebniscode_darf_nur_in_Kombination_mit_einer_Wiedervorlage_gespeichert_werden + Environment.NewLine;
               validationResult = false;
            }
            else
               if (!validationResult)
               {
                  // Once earlier checks have failed, the outcome becomes the negation of
                  // RespectMandatoryRegulations. For example, with an incomplete address and a
                  // code whose flag is false, validationResult becomes true but errors still holds
                  // the address line, so the LED shows complete in yellow with the tooltip.
                  validationResult = !context.ResultCode.RespectMandatoryRegulations;
                  if (context.ResultCode.RespectMandatoryRegulations)
                     info = "Ergebniscode erlaubt unvollständige Daten";
               }
         }
         else
            if( context.FollowUpSetted)
            {
               // With no result code but a follow-up set, a campaign with appointment-mandatory
               // result codes still fails. Otherwise the follow-up alone makes the result true,
               // overriding earlier domain failures.
               if (context.CampaignConfig.ContainsAppointmentMandatoryResultCodes)
               {
                  errors += Resources.Captions.Der_aktuell_ausgewählte_Ergebniscode_darf_nur_in_Kombination_mit_einer_Wiedervorlage_gespeichert_werden + Environment.NewLine;
                  validationResult = false;
               }
               else
               {
                  info = "Wiedervorlage gesetzt";
                  validationResult = true;
               }
            }
            else
            {
               // Having neither a usable result code nor a follow-up is always a failure.
               errors += Resources.Captions.Es_muss_ein_Ergebniscode_oder_eine_Wiedervorlage_gesetzt_sein + Environment.NewLine;
               validationResult = false;
            }

         if (validationResult)
         {
            info = "true : " + info;
         }
         else
         {
            // Line breaks become "<1>" so the logged message stays on a single line.
            info = "false: " + errors.Replace(Environment.NewLine, "<1>");
         }

         // previousErrorText holds the last logged summary, so repeated validations with the same
         // outcome log nothing. The LED is still refreshed on every call.
         if( !info.Equals( previousErrorText))
         {
            previousErrorText = info;
            Logger.InfoM(info);
         }
         VisualizeValidationResult(validationResult, errors);
         return validationResult;
      }

      /// <summary>
      /// Replaces the LED's super tooltip with a title item and an item holding the error lines.
      /// LeftIndent offsets the body text from the title.
      /// </summary>
      void CreateHelpTooltip(string errorText)
      {
         var tooltip = new DevExpress.Utils.SuperToolTip();

         var tooltipTitleItem = new DevExpress.Utils.ToolTipTitleItem();
         var tooltipItem = new DevExpress.Utils.ToolTipItem();

         tooltipTitleItem.Text = Resources.Captions.Unvollständig;

         tooltipItem.LeftIndent = 6;
         tooltipItem.Text = errorText;

         tooltip.Items.Add(tooltipTitleItem);
         tooltip.Items.Add(tooltipItem);
         ledStatus.SuperTip = tooltip;
      }

      /// <summary>
      /// There are three looks. A true result with no messages is green with no tooltip. A true
      /// result with messages, meaning a result code or follow-up let incomplete data pass, is
      /// yellow with the messages. A false result is red only once a custom result is set,
      /// otherwise yellow, and shows the messages in both cases.
      /// </summary>
      void VisualizeValidationResult(bool validationResult, string errorText)
      {
         if (validationResult)
         {
            ledStatus.Caption = Resources.Captions.Vollständig;
            if (errorText.Length == 0)
            {
               ledStatus.Glyph = Properties.Resources.Led_Green_Embedded_17;
               ledStatus.SuperTip = null;
            }
            else
            {
               ledStatus.Glyph = Properties.Resources.Led_Yellow_Embedded_17;
               CreateHelpTooltip(errorText);
            }
         }
         else
         {
            ledStatus.Glyph = context.CustomResultSetted ? Properties.Resources.Led_Red_Embedded_17 : Properties.Resources.Led_Yellow_Embedded_17;
            ledStatus.Caption = Resources.Captions.Unvollständig;
            CreateHelpTooltip(errorText);
         }
      }
      #endregion

      #region Properties
      /// <summary>
      /// Applies only when a custom result is set and bank checking is allowed, and is true
      /// otherwise. MustCheck needs the bank data to have been checked, and MustValid needs it
      /// found correct. Disabled or any other mode passes.
      /// </summary>
      bool BankCheckDataSettingsComplied
      {
         get
         {
            if (!context.CustomResultSetted || !context.AllowToCheckBankData)
               return true;

            switch (context.BankCheckDataMandatoryMode)
            {
               case BankCheckDataMandatoryMode.Disabled:
                  return true;

               case BankCheckDataMandatoryMode.MustCheck:
                  return bankDataDomain.DataChecked;

               case BankCheckDataMandatoryMode.MustValid:
                  return bankDataDomain.DataCorrect;
            }

            return true;
         }
      }

      /// <summary>
      /// Write-only. The equality check skips repeated work. It enables or disables all five
      /// domains and two layout items together, and hides layoutControlItem17 while protected.
      /// </summary>
      bool WriteProtected
      {
         set
         {
            if (writeProtected == value)
               return;

            writeProtected = value;
            optionalDataDomain.Enabled = !writeProtected;
            addressFixDataDomain.Enabled = !writeProtected;
            phoneNumberDomain.Enabled = !writeProtected;
            alternateFixDataDomain.Enabled = !writeProtected;
            bankDataDomain.Enabled = !writeProtected;
            layoutControlItem19.Enabled = !writeProtected;
            layoutControlItem20.Enabled = !writeProtected;
            layoutControlItem17.Visibility = writeProtected ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
         }
      }

      /// <summary>
      /// Read-only pass-throughs to values held by the call context.
      /// </summary>
      internal UsageTag UsageTag
      {
         get { return context.UsageTag; }
      }

      internal int GetToGoId
      {
         get { return context.ToGoId; }
      }

      internal int GetCampaignId
      {
         get { return context.CampaignId; }
      }
      #endregion


      #region Event Handling
      /// <summary>
      /// Opens the stop-recording menu only on a right click and only when a state controller
      /// exists.
      /// </summary>
      void LabelInformationMouseDown(object sender, MouseEventArgs args)
      {
         if (args.Button == MouseButtons.Right && context.StateController != null)
         {
            contextMenuStopRec.Show(args.Location);
         }
      }

      void RecordingStopMenuItemClick(object sender, EventArgs args)
      {
         context.VoiceRecordingEmergencyStop();
      }

      /// <summary>
      /// Static handler for any ComboBox that writes every binding except the one on "Visible" to
      /// its data source as soon as the selection changes. The cast throws if the sender is not a
      /// ComboBox.
      /// </summary>
      internal static void BindOnSelectedIndexChanged(object sender, EventArgs e)
      {
         var box = (ComboBox)sender;
         foreach (Binding binding in box.DataBindings)
         {
            if (binding.PropertyName != "Visible")
            {
               binding.WriteValue();
            }
         }
      }

      /// <summary>
      /// Layout stays suspended for the whole drag-resize. The end handler performs the pending
      /// layout and calls Update to paint invalidated areas at once.
      /// </summary>
      private void FormCallResizeBegin(object sender, EventArgs args)
      {
         SuspendLayout();
      }

      private void FormCallResizeEnd(object sender, EventArgs args)
      {
         ResumeLayout(true);
         Update();
      }

      /// <summary>
      /// Opens a FormEnlargeTextBox owned by this form over the comment box, at its screen position
      /// and width. Each open replaces the field's previous instance, and failures are logged, not
      /// thrown.
      /// </summary>
      void TextBoxCommentDoubleClick(object sender, EventArgs e)
      {
         try
         {
            var tb = (TextBox)sender;

            formEnlargeTextBox = new FormEnlargeTextBox(tb);
            formEnlargeTextBox.Location = tb.Parent.PointToScreen(tb.Location);
            formEnlargeTextBox.Width = tb.Width;
            formEnlargeTextBox.Show(this);
            formEnlargeTextBox.Focus();

         }
         catch (Exception ex)
         {
            Logger.ErrorException(ex);
         }
      }

      /// <summary>
      /// Pressing Return opens the same enlarged editor as a double-click.
      /// </summary>
      void TextBoxCommentKeyDown(object sender, KeyEventArgs args)
      {
         try
         {
            if (args.KeyCode == Keys.Return)
            {
               TextBoxCommentDoubleClick(sender, EventArgs.Empty);
            }
         }
         catch (Exception ex)
         {
            Logger.ErrorException(ex);
         }
      }

      /// <summary>
      /// optionalDataDomain gets its own SuspendAllLayout, while the other domains get only their
      /// own SuspendLayout. Pair each call with ResumeAllLayout.
      /// </summary>
      public void SuspendAllLayout()
      {
         SuspendLayout();
         optionalDataDomain.SuspendAllLayout();
         addressFixDataDomain.SuspendLayout();
         alternateFixDataDomain.SuspendLayout();
         bankDataDomain.SuspendLayout();
      }

      public void ResumeAllLayout()
      {
         ResumeLayout();
         optionalDataDomain.ResumeAllLayout();
         addressFixDataDomain.ResumeLayout();
         alternateFixDataDomain.ResumeLayout();
         bankDataDomain.ResumeLayout();
      }

      #endregion
      #region Individual Break Reason input
      /// <summary>
      /// Posts the typed text of the active bar edit item at once, so EditValue is current when
      /// Return is handled.
      /// </summary>
      private void HandleTextBoxEditValueChanged(object sender, EventArgs args)
      {
         barManager.ActiveEditItemLink.PostEditor();
      }

      /// <summary>
      /// Trimmed input is matched exactly with Equals against the configured codes. An unknown code
      /// is logged and still used by wrapping it in a new BreakReason. Empty input starts a pause
      /// without a reason unless the break configuration requires one; then the key is ignored and
      /// the popup stays open.
      /// </summary>
      private void HandleTextBoxIndividuellPauseCodeKeyDown(object sender, KeyEventArgs args)
      {
         if (args.KeyCode != Keys.Return)
            return;

         var textEdit = sender as TextEdit;
         if (textEdit == null)
            return;

         Logger.TraceUserPressed(this, barEditItemIndividuelInput);
         var individuelCodeInput = (string)textEdit.EditValue ?? string.Empty;
         individuelCodeInput = individuelCodeInput.Trim();
         BreakReason breakReason = null;
         if (individuelCodeInput.Length > 0)
         {
            foreach (var br in context.ConfigController.BreakReasons)
            {
               if (br.Code.Equals(individuelCodeInput))
               {
                  breakReason = br;
                  break;
               }
            }

            if (breakReason == null)
            {
               Logger.WarnM("No breakreason found for code '{0}'.", individuelCodeInput);
               breakReason = new BreakReason(individuelCodeInput);
            }

            context.StateController.StartPause(breakReason);
         }
         else
         {
            if (context.ConfigController.BreakConfiguration.Required)
               return;

            context.StateController.StartPause();
         }

         ((PopupMenu)(PopupMenuBase)buttonPause.DropDownControl).HidePopup();
      }

      /// <summary>
      /// Caches one bar item per ItemId, so the click handler is attached only once per reason. On
      /// a cache hit the cached item is returned and the freshly built one is dropped. Productive
      /// reasons get the productive-pause glyph.
      /// </summary>
      private BarItem GetBreakReasonToolStripItem(BreakReason breakReason)
      {
         var result = new BarButtonItem()
         {
            Caption = breakReason.ToString(),
            Tag = breakReason,
         };

         if (breakReasonThemeToolStripItems.ContainsKey(breakReason.ItemId))
         {
            return breakReasonThemeToolStripItems[breakReason.ItemId];
         }

         result.ItemClick += HandleDropDownItemClicked;
         if (breakReason.Productive)
         {
            result.Glyph = Properties.Resources.produktive_pause24x24;
         }
         breakReasonThemeToolStripItems[breakReason.ItemId] = result;
         return result;
      }
      /// <summary>
      /// Only items whose Tag is a BreakReason start a pause. Other items are traced and ignored.
      /// </summary>
      private void HandleDropDownItemClicked(object sender, ItemClickEventArgs args)
      {
         var clickedItem = args.Item;
         if (clickedItem == null)
            return;

         Logger.TraceUserPressed(this, clickedItem);

         if (clickedItem.Tag is BreakReason breakReason)
            context.StateController.StartPause(breakReason);
      }
      #endregion

      #region Suspend/Resume layouting per experiment
      /// <summary>
      /// WM_SETREDRAW with 0 stops the window repainting until ResumeDrawing sends 1, so calls
      /// should be paired.
      /// </summary>
      public void SuspendDrawing()
      {
         SendMessage(Handle, WM_SETREDRAW, 0, 0);
      }

      public void ResumeDrawing()
      {
         ResumeDrawing(true);
      }

      /// <summary>
      /// Re-enabling drawing does not repaint by itself, so redraw true calls Refresh to replace
      /// the stale picture immediately.
      /// </summary>
      public void ResumeDrawing(bool redraw)
      {
         SendMessage(Handle, WM_SETREDRAW, 1, 0);
         if (redraw)
         {
            Refresh();
         }
      }
      #endregion

      /// <summary>
      /// Detaches the comment and history handlers before disposing. The recording StatesChanged
      /// handler is removed only when the controller is not owned by the ACD.
      /// dataCheckController.Free runs whether or not disposing is true.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         historyWithContactStatistic.CellDoubleClick -= HistoryDataGridViewCellContentDoubleClick;

         textBoxComment.DoubleClick -= TextBoxCommentDoubleClick;

         textBoxComment.KeyDown -= TextBoxCommentKeyDown;

         if (recordingController != null && !recordingController.IsOwnedByAcd)
         {
            recordingController.StatesChanged -= HandleVoiceRecordingStatesChanged;
         }

         if (inputRecordingSubject != null)
         {
            inputRecordingSubject.Dispose();
         }

         dataCheckController.Free();

         if (disposing && components != null)
            components.Dispose();

         base.Dispose(disposing);
      }
   }
}
