/*
 * Base tool strip logic for ACD login and logout. It wires the supplied buttons, the agent number
 * text box and the prefix and postfix labels to handlers. It shows or hides the number entry
 * depending on ACD state, and passes login and logout requests to the StateController. Derived
 * code assigns the controls through the protected setters, which move the handlers from any old
 * control to the new one. FeatureEnabled is only read when the layout methods run, so it has to be
 * set before AgentInfo for the layout to reflect it. Text changes clean the entered number, widen
 * the box and re-check the login button, and Return in the box clicks login.
 */
using AgentClient.Core.Acd;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using System;
using System.Windows.Forms;

namespace AgentClient.App.ToolStrips
{
    internal class LoginLogoutToolStripBase : AcdToolStripBase
    {
        /// <summary>
        /// Read by the layout methods and every handler below. The AgentInfo setter is the only
        /// place it is assigned.
        /// </summary>
        private IAgentInfo agentInfo;
        private ToolStripButton toolStripButtonAcdLogin;
        private ToolStripButton toolStripButtonAcdLogout;
        private ToolStripButton toolStripButtonChangeNumber;
        private ToolStripTextBox toolStripTextBoxAgentNumber;
        private ToolStripLabel toolStripLabelAgentNumberPreFix;
        private ToolStripLabel toolStripLabelAgentNumberPostFix;

        internal IAgentInfo AgentInfo
        {
            set
            {
                // Stores the info first, then lays out the number controls, then decides the login
                // button, which reads the text box state the layout has just set.
                agentInfo = value;
                SetupAgentNumberInputControls(agentInfo);
                ValidateAcdLoginButton(agentInfo, StateController);
            }
            get { return agentInfo; }
        }

        protected ToolStripButton ToolStripButtonAcdLogin
        {
            set
            {
                // The old button is unhooked before it is replaced, so reassigning never leaves
                // two buttons driving the handler or subscribes one button twice. Assigning null
                // just detaches.
                if (toolStripButtonAcdLogin != null) toolStripButtonAcdLogin.Click -= HandleButtonAcdLoginClick;
                toolStripButtonAcdLogin = value;
                if (toolStripButtonAcdLogin == null) return;
                toolStripButtonAcdLogin.Click += HandleButtonAcdLoginClick;
            }
        }

        protected ToolStripButton ToolStripButtonAcdLogout
        {
            set
            {
                if (toolStripButtonAcdLogout != null) toolStripButtonAcdLogout.Click -= HandleButtonAcdLogoutClick;
                toolStripButtonAcdLogout = value;
                if (toolStripButtonAcdLogout == null) return;
                toolStripButtonAcdLogout.Click += HandleButtonAcdLogoutClick;
            }
        }

        protected ToolStripButton ToolStripButtonChangeNumber
        {
            set
            {
                if (toolStripButtonChangeNumber != null) toolStripButtonChangeNumber.Click -= HandleButtonChangeNumberClick;
                toolStripButtonChangeNumber = value;
                if (toolStripButtonChangeNumber == null) return;
                toolStripButtonChangeNumber.Click += HandleButtonChangeNumberClick;
            }
        }

        protected ToolStripTextBox ToolStripTextBoxAgentNumber
        {
            set
            {
                // TextChanged and KeyDown always move together to the new box.
                if (toolStripTextBoxAgentNumber != null)
                {
                    toolStripTextBoxAgentNumber.TextChanged -= HandleTextBoxAgentNumberTextChanged;
                    toolStripTextBoxAgentNumber.KeyDown -= HandleTextBoxAgentNumberKeyDown;
                }
                toolStripTextBoxAgentNumber = value;
                if (toolStripTextBoxAgentNumber == null) return;
                toolStripTextBoxAgentNumber.TextChanged += HandleTextBoxAgentNumberTextChanged;
                toolStripTextBoxAgentNumber.KeyDown += HandleTextBoxAgentNumberKeyDown;
            }
        }

        protected ToolStripLabel ToolStripLabelAgentNumberPreFix
        {
            set { toolStripLabelAgentNumberPreFix = value; }
        }

        protected ToolStripLabel ToolStripLabelAgentNumberPostFix
        {
            set { toolStripLabelAgentNumberPostFix = value; }
        }

        /// <summary>
        /// Gates the visibility of the login button, the number box, the labels and the
        /// change-number button. It is read only when the layout methods run, so changing it alone
        /// updates nothing on screen.
        /// </summary>
        private bool featureEnabled;
        internal bool FeatureEnabled
        {
            set { featureEnabled = value; }
        }

        protected void SetupAgentNumberInputControls(IAgentInfo agentInfo)
        {
            try
            {
                var stateController = StateController;
                // Returns without changing anything when there is no agent info, no state
                // controller, or the strip is disposed.
                if (agentInfo == null || !(stateController!=null & !IsDisposed)) return;

                // While the ACD is offline the number can still be entered or switched. Once
                // online, all number controls are hidden.
                if (stateController.IsAcdOffline)
                {
                    SetAgentNumber(agentInfo.CurrentAgentNumber);
                    // The change-number button shows only when an alternate number is active and
                    // the feature is enabled.
                    toolStripButtonChangeNumber.Visible = (agentInfo.AlternateNumberActive)&&featureEnabled;
                }
                else
                {
                    toolStripTextBoxAgentNumber.Visible = false;
                    toolStripLabelAgentNumberPreFix.Visible = false;
                    toolStripLabelAgentNumberPostFix.Visible = false;
                    toolStripButtonChangeNumber.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        protected void ValidateAcdLoginButton(IAgentInfo info, StateController stateController)
        {
            try
            {
                if (info == null || stateController == null) return;

                // Enabled when the box holds any text or the current number is already complete,
                // so a complete number with an empty box still gives an enabled button. Visible
                // only when the state controller allows an ACD login and the feature is on.
                toolStripButtonAcdLogin.Enabled = toolStripTextBoxAgentNumber.TextLength > 0 || (!info.CurrentAgentNumber.Incomplete);
                toolStripButtonAcdLogin.Visible = stateController.AbleToAcdLogin && featureEnabled;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void SetAgentNumber(AgentNumber agentNumber)
        {
            try
            {
                // An incomplete number needs an extension typed in, so the box is shown prefilled
                // with the suggested extension. Setting Text raises TextChanged when the text
                // differs, which cleans the text and re-checks the login button.
                if (agentNumber.Incomplete)
                {
                    toolStripTextBoxAgentNumber.Enabled = featureEnabled;
                    toolStripTextBoxAgentNumber.Visible = featureEnabled;
                    toolStripTextBoxAgentNumber.Text = agentInfo.SuggestionNumberExtension;
                }
                else
                {
                    toolStripTextBoxAgentNumber.Visible = false;
                    // Only this branch re-validates directly, because hiding the box raises no
                    // TextChanged.
                    ValidateAcdLoginButton(agentInfo, StateController);
                }
                // The labels frame the box: the known part of the number before it and any
                // post-extension after it. Each label shows only when its text is non-empty and
                // the feature is on.
                toolStripLabelAgentNumberPreFix.Visible = !string.IsNullOrEmpty(agentNumber.Number) && featureEnabled;
                toolStripLabelAgentNumberPreFix.Text = agentNumber.Number;
                toolStripLabelAgentNumberPostFix.Visible = !string.IsNullOrEmpty(agentNumber.NumberPostExtension) && featureEnabled;
                toolStripLabelAgentNumberPostFix.Text = agentNumber.NumberPostExtension;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void CheckAgentNumber()
        {
            try
            {
                // The selection is saved because replacing Text moves the caret. Restoring the
                // start through Math.Min keeps it inside a shorter cleaned text: a caret at 8 in
                // text cleaned to 6 characters lands at 6.
                var selectionStart = toolStripTextBoxAgentNumber.SelectionStart;
                var selectionLength = toolStripTextBoxAgentNumber.SelectionLength;

                toolStripTextBoxAgentNumber.Text = PhoneNumber.CleanPhoneNumber(toolStripTextBoxAgentNumber.Text);

                toolStripTextBoxAgentNumber.SelectionStart = Math.Min(selectionStart, toolStripTextBoxAgentNumber.TextLength);
                toolStripTextBoxAgentNumber.SelectionLength = selectionLength;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleTextBoxAgentNumberTextChanged(object sender, EventArgs args)
        {
            try
            {
                // SIP addresses are left as typed; only phone numbers are cleaned.
                if (!agentInfo.CurrentAgentNumber.NumberIsSipAddress)
                    CheckAgentNumber();

                if (toolStripTextBoxAgentNumber.TextBox!=null)
                {
                    // The width is the measured text plus 10 pixels, with a floor of 30. Empty
                    // text gives 30, and text measuring 52 gives 62.
                    var minWidth = 10 + TextRenderer.MeasureText(toolStripTextBoxAgentNumber.Text, toolStripTextBoxAgentNumber.TextBox.Font).Width;
                    toolStripTextBoxAgentNumber.TextBox.Width = minWidth >= 30 ? minWidth : 30;
                }
                ValidateAcdLoginButton(agentInfo, StateController);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleButtonAcdLoginClick(object sender, EventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, sender as ToolStripItem);

                // For an incomplete number the typed text becomes the extension. It is cleaned
                // once more first, unless the number is a SIP address.
                if (agentInfo.CurrentAgentNumber.Incomplete)
                {
                    if (!agentInfo.CurrentAgentNumber.NumberIsSipAddress)
                        toolStripTextBoxAgentNumber.Text = PhoneNumber.CleanPhoneNumber(toolStripTextBoxAgentNumber.Text);

                    agentInfo.SetAgentNumberExtension(toolStripTextBoxAgentNumber.Text);
                }
                else
                {
                    // A complete number that has changed since the last login is announced before
                    // logging in.
                    if (agentInfo.CurrentAgentNumber.HasChangedSinceLastLogin) agentInfo.InvokeCompleteNumberChanged();
                }
                StateController.LoginAcd(true);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleButtonAcdLogoutClick(object sender, EventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, sender as ToolStripItem);
                SetButtonThrottle(sender as ToolStripItem);
                StateController.LogoutAcd(true);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        
        private void HandleTextBoxAgentNumberKeyDown(object sender, KeyEventArgs args)
        {
            try
            {
                // Return triggers login only when the state controller allows an ACD login. It
                // goes through PerformClick, so the same click handler runs as for a mouse click.
                if (args.KeyCode == Keys.Return && StateController.AbleToAcdLogin) toolStripButtonAcdLogin.PerformClick();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleButtonChangeNumberClick(object sender, EventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, toolStripButtonChangeNumber);
                // ChangeAgentNumber returns the number now in use, and it is laid out like the
                // initial one, so the box reappears if that number is incomplete.
                var number = agentInfo.ChangeAgentNumber();
                SetAgentNumber(number);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
    }
}
