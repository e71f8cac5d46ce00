/*
 * Hosts a CallWithGroupAndCostcenterControl in a tool strip item. The constructor subscribes a
 * lambda that re-raises the inner ButtonCallClick with the host as sender. Init chooses the call
 * type and hands over the state and configuration controllers, and SetCall is passed straight to
 * the inner control. The size property sets only the minimum size.
 */
using System;
using System.Drawing;
using System.Windows.Forms.Design;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.ConfigData;

namespace AgentClient.App.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class ToolstripCallWithGroupAndCostcenter : ToolStripControlHostEx
    {
        private readonly CallWithGroupAndCostcenterControl callWithGroupAndCostcenterControl;

        public event EventHandler ButtonCallClick;

        internal ToolstripCallWithGroupAndCostcenter()
            : base(new CallWithGroupAndCostcenterControl())
        {
            callWithGroupAndCostcenterControl = (CallWithGroupAndCostcenterControl) Control;
            // No reference to this lambda is kept, so it stays subscribed for the life of the
            // inner control.
            callWithGroupAndCostcenterControl.ButtonCallClick +=
                (sender, args) =>
                {
                    if (ButtonCallClick != null)
                        ButtonCallClick(this, args);
                };
        }


        internal void Init(CallWithGroupAndCostcenterControl.CallType calltype,
            StateController stateController,
            ConfigController configController)
        {
            callWithGroupAndCostcenterControl.Init(calltype, stateController, configController);
        }


        internal void SetCall()
        {
            callWithGroupAndCostcenterControl.SetCall();
        }


        /// <summary>
        /// Hidden from the designer, so its value is never serialized into generated code; set it
        /// from code instead.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        internal Size CallWithGroupAndCostcenterControlInputSize
        {
            get { return callWithGroupAndCostcenterControl.MinimumSize; }
            set { callWithGroupAndCostcenterControl.MinimumSize = value; }
        }

        internal void SetBackColor(Color backColor)
        {
            callWithGroupAndCostcenterControl.SetBackColor(backColor);
        }
    }
}
