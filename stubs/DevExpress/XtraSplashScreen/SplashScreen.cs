// Stands in for DevExpress: a splash form and the manager that shows and closes it.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashScreen;

public class SplashScreen : XtraForm
{
    public SplashScreen()
    {
        this.FormBorderStyle = FormBorderStyle.None;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.ShowInTaskbar = false;
    }

    /// <summary>Receives what SplashScreenManager.SendCommand sends.</summary>
    public virtual void ProcessCommand(Enum cmd, object arg)
    {
    }
}

public class SplashScreenManager
{
    private readonly Form form;

    private SplashScreenManager(Form form)
    {
        this.form = form;
    }

    /// <summary>The manager of the splash form shown last, or null before one was shown.</summary>
    public static SplashScreenManager Default { get; private set; }

    public bool IsSplashFormVisible => !this.form.IsDisposed && this.form.Visible;

    /// <summary>Creates a form of formType and shows it until CloseForm.</summary>
    public static void ShowForm(Type formType)
    {
        CloseForm();
        var form = (Form)Activator.CreateInstance(formType);
        Default = new SplashScreenManager(form);
        form.Show();
        form.Refresh();
    }

    public static void CloseForm()
    {
        if (Default != null && !Default.form.IsDisposed)
        {
            Default.form.Close();
            Default.form.Dispose();
        }
    }

    public void SendCommand(Enum cmd, object arg) => (this.form as SplashScreen)?.ProcessCommand(cmd, arg);
}
