/*
 * Settings form that hosts a PhoneBookControl and uses the same two-step setup. The parameterless
 * constructor builds the layout, exposes the control's grid as GridView, sets the caption,
 * installs localizers for the DevExpress grid and editors, and marks the form preloaded.
 * InitPreloadForm then binds the phone book controller and state controller, routes focused-row
 * changes to the control and clears IsPreLoaded. Resetting entries and registering events are
 * passed straight on to the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Forms
{
    internal class FormPhoneBook : FormSettings
    {
        private Controls.PhoneBookControl phoneBookControl;
        private IContainer components = null;

        #region Construction and Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="FormPhoneBook"/> class.
        /// </summary>
        public FormPhoneBook()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

            InitializeComponent();

            GridView = phoneBookControl.GridView;

            Text = Core.Resources.Captions.Telefonbuch;

            // Localizer.Active is static DevExpress state, so building this form changes the texts
            // of every grid and editor in the process, not just this one.
            DevExpress.XtraGrid.Localization.GridLocalizer.Active = new Resources.DevExpressGridLocalizer();
            DevExpress.XtraEditors.Controls.Localizer.Active = new Resources.DevExpressLocalizer();
            IsPreLoaded = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormPhoneBook"/> class.
        /// </summary>
        internal FormPhoneBook(PhoneBookController phoneBookController, Core.Acd.StateController stateController)
            : this()
        {
            InitPreloadForm(phoneBookController, stateController);
        }

        internal void InitPreloadForm(PhoneBookController phoneBookController, Core.Acd.StateController stateController)
        {
            phoneBookControl.Init(phoneBookController, stateController, false);
            // Subscribed here, not in the constructor, so a form that is still preloaded ignores
            // row focus. Calling InitPreloadForm twice adds the handler twice, and the control
            // then sees each row change twice.
            GridView.FocusedRowChanged += phoneBookControl.HandleFocusedRowChanged;
            IsPreLoaded = false;
        }

        #endregion Construction and Initialization

        internal void ResetPhonebookEntries()
        {
            phoneBookControl.ResetPhonebookEntries();
        }

        #region RegisterEventHandler

        public void RegisterEventHandler()
        {
            // Clearing first keeps repeated registrations from stacking, as far as the control's
            // Deregister undoes its Register.
            DeregisterEventHandler();
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                                             MethodBase.GetCurrentMethod().Name,
                                             153);
            phoneBookControl.RegisterEventHandler();
        }

        public void DeregisterEventHandler()
        {
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name,
                                                 153);
            // Can also be called on its own to detach the control's handlers.
            phoneBookControl.DeregisterEventHandler();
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPhoneBook));
            this.phoneBookControl = new AgentClient.App.Controls.PhoneBookControl();
            this.SuspendLayout();
            // 
            // phoneBookControl
            // 
            resources.ApplyResources(this.phoneBookControl, "phoneBookControl");
            this.phoneBookControl.BackColor = System.Drawing.Color.FromArgb(211, 217, 222);
            this.phoneBookControl.MakeCallIsPossible = false;
            this.phoneBookControl.Name = "phoneBookControl";
            // 
            // FormPhoneBook
            // 
            this.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("FormPhoneBook.Appearance.ForeColor")));
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.phoneBookControl);
            this.DoubleBuffered = true;
            this.Name = "FormPhoneBook";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
