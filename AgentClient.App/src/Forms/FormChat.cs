/*
 * Shows one chat conversation driven by a ChatController, which the form owns and disposes when it
 * is disposed. Incoming messages and undeliverable notices arrive as controller events and are
 * marshalled onto the UI thread before the RichTextBox history is changed. Sending, by button or
 * Enter, empties the input box and hands the text to the controller. Each history entry is
 * appended at the end of the history in its own colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.ExtendedControls;
using AgentClient.App.Properties;
using AgentClient.App.Resources;
using AgentClient.Core.Supervisor;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using AgentClient.Core.Resources;
using Logger = AgentClient.CrossCutting.Logger.Logger;

namespace AgentClient.App.Forms
{
    internal partial class FormChat : XtraForm
    {
        /// <summary>
        /// Reached only through this() from the two internal constructors; it also replaces the
        /// process-wide active DevExpress grid and editor localizers.
        /// </summary>
        private FormChat()
        {
            InitializeComponent();
            Text = Captions.Chat;
            label1.Text = Captions.Eigene_Nachricht;
            buttonSend.Text = Captions.Senden;
            GridLocalizer.Active = new DevExpressGridLocalizer();
            Localizer.Active = new DevExpressLocalizer();
        }

        /// <summary>
        /// Erzeugt einen neuen Chatclient
        /// </summary>
        /// <param name="chatController">ChatController</param>
        internal FormChat(ChatController chatController): this()
        {
            this.chatController = chatController;
            SetOtherAgent();
            this.chatController.MessageReceivedEventHandler += ReceivedNewChatMessage;
            this.chatController.MessageNotDeliverableEventhandler += ReceivedErrorMessage;
            // Disposing the form also disposes the controller that was passed in.
            Disposed += (sender, args) => chatController.Dispose(); ;
        }

        /// <summary>
        /// Erzeugt einen neuen Chatclient
        /// </summary>
        /// <param name="chatController">ChatController</param>
        /// <param name="generalMessageReceivedEventArgs">Eventargs der ersten Nachricht</param>
        internal FormChat(ChatController chatController, C2CChatEventArgs generalMessageReceivedEventArgs): this()
        {
            this.chatController = chatController;
            SetOtherAgent();
            this.chatController.MessageReceivedEventHandler += ReceivedNewChatMessage;
            this.chatController.MessageNotDeliverableEventhandler += ReceivedErrorMessage;
            Disposed += (sender, args) => chatController.Dispose(); ;
            // The first message is replayed only after the handlers are attached, so it goes into
            // the history as a partner message, just like later ones.
            ReceivedNewChatMessage(this, generalMessageReceivedEventArgs);
        }
        
        /// <summary>
        /// Eingehende Chatnachricht verarbeiten
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Eventargs</param>
        private void ReceivedNewChatMessage(object sender, C2CChatEventArgs e)
        {
            // False marks an incoming message, shown in blue under the partner's name from
            // BasicAgentInformation.
            AddChatMessage(e.MessageC2CChat.ChatMessage, false);
        }

        /// <summary>
        /// Unzustellbare Nachricht verarbeiten
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Eventargs</param>
        private void ReceivedErrorMessage(object sender, HandleC2CChatGeneralResponseEventArgs e)
        {
            // Any undeliverable response ends the chat; the event args are not read.
            TerminateChat();
        }

        private void TerminateChat()
        {
            try
            {
                // Controller events may arrive on a worker thread; Invoke reruns this method
                // synchronously on the UI thread.
                if (InvokeRequired)
                {
                    Invoke(new AddChatPartnerOfflineDelegate(TerminateChat));
                    return;
                }

                if (textboxChatHistory == null) return;
                // With the caret at the end, assigning SelectedText appends. A non-empty history
                // "A" becomes "A", two line breaks, then the notice; an empty history gets one
                // line break first.
                textboxChatHistory.Select(textboxChatHistory.Text.Length, 0);
                if (textboxChatHistory.Text.Length > 0) textboxChatHistory.SelectedText = Environment.NewLine;
                textboxChatHistory.SelectedText = Environment.NewLine;
                // The colour applies to the text inserted next; the empty selection left by the
                // previous insert makes += insert the caption at the caret.
                textboxChatHistory.SelectionColor = Color.Red;
                textboxChatHistory.SelectedText += Captions.Der_Chatpartner_hat_sich_ausgeloggt;
                // Moves the caret after the notice so the next append lands at the end.
                textboxChatHistory.Select(textboxChatHistory.Text.Length, 0);
            }
            catch (Exception exception)
            {
                Logger.ErrorException("FormChat", exception);
            }
        }

        /// <summary>
        /// Den Namen des aktuellen Chatpartners setzen
        /// </summary>
        private void SetOtherAgent()
        {
            try
            {
                // The labels describe the partner, while the window title uses SenderInformation,
                // the name that heads the user's own messages.
                labelName.Text = chatController.BasicAgentInformation.Name;

                // Supervisor maps to the coach caption, Support to the system-support caption, and
                // every other type to the user caption.
                switch (chatController.BasicAgentInformation.UserType)
                {
                    case UserType.Supervisor:
                        labelUserType.Text = Captions.Coach;
                        break;
                    case UserType.Support:
                        labelUserType.Text = Captions.Systembetreuer;
                        break;
                    default:
                        labelUserType.Text = Captions.User;
                        break;
                }

                Text = chatController.SenderInformation.Name;
            }
            catch (Exception exception)
            {
                // On failure the error is only logged, so the form still opens with whatever
                // labels were already set.
                Logger.ErrorException("FormChat", exception);
            }
        }

        /// <summary>
        /// Chatnachricht anzeigen
        /// </summary>
        /// <param name="message">Nachricht</param>
        /// <param name="sender">Absender</param>
        private void AddChatMessage(string message, bool sender)
        {
            try
            {
                if (InvokeRequired)
                {
                    // The arguments array must match the AddMessageDelegate signature: message,
                    // then sender.
                    Invoke(new AddMessageDelegate(AddChatMessage), new object[] { message, sender });
                    return;
                }

                if (textboxChatHistory == null) return;
                textboxChatHistory.Select(textboxChatHistory.Text.Length, 0);
                // A separating line break is added before every entry except the first. For
                // example, history "X" with message "hi" becomes "X", a break, "Name (time):", a
                // break, "hi".
                if (textboxChatHistory.Text.Length > 0) textboxChatHistory.SelectedText = Environment.NewLine;
                // True marks the user's own message: green, headed by SenderInformation.Name.
                if (sender)
                {
                    textboxChatHistory.SelectionColor = Color.Green;
                    textboxChatHistory.SelectedText +=
                        chatController.SenderInformation.Name + " (" + DateTime.Now.ToShortTimeString() + "):";
                    textboxChatHistory.SelectedText = Environment.NewLine;
                    // Each insert is followed by a re-select at the end so the next insert
                    // appends; ScrollToCaret keeps the newest entry visible.
                    textboxChatHistory.Select(textboxChatHistory.Text.Length, 0);
                    textboxChatHistory.SelectedText += message;
                    textboxChatHistory.Select(textboxChatHistory.Text.Length, 0);
                    textboxChatHistory.ScrollToCaret();
                } 
                else 
                {
                    textboxChatHistory.SelectionColor = Color.Blue;
                    textboxChatHistory.SelectedText +=
                        chatController.BasicAgentInformation.Name + " (" + DateTime.Now.ToShortTimeString() + "):";
                    textboxChatHistory.SelectedText = Environment.NewLine;
                    textboxChatHistory.Select(textboxChatHistory.Text.Length, 0);
                    textboxChatHistory.SelectedText += message;
                    textboxChatHistory.Select(textboxChatHistory.Text.Length, 0);
                    textboxChatHistory.ScrollToCaret();
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException("FormChat", exception);
            }
        }

        /// <summary>
        /// Neue Chatnachricht versenden
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Eventargs</param>
        private void SendNewMessage(object sender, EventArgs e)
        {
            try
            {
                // The text is kept in a field so the catch block can restore it after the box has
                // been cleared.
                chatMessage = textboxOwnMessage.Text;
                textboxOwnMessage.SelectionStart = 0;
                textboxOwnMessage.SelectionLength = 0;
                textboxOwnMessage.Clear();
                // Clearing the undo buffer stops Ctrl+Z from bringing the sent text back.
                textboxOwnMessage.ClearUndo();
                textboxOwnMessage.Focus();
                // The message is shown locally only after SendChatMessage returns; if it throws,
                // the catch logs it and puts the text back into the input box.
                chatController.SendChatMessage(chatMessage);
                AddChatMessage(chatMessage, true);
            }
            catch (Exception exception)
            {
                Logger.ErrorException("FormChat", exception);
                // The text is restored only if the box is still empty, so nothing typed since is
                // overwritten.
                if (textboxOwnMessage.Text.Length == 0) textboxOwnMessage.Text = chatMessage;
            }
        }

        private void TextboxOwnMessageKeyDown(object sender, KeyEventArgs key)
        {
            // KeyCode ignores modifiers, so Shift+Enter also sends. SuppressKeyPress keeps the
            // line break out of the input box.
            if (key.KeyCode != Keys.Return) return;
            key.SuppressKeyPress = true;
            // Null event args are passed because SendNewMessage never reads them.
            SendNewMessage(sender, null);
        }
    }
}
