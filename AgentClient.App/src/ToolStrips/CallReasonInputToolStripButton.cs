/*
 * Shows one of two call-reason inputs in the split button's drop-down, and Init picks which one
 * from the configuration. In time-dependant mode, HandleClosing cancels every close of the
 * drop-down unless allowClose was set just before. That flag is set when the inner input reports
 * its button click, when the button becomes hidden, or when the top-level window moves. In
 * standard mode the drop-down closes normally. Init must run before use, because the drop-down
 * starts empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using AgentClient.App.Controls;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Annotations;

namespace AgentClient.App.ToolStrips
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class CallReasonInputToolStripButton : ToolStripSplitButton
    {
        private readonly ToolStripCallReasonInput callReasonInput;
        private readonly ToolStripTimeDependantCallReasonInput timeDependantCallReasonsInput;

        private bool timeDependantCallReasons;
        /// <summary>
        /// One-shot permission for the next close of the drop-down, consumed by HandleClosing.
        /// </summary>
        private bool allowClose;

        public CallReasonInputToolStripButton()
        {
            callReasonInput = new ToolStripCallReasonInput();
            timeDependantCallReasonsInput = new ToolStripTimeDependantCallReasonInput();

            DropDown = new ToolStripDropDown();
            DropDown.Items.Clear();

            AutoSize = true;

            // In standard mode a click in the input hides the drop-down directly, since no close
            // guard is registered.
            callReasonInput.ButtonSafeClick += (sender, args) => HideDropDown();
            timeDependantCallReasonsInput.ButtonSafeClick += OnTimeDependantCallReasonsInputOnButtonSafeClick;

            VisibleChanged += HandleVisibleChanged;
        }

        private void OnTimeDependantCallReasonsInputOnButtonSafeClick(object sender, EventArgs args)
        {
            allowClose = true;
            DropDown.Close();
        }

        private void HandleVisibleChanged(object sender, EventArgs e)
        {
            // Acts only when the button is hidden while its drop-down is open, and sets allowClose
            // first so the guard in HandleClosing lets this close through.
            if (Visible || !DropDown.Visible) return;

            allowClose = true;
            DropDown.Close();
        }

        internal void Init(IAcdCallDispatcher callDispatcher, StateController stateController, ConfigController configController)
        {
            timeDependantCallReasons = configController.GetTimeDependantCallReasonUsed;

            if (timeDependantCallReasons)
            {
                callReasonInput.Visible = false;
                timeDependantCallReasonsInput.Init(callDispatcher, stateController, configController);
                timeDependantCallReasonsInput.Visible = true;
                DropDown.Items.Add(timeDependantCallReasonsInput);

                // The Move handler is attached only if the button already sits under a top-level
                // control when Init runs; otherwise moving the window does not close the
                // drop-down.
                if (Parent != null && Parent.TopLevelControl != null)
                    Parent.TopLevelControl.Move += OnTopLevelControlOnMove;

                DropDown.Closing += HandleClosing;
            }
            else
            {
                stateController.ClearCallReasonEventHandlers();
                callReasonInput.Init(callDispatcher, stateController, configController);
                callReasonInput.Visible = true;
                timeDependantCallReasonsInput.Visible = false;
                DropDown.Items.Add(callReasonInput);
            }
        }

        private void OnTopLevelControlOnMove(object sender, EventArgs args)
        {
            if (!DropDown.Visible) return;

            allowClose = true;
            DropDown.Close();
        }

        private void HandleClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (!allowClose)
            {
               // Any close that was not approved first, such as one caused by a click outside the
               // drop-down, is cancelled so the time-dependant input stays open.
               e.Cancel = true;
            }

            // Reset on every close attempt, so each approval covers exactly one close.
            allowClose = false;   
        }

        [Category("Layout")]
        [Description("Größe des Codierungs-Controls")]
        [UsedImplicitly]
        public Size CallReasonInputSize
        {
            get => callReasonInput.CallReasonInputSize;
            set => callReasonInput.CallReasonInputSize = value;
        }

        [Category("Layout")]
        [Description("Größe des Codierungs-Controls")]
        [UsedImplicitly]
        public Size TimeDependantCallReasonInputSize
        {
            get => timeDependantCallReasonsInput.CallReasonInputSize;
            set => timeDependantCallReasonsInput.CallReasonInputSize = value;
        }

        /// <summary>
        /// Only the standard input is recoloured; the time-dependant input keeps its colours.
        /// </summary>
        internal void SetBackColor(Color backColor) => 
            callReasonInput.SetBackColor(backColor);
    }
}
