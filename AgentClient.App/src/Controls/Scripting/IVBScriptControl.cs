/*
 * Surface a script uses to build and drive a small form: it lays out a grid of columns and rows,
 * places named labels, text boxes, password boxes and buttons in cells by column and row, sets a
 * title and grid colour, reads and writes control text and properties by control name, and gets or
 * sets a session string.
 */
namespace AgentClient.App.Controls.Scripting
{
    public interface IVBScriptControl
    {    
        void SetGrid(int columnCount, int rowCount);
        void SetLabel(int column, int row, string name, string value);
        void SetTextBox(int column, int row, string name, string value);
        void SetPasswordBox(int column, int row, string name, string value);
        void SetButton(int column, int row, string name, string text, string methode);
        void SetText(string controlName, string text);
        void SetTitel(string titel);
        string GetText(string controlName);
        void SetGridColor(string color);

        void SetControlProperty(string controlName, string property, string value);
        
        string GetSessionString();
        void SetSessionString(string session);
    }
}
