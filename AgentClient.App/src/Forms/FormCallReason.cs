/*
 * Shows a call-reason form that hosts two alternative input controls and makes one of them
 * visible, chosen by the ConfigController's GetTimeDependantCallReasonUsed setting. The internal
 * constructor chains to the private one for layout and caption. It then hides one control and
 * initializes the other with the call dispatcher, state controller and config. Every later method
 * reads the same setting again and forwards registration, deregistration, call handling and
 * phonebook reset to the active control. HandleCall first moves itself onto the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Annotations;
using AgentClient.CrossCutting.Logger;
using DevExpress.LookAndFeel;

namespace AgentClient.App.Forms
{
    internal class FormCallReason : FormSettings
    {
        /// <summary>
        /// Left null by the private constructor, so the form must be built through the internal
        /// constructor before any method that reads the setting runs.
        /// </summary>
        readonly ConfigController configController;
        private CallReasonInput callReasonInput;
        private TimeDependantCallReasonsInput timeDependantCallReasonsInput;
        private DefaultLookAndFeel defaultLookAndFeel;
        private IContainer components = null;

        FormCallReason()
        {
            Logger.Debug(Logger.GetMyFullName());
            InitializeComponent();
            Text = Core.Resources.Captions.Codierung;
        }

        /// <summary>
        /// Sealing the forwarding override means the Text assignment in the constructor cannot
        /// reach an override in a derived class.
        /// </summary>
        [UsedImplicitly]
        public sealed override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        internal FormCallReason(IAcdCallDispatcher callDispatcher, Core.Acd.StateController stateController, ConfigController configController)
            : this()
        {
            this.configController = configController;
            if (configController.GetTimeDependantCallReasonUsed)
            {
                callReasonInput.Visible = false;
                timeDependantCallReasonsInput.Init(callDispatcher, stateController, configController);
                timeDependantCallReasonsInput.Visible = true;
            }
            else
            {
                // Only the plain call-reason grid is exposed to the inherited GridView property;
                // in time-dependant mode it stays unset here.
                GridView = callReasonInput.GridView;
                callReasonInput.Init(callDispatcher, stateController, configController);
                callReasonInput.Visible = true;
                timeDependantCallReasonsInput.Visible = false;
            }
        }

        public void RegisterEventHandler()
        {
            Logger.Debug(Logger.GetMyFullName());
            // The setting is read anew on each call, so registration and deregistration reach the
            // same control only while it is unchanged.
            if (configController.GetTimeDependantCallReasonUsed)
            {
                timeDependantCallReasonsInput.RegisterEventHandler();
            }
            else
            {
                callReasonInput.RegisterEventHandler();
            }
        }

        public void DeregisterEventHandler()
        {
            Logger.Debug(Logger.GetMyFullName());
            if (configController.GetTimeDependantCallReasonUsed)
            {
                timeDependantCallReasonsInput.DeregisterEventHandler();
            }
            else
            {
                callReasonInput.DeregisterEventHandler();
            }
        }

        public void HandleCall()
        {
            // Invoke blocks until the re-entered call has run on the thread that owns the form.
            if (InvokeRequired)
            {
                Invoke(new Action(HandleCall));
            }
            else
            {
                if (configController.GetTimeDependantCallReasonUsed)
                {
                    timeDependantCallReasonsInput.HandleCall();
                }
                else
                {
                    callReasonInput.HandleCall();
                }
            }
        }

        internal void ResetPhonebookEntries()
        {
            // Clears the stored call only in plain mode; in time-dependant mode this method does
            // nothing.
            if (!configController.GetTimeDependantCallReasonUsed)
                callReasonInput.callForReason = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(FormCallReason));
            timeDependantCallReasonsInput = new TimeDependantCallReasonsInput();
            callReasonInput = new CallReasonInput();
            defaultLookAndFeel = new DefaultLookAndFeel(components);
            SuspendLayout();
            // 
            // timeDependantCallReasonsInput
            // 
            timeDependantCallReasonsInput.BackColor = Color.FromArgb(245, 243, 240);
            resources.ApplyResources(timeDependantCallReasonsInput, "timeDependantCallReasonsInput");
            timeDependantCallReasonsInput.ForeColor = Color.Black;
            timeDependantCallReasonsInput.Name = "timeDependantCallReasonsInput";
            // 
            // callReasonInput
            // 
            callReasonInput.BackColor = SystemColors.Control;
            resources.ApplyResources(callReasonInput, "callReasonInput");
            callReasonInput.Name = "callReasonInput";
            // 
            // defaultLookAndFeel
            // 
            defaultLookAndFeel.LookAndFeel.SkinName = "AgentClient-Skin";
            // 
            // FormCallReason
            // 
            Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(callReasonInput);
            Controls.Add(timeDependantCallReasonsInput);
            Name = "FormCallReason";
            ResumeLayout(false);
        }
    }
}
