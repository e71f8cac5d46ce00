/*
 * Settings form that hosts a StandingDataControl. The only way to create it is the internal
 * constructor, which hands the control a call dispatcher, phone book controller, call handler and
 * EMS controller. The private constructor it chains to builds the layout, sets the caption,
 * exposes the control's grid as GridView and installs the DevExpress localizers. Unlike the phone
 * book and call history forms, it has no preload step and never sets IsPreLoaded. Event
 * registration is passed on to the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.Core.Ums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Forms
{
    internal class FormStandingData : FormSettings
    {
        private Controls.StandingDataControl standingDataControl;
        private IContainer components = null;

        #region Construction and Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="FormStandingData"/> class.
        /// </summary>
        private FormStandingData()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

            InitializeComponent();

            Text = Core.Resources.Captions.Stammdaten;

            GridView = standingDataControl.GridView;
            // Replaces the process-wide DevExpress grid and editor localizers, just as
            // FormPhoneBook does.
            DevExpress.XtraGrid.Localization.GridLocalizer.Active = new Resources.DevExpressGridLocalizer();
            DevExpress.XtraEditors.Controls.Localizer.Active = new Resources.DevExpressLocalizer();
        }

        /// <summary>
        /// Sealing this pass-through override keeps the Text assignment in the constructor from
        /// dispatching to an override in a subclass.
        /// </summary>
        public sealed override string Text { get { return base.Text; } set { base.Text = value; } }

        internal FormStandingData(IAcdCallDispatcher callDispatcher, PhoneBookController phoneBookController, IMakeCall makeCall, EmsController emsController)
            : this()
        {
            // Runs after the private constructor, so standingDataControl already exists here.
            standingDataControl.Init(callDispatcher, phoneBookController, makeCall, emsController);
        }

        #endregion Construction and Initialization



        #region RegisterEventHandler

        public void RegisterEventHandler()
        {
            // Clears any earlier registration before registering again, so a second call starts
            // from the same state as the first.
            DeregisterEventHandler();
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                                             MethodBase.GetCurrentMethod().Name,
                                             153);
            standingDataControl.RegisterEventHandler();
        }

        public void DeregisterEventHandler()
        {
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name,
                                               153);
            standingDataControl.DeregisterEventHandler();
        }

        #endregion RegisterEventHandler

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStandingData));
            this.standingDataControl = new AgentClient.App.Controls.StandingDataControl();
            this.SuspendLayout();
            // 
            // standingDataControl
            // 
            resources.ApplyResources(this.standingDataControl, "standingDataControl");
            this.standingDataControl.Name = "standingDataControl";
            // 
            // FormStandingData
            // 
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.standingDataControl);
            this.DoubleBuffered = true;
            this.Name = "FormStandingData";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
