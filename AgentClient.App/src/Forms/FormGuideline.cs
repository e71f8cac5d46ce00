/*
 * Docking pane that hosts a GuidelineControl and relays its state and events. It can be built
 * either for a call dispatcher or for one guided call together with a map of all call-flow result
 * codes. Only the guided-call form forwards ResizeEnd to the control and re-raises the control's
 * GuidelineSaved as its own event. Closing notifies the control before the base handler runs.
 * Dispose tears down the control, resets appearance and bindings over the whole child tree, and
 * logs exceptions instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Guideline;
using AgentClient.CrossCutting.Logger;
using WeifenLuo.WinFormsUI.Docking;
using System.Security.Cryptography;
using AgentClient.Core.Acd;
using System.Collections;
using AgentClient.Core.ViewProfiles;

namespace AgentClient.App.Forms
{
    internal class FormGuideline : DockingDockContent
    {
        private Controls.GuidelineControl guidelineControl;
        public event EventHandler GuidelineSaved;

        private IContainer components = null;

        #region Construction and Initialization
        /// <summary>
        /// Private, so instances come only from the two internal constructors, which chain here to
        /// build the layout first.
        /// </summary>
        private FormGuideline()
        {
            InitializeComponent();
            Text = Core.Resources.Captions.Gesprächsleitfaden;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }

                // DisposeAll runs whenever the control was created, even when disposing is false.
                if (guidelineControl != null) guidelineControl.DisposeAll();

                ResetBindings();
                ResetBackColor();
                ResetFont();
                ResetForeColor();
                // Walks this form and every nested child control, resetting back color, bindings,
                // font and fore color; it does not detach event handlers.
                ClearEvents(this);

                base.Dispose(disposing);
                Logger.Trace("FormGuideline.Dispose");
            }
            catch (Exception exc)
            {
                // The exception is logged and not rethrown, so any steps after the failing one are
                // skipped, and base.Dispose may then not run.
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Dispatcher variant: it wires neither ResizeEnd nor GuidelineSaved, so a form built this
        /// way never raises GuidelineSaved.
        /// </summary>
        internal FormGuideline(IAcdCallDispatcher callDispatcher, IGuidelineController guidelineController): this()
        {
            guidelineControl.Init(callDispatcher, guidelineController);

        }

        internal FormGuideline(IGuidedCall call, IGuidelineController guidelineController, IDictionary<int, string> allCallFlowResultCodes):this()
        {
            guidelineControl.Init(call, guidelineController, allCallFlowResultCodes);
            // Every finished user resize is passed to the control's HandleValidateNecessary
            // handler.
            this.ResizeEnd += guidelineControl.HandleValidateNecessary;

            guidelineControl.GuidelineSaved += HandleGuidelineSaved;

        }

        public bool OverviewVisible
        {
            get
            {
                return guidelineControl.OverviewVisible;
            }
            internal set
            {
                guidelineControl.OverviewVisible = value;
            }
        }

        /// <summary>
        /// Depth-first recursion over Controls; a tree three levels deep recurses three calls deep.
        /// </summary>
        private void ClearEvents(Control control)
        {
            control.ResetBackColor();
            control.ResetBindings();
            control.ResetFont();
            control.ResetForeColor();

            foreach (Control c in control.Controls)
            {
                ClearEvents(c);
            }
        }

        #region override void OnClosed(EventArgs e)
        protected override void OnClosed(EventArgs args)
        {
            // The control is told first, before base.OnClosed raises Closed to other listeners.
            guidelineControl.OnClosed();

            base.OnClosed(args);
        }

        #endregion

        #endregion Construction and Initialization
        #region internal void AbsorbGuidelineResult(GuidelineResult result)
        internal void AbsorbGuidelineResult(GuidelineResult result)
        {
            guidelineControl.AbsorbGuidelineResult(result);
        }
        #endregion

        private void HandleGuidelineSaved(object sender, EventArgs e)
        {
            // Re-raised with this form as sender and empty args, so subscribers never see the
            // control as sender. The null check skips the call when nobody has subscribed.
            if (GuidelineSaved != null) GuidelineSaved(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns the control's own dictionary, keyed by control.
        /// </summary>
        public IDictionary<Control, string> SelectedResultCodes { get { return guidelineControl.SelectedResultCodes; } }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormGuideline));
            this.guidelineControl = new AgentClient.App.Controls.GuidelineControl();
            this.SuspendLayout();
            // 
            // guidelineControl
            // 
            resources.ApplyResources(this.guidelineControl, "guidelineControl");
            this.guidelineControl.Name = "guidelineControl";
            // 
            // FormGuideline
            // 
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.Center;
            this.BackgroundImageStore = global::AgentClient.App.Properties.Resources.leitfaden;
            this.Controls.Add(this.guidelineControl);
            this.DoubleBuffered = true;
            this.Name = "FormGuideline";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
