/*
 * Exposes script-facing calls to COM and forwards each one to the IVBScriptControl set through
 * MainObject. Until a target is set, every call does nothing, and GetText and GetSessionString
 * return an empty string.
 */
using System.Runtime.InteropServices;

namespace AgentClient.App.Controls.Scripting
{
    [ComVisible(true)]
    public class ClientVBScriptControl : IVBScriptControl
    {
        /// <summary>
        /// Target of all forwarded calls. It may stay null, and every method checks for that before
        /// use.
        /// </summary>
        private IVBScriptControl mainControl;

        /// <summary>
        /// Write-only. Replacing it redirects later calls, and setting null turns them back into
        /// no-ops.
        /// </summary>
        public IVBScriptControl MainObject
        {
            set { mainControl = value; }
        }

        /// <summary>
        /// Column and row counts pass through unchanged, with no range check at this level.
        /// </summary>
        public void SetGrid(int columnCount, int rowCount)
        {
            if (mainControl != null)
                mainControl.SetGrid(columnCount, rowCount);
        }

        public void SetLabel(int column, int row, string name, string value)
        {
            if (mainControl != null)
                mainControl.SetLabel(column, row, name, value);
        }

        public void SetTextBox(int column, int row, string name, string value)
        {
            if (mainControl != null)
                mainControl.SetTextBox(column, row, name, value);
        }

        public void SetPasswordBox(int column, int row, string name, string value)
        {
            if (mainControl != null)
                mainControl.SetPasswordBox(column, row, name, value);
        }

        public void SetButton(int column, int row, string name, string text, string methode)
        {
            if (mainControl != null)
                mainControl.SetButton(column, row, name, text, methode);
        }

        public void SetText(string controlName, string text)
        {
            if (mainControl != null)
                mainControl.SetText(controlName, text);
        }

        public void SetGridColor(string color)
        {
            if (mainControl != null)
                mainControl.SetGridColor(color);
        }

        public void SetControlProperty(string controlName, string property, string value)
        {
            if (mainControl != null)
                mainControl.SetControlProperty(controlName, property, value);
        }

        public string GetText(string controlName)
        {
            // The empty default is returned only when no target is set; whatever the target
            // returns, null included, is passed back unchanged.
            var text = string.Empty;

            if (mainControl != null)
                text = mainControl.GetText(controlName);

            return text;
        }

        public string GetSessionString()
        {
            // Same fallback as GetText, written as one conditional expression.
            return mainControl != null ? mainControl.GetSessionString() : string.Empty;
        }

        public void SetSessionString(string session)
        {
            if (mainControl != null)
                mainControl.SetSessionString(session);
        }

        public void SetTitel(string titel)
        {
            if (mainControl != null)
                mainControl.SetTitel(titel);
        }
    }
}
