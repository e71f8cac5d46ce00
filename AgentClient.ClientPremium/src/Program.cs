/*
 * Starts the desktop agent client. Main builds startup info from the command-line arguments and
 * passes it to RunClient. RunClient either lets the protocol handler take the launch and returns,
 * or it sets up skins, exception logging, the splash screen and the UI culture, then runs the
 * application context with an internal softphone. The exception handlers are attached at the start
 * of RunClient and detached in its finally block, so they log only while the message loop runs.
 */
namespace AgentClient.ClientPremium
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Security;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using AgentClient.App;
    using AgentClient.App.Forms;
    using AgentClient.Core.Resources;
    using AgentClient.CrossCutting.Logger;
    using AgentClient.Softphone;
    using DevExpress.Skins;
    using DevExpress.XtraEditors;
    using DevExpress.XtraSplashScreen;
    using AgentClient.CrossCutting.SoftphoneInterface;

    public static class Program
    {
        static AgentClientContext agentClientContext;

        /// <summary>
        ///     This is the main entry point for the application
        /// </summary>
        [STAThread]

        public static void Main(string[] args)
        {
            // Any exception from parsing the arguments or from RunClient, including the one
            // RunClient rethrows, is logged here and Main returns.
            try { RunClient(StartUpInfoHelper.GetStartUpInfo(args)); }
            catch (Exception ex) { Logger.ErrorException(ex); }
        }

        static void RunClient(StartUpInfo info)
        {
            try
            {
                // When the handler reports the launch as handled, no window is shown and the
                // process ends.
                if (WinProtocolHandler.HandleProtocolDatas(info))
                    return;

                SkinManager.EnableFormSkins();
                SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.AgentClient).Assembly);

                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                Application.ThreadException += Application_ThreadException;
                // CatchException sends UI-thread exceptions to Application.ThreadException instead
                // of ending the process, and WinForms accepts this mode only before any window
                // exists, so it precedes the splash screen.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                TaskScheduler.UnobservedTaskException += HandleUnobservedTaskException;

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                SplashScreenManager.ShowForm(typeof(StartScreen));

                // The culture is fixed before the caption on the next statement is read, so that
                // text resolves in the chosen language.
                GetCurrentCulture();

                AgentClientApplicationInfo agentClientApplicationInfo = AgentClientContext.CreateAgentClientApplicationInfo(
                    Captions.Professional_Client_VoIP,
                    Assembly.GetExecutingAssembly().GetName().Version, 
                    info);

                var softphone = new InternalSoftphone(agentClientApplicationInfo.Version);

                agentClientContext =
                    new AgentClientContext(agentClientApplicationInfo, softphone);

                // Blocks on the message loop until the context ends the application.
                Application.Run(agentClientContext);

                // The Chromium engine serves every browser of the process, so it is shut down
                // once, on this thread, after the last window has closed.
                CefSharp.Cef.Shutdown();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.ToString());
                // Rethrowing keeps the original stack trace for the log entry written in Main.
                throw;
            }
            finally
            {
                AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
                Application.ThreadException -= Application_ThreadException;
                TaskScheduler.UnobservedTaskException -= HandleUnobservedTaskException;
            }
        }

        static void HandleUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            Logger.ErrorException(e.Exception);
            // The stack trace is written again as a separate info entry after the error entry.
            Logger.InfoM(e.Exception.StackTrace);
        }

        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logger.ErrorException(e.Exception);
        }

        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        static void CurrentDomain_FirstChanceException(object sender, FirstChanceExceptionEventArgs e)
        {
            Logger.ErrorException(e.Exception);
        }

        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var exception = e.ExceptionObject as Exception;
            // ExceptionObject need not derive from Exception, for example when non-CLS code
            // throws; in that case only its type and the terminating flag are logged.
            if (exception != null)
            {
                Logger.ErrorException(exception);
                return;
            }

            Logger.Error("UnhandledException. IsTerminating = " + e.IsTerminating + " Type: " + e.ExceptionObject.GetType());
        }

        private static void GetCurrentCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

            // For example, a UI culture of fr-CA gives "fr" and is kept, while it-IT gives "it"
            // and is replaced by neutral English. CurrentCulture, which controls number and date
            // formatting, is left unchanged.
            if (culture.TwoLetterISOLanguageName.Equals("de") || culture.TwoLetterISOLanguageName.Equals("en") || culture.TwoLetterISOLanguageName.Equals("fr"))
                return;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
        }
    }
}
