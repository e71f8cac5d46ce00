using System;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.App.Controls.Scripting;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Session;
using AgentClient.CrossCutting.Logger;
using AgentClient.App.Controls;
using MSScriptControl;
using Label = System.Windows.Forms.Label;
using TextBox = System.Windows.Forms.TextBox;
using Button = System.Windows.Forms.Button;
using DevExpress.XtraEditors;
using System.Drawing;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Initialisiert ein neues VBScript Forum zur Anzeige in einem VBScript
    /// </summary>
    public partial class FormClientVBScript : DockingDockContent, IVBScriptControl
    {

        #region private Felder
        /// <summary>
        /// One script engine per panel; every script added by RunScript shares its global state and
        /// the VBForm object.
        /// </summary>
        private readonly ScriptControlClass sc;
        private AcdSession session;
        #endregion

        #region Konstruktor, Destruktor
        /// <summary>
        /// Standartkonstruktor
        /// </summary>
        /// <param name="session"></param>
        public FormClientVBScript(AcdSession session)
        {
            InitializeComponent();
            sc = new ScriptControlClass();
            sc.Language = "VBScript";
            sc.AllowUI= true;

            this.session = session;

            session.StateController.ExtendedAgentStateChanged += StateController_ExtendedAgentStateChanged;
            Disposed += (s, e) => session.StateController.ExtendedAgentStateChanged -= StateController_ExtendedAgentStateChanged;
                        

            ClientVBScriptControl cvsc = new ClientVBScriptControl();
            cvsc.MainObject = this;
            // The third argument exposes the members of VBForm as global names, so scripts can
            // call them without a prefix.
            sc.AddObject("VBForm", cvsc, true);

            tableLayoutPanel1.Padding = new Padding(10);
        }

        /// <summary>
        /// Destruktor der Klasse
        /// </summary>
        ~FormClientVBScript()
        {
            // The session outlives this form and its subscription keeps the form alive, so the
            // handler is removed when the form is disposed; removing it here again does no harm.
            if (session != null)
                session.StateController.ExtendedAgentStateChanged -= StateController_ExtendedAgentStateChanged;
        }
        #endregion

        #region Public functions
        

        /// <summary>
        /// Setzt das Grid im VBScript.
        /// Das Grid ist wie im C# TableLayoutPanel
        /// </summary>
        /// <param name="columnCount">Anzahl der spalten</param>
        /// <param name="rowCount">Anzahl der Zeilen</param>
        public void SetGrid(int columnCount, int rowCount)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<int, int>(SetGrid), new object[] { columnCount, rowCount });
                    return;
                }

                // All controls and row and column styles are dropped, so a script must rebuild the
                // whole grid after calling SetGrid.
                tableLayoutPanel1.Controls.Clear();
                tableLayoutPanel1.RowStyles.Clear();
                tableLayoutPanel1.ColumnStyles.Clear();


                // The counts are set to zero before the new values so the layout starts from an
                // empty grid; every row gets AutoSize and columns get no style.
                tableLayoutPanel1.RowCount = 0;
                tableLayoutPanel1.ColumnCount = 0;
                tableLayoutPanel1.RowStyles.Clear();
                tableLayoutPanel1.ColumnCount = columnCount;
                tableLayoutPanel1.RowCount = rowCount;

                for (int i = 0; i < rowCount; i++)
                    tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Setzt die BackgroundColor des Grids
        /// </summary>
        /// <param name="color">die gewünschte Hintergrundfarbe</param>
        public void SetGridColor(string color)
        {

            // The colour must be a named static Color property such as Red; any other name makes
            // the lookup fail and throws to the script, as there is no catch here.
            tableLayoutPanel1.BackColor = (Color)TryToConvert(typeof(Color), color);
        }

        /// <summary>
        /// Führt ein VBScript aus
        /// </summary>
        /// <param name="script">auszuführendes VBScript</param>
        public void RunScript(string script)
        {
            try
            {
                // AddCode runs the top-level statements right away and keeps the procedures for
                // later ExecuteStatement calls; a script error is logged and shown to the agent.
                sc.AddCode(script);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
                MessageBox.Show(exception.Message);
            }
        }


        /// <summary>
        /// Setzt ein Label im Grid
        /// </summary>
        /// <param name="column">Spalte</param>
        /// <param name="row">Zeile</param>
        /// <param name="name">Name des Labels</param>
        /// <param name="value">Die Beschriftung des Labels</param>
        public void SetLabel(int column, int row, string name, string value)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<int, int, string, string>(SetLabel), new object[] { column, row, name, value });
                    return;
                }

                // The label takes its text's width; at the default 100 pixels Mono's wider fonts wrapped a line away.
                Label myLabel = new Label { AutoSize = true };

                myLabel.Text = value;

                SetControl(myLabel, column, row, name);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }

        }

        /// <summary>
        /// Setzt eine Textbox im Grid
        /// </summary>
        /// <param name="column">Spalte</param>
        /// <param name="row">Zeile</param>
        /// <param name="name">Name der Textbox</param>
        /// <param name="value">Die Beschriftung der Textbox</param>
        public void SetTextBox(int column, int row, string name, string value)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<int, int, string, string>(SetTextBox), new object[] { column, row, name, value });
                    return;
                }

                TextBox myTextbox = new TextBox();
                myTextbox.Text = value;
                SetControl(myTextbox, column, row, name);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Setzt eine Passwortbox im Grid
        /// </summary>
        /// <param name="column">Spalte</param>
        /// <param name="row">Zeile</param>
        /// <param name="name">Name der Passwortbox</param>
        /// <param name="value">Die Beschriftung der Passwortbox</param>
        public void SetPasswordBox(int column, int row, string name, string value)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<int, int, string, string>(SetPasswordBox), new object[] { column, row, name, value });
                    return;
                }

                TextBox myTextbox = new TextBox();
                myTextbox.UseSystemPasswordChar = true;
                myTextbox.Text = value;
                SetControl(myTextbox, column, row, name);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Setzt ein Button im Grid
        /// </summary>
        /// <param name="column">Spalte</param>
        /// <param name="row">Zeile</param>
        /// <param name="name">Name des Buttons</param>
        /// <param name="text"></param>
        /// <param name="methode"></param>
        public void SetButton(int column, int row, string name, string text, string methode)
        {
            try
            {
                // Unlike the other setters this runs without marshalling, so it must be called on
                // the UI thread.
                Button myButton = new Button();
                SetControl(myButton, column, row, name);
                myButton.Click += button_Click;
                myButton.Text = text;
                // The Tag holds the VBScript statement run when the button is clicked.
                myButton.Tag = methode;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Setzt den Text eines beliebigen Controls im Grid
        /// </summary>
        /// <param name="controlName">Name des entsprechenden Controls</param>
        /// <param name="text">Setzt einen Text in ein entsprechendes Element im Grid</param>
        public void SetText(string controlName, string text)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<string, string>(SetText), new object[] { controlName, text });
                    return;
                }
                if (tableLayoutPanel1.Controls.ContainsKey(controlName))
                {
                    tableLayoutPanel1.Controls[controlName].Text = text;
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Read text from a control on the grid
        /// </summary>
        /// <param name="controlName">the controlname that should be readed</param>
        /// <returns>the text in the control</returns>
        public string GetText(string controlName)
        {

            try
            {
                string text=string.Empty;
                // An unknown name gives an empty string, not an error.
                if (tableLayoutPanel1.Controls.ContainsKey(controlName))
                {
                    text=tableLayoutPanel1.Controls[controlName].Text;
                }

                return text;
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
                return "";
            }

        }

        #endregion

        #region Events
        private void StateController_ExtendedAgentStateChanged(object sender, ExtendedStateEventArgs e)
        {
            try
            {
                // Quotes in the number are doubled to keep the VBScript string literal intact; a
                // missing number becomes an empty string.
                if (session.CallController.CurrentCall != null)
                    sc.ExecuteStatement("SetPhoneNumber \"" +
                                        (session.CallController.CurrentCall.CallPartyInformation.Phonenumber ?? string.Empty).Replace("\"", "\"\"") + "\"");
            }
            catch (Exception exep)
            {
                Logger.ErrorException(exep);
            }
            // The two calls are guarded separately so a script without SetPhoneNumber still
            // receives SetCallState.
            try
            {
                // The state is passed by its enum name through format F, so scripts compare names,
                // not numbers.
                sc.ExecuteStatement("SetCallState \"" + e.NewState.Value.ToString("F") + "\"");
            }
            catch (Exception exep)
            {
                Logger.ErrorException(exep);
            }
        }
        #endregion

        #region private functions
        private void button_Click(object sender, EventArgs e)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<object, EventArgs>(button_Click), new object[] { sender, e });
                    return;
                }
                Control control = (Control)sender;
                sc.ExecuteStatement((string)control.Tag);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
                MessageBox.Show(exception.Message);
            }

        }

        private void SetControl(Control control, int column, int row, string name)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<Control, int, int, string>(SetControl), new object[] { control, column, row, name });
                    return;
                }
                control.Name = name;

                // An existing control with the same name is replaced, so each name occurs at most
                // once in the grid; the loop stops after the first removal because the collection
                // was changed.
                foreach (Control c in tableLayoutPanel1.Controls)
                {
                    if (c.Name != name) continue;
                    tableLayoutPanel1.Controls.Remove(c);
                    break;
                }

                tableLayoutPanel1.Controls.Add(control, column, row);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Setzt den Text eines beliebigen Controls im Grid
        /// </summary>
        /// <param name="controlName">Name des entsprechenden Controls</param>
        /// <param name="property">Setzt einen Text in ein entsprechendes Element im Grid</param>
        /// <param name="value">Setzt einen Text in ein entsprechendes Element im Grid</param>
        public void SetControlProperty(string controlName, string property, string value)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<string, string, string>(SetControlProperty), controlName, property, value);
                    return;
                }

                if (!tableLayoutPanel1.Controls.ContainsKey(controlName)) return;

                Control c = tableLayoutPanel1.Controls[controlName];

                Type myType = c.GetType();
                PropertyInfo myPropInfo = myType.GetProperty(property);
                // The property must exist under this exact case-sensitive name; otherwise
                // myPropInfo is null and the resulting exception is only logged.
                myPropInfo.SetValue(c, TryToConvert(myPropInfo.PropertyType, value), null);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Only string, int, bool, double and Color are converted; other types give null, which
        /// fails for value-type properties.
        /// </summary>
        private object TryToConvert(Type convertType, string value)
        {
            if (convertType == typeof(string)) return value;

            if (convertType == typeof(int)) return Convert.ToInt32(value);

            if (convertType == typeof(bool)) return Convert.ToBoolean(value);

            if (convertType == typeof(double)) return Convert.ToDouble(value);

            if (convertType != typeof(Color)) return null;

            PropertyInfo p = typeof(Color).GetProperty(value, BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static);
            return (Color)(p.GetValue(null, null));
        }

        public string GetSessionString()
        {
            return session.ScriptSession;
        }
        public void SetSessionString(string session)
        {
            this.session.ScriptSession = session;
        }

        public void SetTitel(string titel)
        {
            Text = titel;
        }

        #endregion
    }
}
