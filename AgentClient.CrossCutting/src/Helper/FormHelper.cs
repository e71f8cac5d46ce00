namespace AgentClient.CrossCutting.Helper
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using AgentClient.CrossCutting.DllImports;

    public static class FormHelper
    {
        private const uint ScClose = 0xF060;
        private const uint MfByCommand = 0x0;
        private const uint MfGrayed = 0x1;

        /// <summary>
        /// Enables or greys the close entry of the form's system menu, and with it the X button.
        /// Outside Windows there is no system menu and nothing changes.
        /// </summary>
        public static void EnableCloseButton(Form form, bool enable)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }

            var menu = DllImportUser32.GetSystemMenu(form.Handle, false);
            DllImportUser32.EnableMenuItem(menu, ScClose, MfByCommand | (enable ? 0 : MfGrayed));
        }

        /// <summary>
        /// True where one screen's working area holds the whole rectangle.
        /// </summary>
        public static bool IsFormOnScreen(Rectangle bounds)
        {
            return Screen.AllScreens.Any(screen => screen.WorkingArea.Contains(bounds));
        }
    }
}
