using System;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Shows the screen pictures the monitored agent sends; the supervisor's track bar scales
    /// them in percent. A null picture (transfer stopped) clears the view.
    /// </summary>
    internal partial class FormSupervisorVideoMonitoring : DockingDockContent
    {
        private readonly SupervisorControllerBase supervisorController;
        private Bitmap lastPicture;

        internal FormSupervisorVideoMonitoring(SupervisorControllerBase supervisorController)
        {
            InitializeComponent();
            Text = Captions.Screenmonitoring;
            this.supervisorController = supervisorController;
            supervisorController.AgentVideoEvent += HandleAgentVideoEvent;
        }

        internal void PictureScaleScroll(object sender, EventArgs e)
        {
            if (sender is TrackBar trackBar)
                supervisorController.PictureScalar = trackBar.Value;
            ShowPicture();
        }

        private void HandleAgentVideoEvent(object sender, BitmapEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => HandleAgentVideoEvent(sender, e)));
                return;
            }
            lastPicture = e.Bitmap;
            ShowPicture();
        }

        private void ShowPicture()
        {
            try
            {
                pictureBox.Image = lastPicture;
                if (lastPicture == null) return;
                var scalar = supervisorController.PictureScalar;
                pictureBox.Size = new Size(lastPicture.Width * scalar / 100, lastPicture.Height * scalar / 100);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            supervisorController.AgentVideoEvent -= HandleAgentVideoEvent;
            base.OnFormClosed(e);
        }
    }
}
