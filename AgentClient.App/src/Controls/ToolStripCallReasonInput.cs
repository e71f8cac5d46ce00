/*
 * Wraps a CallReasonInput in a tool strip item and re-raises its ButtonSafeClick with this host as
 * sender, so subscribers see the tool strip item rather than the inner control. Init passes the
 * dispatcher and both controllers through and then makes the input visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms.Design;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;

namespace AgentClient.App.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal sealed class ToolStripCallReasonInput : ToolStripControlHostEx
    {
        private readonly CallReasonInput callReasonInput;
        /// <summary>
        /// Raised whenever the inner input's ButtonSafeClick fires; the null-conditional call skips
        /// raising when nobody has subscribed.
        /// </summary>
        public event EventHandler ButtonSafeClick;

        internal ToolStripCallReasonInput()
            : base(new CallReasonInput())
        {
            callReasonInput = (CallReasonInput) Control;
            callReasonInput.ButtonSafeClick
                += (sender, args) => { ButtonSafeClick?.Invoke(this, args); };
        }

        internal void Init(IAcdCallDispatcher callDispatcher,
            StateController stateController,
            ConfigController configController)
        {
            callReasonInput.Init(callDispatcher, stateController, configController);
            // Visible is set only here, after the inner Init call has returned.
            callReasonInput.Visible = true;
        }

        /// <summary>
        /// Kept out of the designer's property grid and generated code; only the minimum size is
        /// set, so the input may grow.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        internal Size CallReasonInputSize
        {
            get { return callReasonInput.MinimumSize; }
            set { callReasonInput.MinimumSize = value; }
        }

        internal void SetBackColor(Color backColor)
        {
            callReasonInput.SetBackColor(backColor);
        }
    }
}
