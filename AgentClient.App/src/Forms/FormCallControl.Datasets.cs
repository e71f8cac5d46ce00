/*
 * Stops the current non-voice item from the stop-dataset-processing button, either directly or
 * through a popup of contact reasons built on the form's bar manager.
 */
using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.Util;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    partial class FormCallControl
    {
        private void StopNonVoiceItem(string contactReason)
        {
            // When contact reasons can still be sent, the reason is recorded and inbound UMS
            // readiness is set back on; otherwise the item is finished with that reason.
            if (stateController.AbleToSendContactReasons)
            {
                stateController.AddContactReason(contactReason);
                stateController.SetUmsInboundReady(true);
            }
            else
                stateController.FinishNonVoiceItem(contactReason);
        }
        /// <summary>
        /// Handle 'stop dataset processing' button click.
        /// </summary>
        private void HandleStopDataSetProcessingButtonClick(object sender, ItemClickEventArgs args)
        {
            Logger.TraceUserPressed(this, args?.Item);

            // A drop-down style large button shows its popup instead of stopping at once.
            if (args?.Item is BarLargeButtonItem megaLargeButton && megaLargeButton.ButtonStyle == BarButtonStyle.DropDown)
                HandlePopupButtonClicked(sender, args);
            else
                StopNonVoiceItem(Captions.kein_Eintrag);
        }

        private void buildStopDatasetProcessingPopup()
        {
            stopDatasetProcessingPopup = new PopupMenu(barManager);
            FillContactReasons();
        }
    }
}
