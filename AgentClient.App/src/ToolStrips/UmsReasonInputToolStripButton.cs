/*
 * A split button whose drop-down hosts a ToolStripTimeDependantUmsReasonInput. The constructor
 * gives it a new, empty drop-down, but the input control is added to it only by Init, which also
 * passes it the call dispatcher and the two controllers. Init turns off the drop-down's automatic
 * closing, so it closes only when the input raises ButtonSafeClick or when the button itself is
 * hidden. The size property and SetBackColor pass straight through to the input control.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;
using System.Windows.Forms.Design;

using AgentClient.App.Controls;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;
using AgentClient.Core.Annotations;

namespace AgentClient.App.ToolStrips
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class UmsReasonInputToolStripButton : ToolStripSplitButton
    {
        private readonly ToolStripTimeDependantUmsReasonInput timeDependantUmsReasonsInput;

        public UmsReasonInputToolStripButton()
        {
            timeDependantUmsReasonsInput=new ToolStripTimeDependantUmsReasonInput();
            // A fresh drop-down replaces the default one, so nothing but the input control is ever
            // added to it.
            DropDown=new ToolStripDropDown();
            DropDown.Items.Clear();
            AutoSize = true;
            timeDependantUmsReasonsInput.ButtonSafeClick += OnTimeDependantCallReasonsInputOnButtonSafeClick;
            VisibleChanged += HandleVisibleChanged;
        }

        private void OnTimeDependantCallReasonsInputOnButtonSafeClick(object sender, EventArgs args)
        {
            DropDown.Close();
        }

        private void HandleVisibleChanged(object sender, EventArgs e)
        {
            // Closes the drop-down only when the button has just become hidden while the drop-down
            // is open, since it does not close itself once AutoClose is off.
            if (Visible || !DropDown.Visible) return;
            DropDown.Close();
        }

        internal void Init(IAcdCallDispatcher callDispatcher, StateController stateController, ConfigController configController)
        {
            // With AutoClose off, clicks inside the input control do not close the drop-down, so
            // entry is finished only through the control's own button.
            DropDown.AutoClose = false;
            timeDependantUmsReasonsInput.Init(callDispatcher, stateController, configController);
            timeDependantUmsReasonsInput.Visible = true;
            DropDown.Items.Add(timeDependantUmsReasonsInput);
        }

        [Category ("Layout")]
        [Description("Größe des Codierungs-Controls")]
        [UsedImplicitly]
        public Size TimeDependantCallReasonInputSize
        {
            get { return timeDependantUmsReasonsInput.CallReasonInputSize; }
            set
            {
                timeDependantUmsReasonsInput.CallReasonInputSize = value;
            }
        }

        internal void SetBackColor(Color backColor)
        {
            timeDependantUmsReasonsInput.SetBackColor(backColor);
        }
    }
}
