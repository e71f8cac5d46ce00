/*
 * Hosts a CallPickListControl in a settings form and ties the control's periodic requery to the
 * form's visibility. The public constructor chains to the private one, which builds the layout,
 * sets the caption, exposes the control's grid view and subscribes handlers. Only after that does
 * it initialize the control with the ACD session. Showing the form starts a requery unless a
 * Bestandssuche is active, and hiding it stops the requery. Handler setup and teardown log
 * exceptions instead of throwing them.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.Core.BindingListView;
using AgentClient.Core.Session;
using AgentClient.CrossCutting.Logger;
using DevExpress.Utils;

namespace AgentClient.App.Forms
{
    public class FormCallPickList : FormSettings, IDisposable
    {
        private CallPickListControl callPickListControl;
        private IContainer components = null;

        FormCallPickList()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            InitializeComponent();
            Text = Core.Resources.Captions.PickContact;

            // Exposes the embedded control's grid view through the inherited GridView property.
            GridView = callPickListControl.GridView;

            RegisterEventHandler();
        }

        /// <summary>
        /// Init runs only after the private constructor has created the control and registered its
        /// handlers.
        /// </summary>
        public FormCallPickList(AcdSession acdSession) : this()
        {
            callPickListControl.Init(acdSession);
        }

        internal void RegisterEventHandler()
        {
            try
            {
                // Removing first keeps repeated registration from subscribing HandleVisibleChanged
                // twice; removing a handler that is not attached has no effect.
                DeregisterEventHandler();
                Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 153);

                VisibleChanged += HandleVisibleChanged;

                callPickListControl.RegisterEventHandler();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        internal void DeregisterEventHandler()
        {
            try
            {
                Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 153);

                VisibleChanged -= HandleVisibleChanged;

                // The null-conditional lets teardown run even when the control has not been
                // created.
                callPickListControl?.DeregisterEventHandler();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        internal void StopRequery()
        {
            callPickListControl.StopRequery();
        }

        public string MigrateGridViewSettings(string original)
        {
            return callPickListControl.MigrateGridViewSettings(original);
        }

        void HandleVisibleChanged(object sender, EventArgs e)
        {
            try
            {
                Logger.Debug("{0}.{1}, to {2}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, Visible);

                if (Visible)
                {
                    // A requery is started on show only while no Bestandssuche is active, whereas
                    // hiding always stops it.
                    if (!callPickListControl.IsBestandssucheActive)
                    {
                        callPickListControl.StartRequery();
                    }
                }
                else
                {
                    callPickListControl.StopRequery();
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Detaches handlers, then runs the base disposal; the components are released by the Dispose(bool) override.
        /// </summary>
        public void Dispose()
        {
            // Because the class lists IDisposable again, calls made through that interface land
            // here rather than on the base Dispose.
            DeregisterEventHandler();
            base.Dispose();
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
            var resources = new ComponentResourceManager(typeof(FormCallPickList));
            callPickListControl = new CallPickListControl();
            SuspendLayout();
            // 
            // callPickListControl
            // 
            resources.ApplyResources(callPickListControl, "callPickListControl");
            callPickListControl.Name = "callPickListControl";
            // 
            // FormCallPickList
            // 
            resources.ApplyResources(this, "$this");
            Appearance.FontSizeDelta = (int)resources.GetObject("FormCallPickList.Appearance.FontSizeDelta");
            Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("FormCallPickList.Appearance.FontStyleDelta");
            Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("FormCallPickList.Appearance.GradientMode");
            Appearance.Image = (System.Drawing.Image)resources.GetObject("FormCallPickList.Appearance.Image");
            Appearance.Options.UseFont = true;
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(callPickListControl);
            Name = "FormCallPickList";
            ResumeLayout(false);
        }
    }
}
