/*
 * Collects the session's log entries in one in-memory list shared by all threads, and that list is
 * also the monitor every access locks on. The level methods and the TraceUserPressed overloads
 * build LogReport objects and hand them to Store, which drops invalid ones, mirrors each entry to
 * an optional live debug file and trims the middle of the list when it grows past ThresholdCount.
 * The export methods write entries through LogReport.ToString, so they come out AES-encrypted. The
 * file writers and chunked exports put a header line first that carries the AES key and IV,
 * encrypted with an embedded RSA public key.
 */
using AgentClient.CrossCutting.Helper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace AgentClient.CrossCutting.Logger
{
    public static class Logger
    {
        private const int HeadLines = 350; //if log entries of a session are removed these remain.

        /// <summary>
        /// Counts the trims left before CompletedRotated is raised again; it starts at 0, so the
        /// first trim raises the event.
        /// </summary>
        private static int rotationCount;

        /// <summary>
        /// While this is set, Store also writes each new entry to this file; SetLogFile opens it,
        /// and CloseDebugWriter or a failed write clears it.
        /// </summary>
        private static StreamWriter debugWriter;

        /// <summary>
        /// Raised by WriteOnDisk with a null sender, before the file is opened and before the lock
        /// is taken.
        /// </summary>
        public static event EventHandler SavingLog;

        /// <summary>
        /// Raised by Store while it holds the lock on the list, with the incoming entry as sender.
        /// A handler on that thread may log again because the monitor is re-entrant, while other
        /// threads wait until it returns.
        /// </summary>
        public static event EventHandler CompletedRotated;

        public static string ClientVersion { get; private set; }

        /// <summary>
        /// Number of retained log lines.
        /// </summary>
        public static int ThresholdCount = 20000;

        /// <summary>
        /// Number of Lines that remain after cleaning up because the <see cref="ThresholdCount"/> was reached.
        /// </summary>
        private static int MaxCount = (int)(ThresholdCount * 0.9);

        /// <summary>
        /// Unique ID that is contained in all logfiles.
        /// </summary>
        private const string EncryptionId = "4b650f7e-65b5-4f08-834a-bbf751e669a5";

        /// <summary>
        /// Besides holding the entries, this list is the monitor that every read and write in this
        /// class locks on. MaxCount above is computed from ThresholdCount at type initialization,
        /// which works because ThresholdCount is declared first; later changes to ThresholdCount do
        /// not update MaxCount.
        /// </summary>
        static readonly List<LogReport> logReports = new List<LogReport>();

        /// <summary>
        /// Sets the version used by LogFileName and creates the shared AES key and IV up front, so
        /// export headers written before any entry has been formatted still carry a key.
        /// </summary>
        public static void Initialize(string clientVersion)
        {
            ClientVersion = clientVersion;
            LogReport.InitializeEncryption();
        }

        /// <summary>
        /// Creates a new LogReport object from the given parameters.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="level">The level.</param>
        /// <param name="info">Clarifying additional text that discribes what the class was trying to do when it occured.</param>
        /// <returns>The instance of the LogReport.</returns>
        static LogReport CreateExceptionReport(Exception exception, LogReport.Levels level, string info)
        {
            // info must not be null; the optional-info ErrorException overload turns null into an
            // empty string, which selects the shorter format. The LogfileCodes value is passed
            // last, so its placeholder is {3} or {2}, and TargetSite is the method that threw.
            if (info.Length > 0)
            { return new LogReport("#{3} {0} failed: {1} (Info: {2})", level, exception.TargetSite, GetExceptionMessage(exception), info, LogfileCodes.Errors); }
            else
            { return new LogReport("#{2} {0} failed: {1}", level, exception.TargetSite, GetExceptionMessage(exception), LogfileCodes.Errors); }
        }

        /// <summary>
        /// Gets the whole message of an exception rekursively.
        /// </summary>
        /// <param name="e">The exception.</param>
        /// <returns></returns>
        static string GetExceptionMessage(Exception e)
        {
            // Each exception's full ToString text is followed by " InnerException: " and,
            // recursively, the text of its inner exception, down to the last one in the chain.
            string sMessage = e.ToString();
            if (e.InnerException != null)
            { sMessage += " InnerException: " + GetExceptionMessage(e.InnerException); }

            return sMessage;
        }

        #region Report

        /// <summary>
        /// Traces the user pressed.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="button">The button.</param>
        public static void TraceUserPressed(Control control, DataGridViewButtonColumn button)
        {
            try
            {
                // Every TraceUserPressed overload follows this pattern: a Trace entry with the
                // item's text, its name and the host control's name, prefixed by a code for the
                // kind of input, and an "unknown item" entry when the item is null. A null control
                // throws inside the try, and that exception is logged as an error instead of
                // reaching the UI handler.
                if (button != null)
                { Store(new LogReport("#{3} >> User pressed {0}-menuItem ({1}) on {2} <<", LogReport.Levels.Trace, button.Text, button.Name, control.Name, LogfileCodes.Debug_StatusCheck_UserInputEvent1)); }
                else
                { Store(new LogReport("#{1} >> User pressed unknown item on {0} <<", LogReport.Levels.Trace, control.Name, LogfileCodes.Debug_StatusCheck_UserInputEvent1)); }
            }
            catch (Exception error)
            {
                ErrorException(error);
            }
        }

        /// <summary>
        /// Traces the user pressed.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="menuItem">The menu item.</param>
        public static void TraceUserPressed(Control control, ToolStripItem menuItem)
        {
            try
            {
                if (menuItem != null)
                { Store(new LogReport("#{3} >> User pressed {0}-menuItem ({1}) on {2} <<", LogReport.Levels.Trace, menuItem.Text, menuItem.Name, control.Name, LogfileCodes.Debug_StatusCheck_UserInputNavigation1)); }
                else
                { Store(new LogReport("#{1} >> User pressed unknown item on {0} <<", LogReport.Levels.Trace, control.Name, LogfileCodes.Debug_StatusCheck_UserInputNavigation1)); }
            }
            catch (Exception error)
            {
                ErrorException(error);
            }
        }

        /// <summary>
        /// Traces the user pressed.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="button">The button.</param>
        public static void TraceUserPressed(Control control, Button button)
        {
            try
            {
                if (button != null)
                { Store(new LogReport("#{3} >> User pressed {0}-button ({1}) on {2} <<", LogReport.Levels.Trace, button.Text, button.Name, control.Name, LogfileCodes.Debug_StatusCheck_UserInputButton1)); }
                else
                { Store(new LogReport("#{1} >> User pressed unknown item on {0} <<", LogReport.Levels.Trace, control.Name, LogfileCodes.Debug_StatusCheck_UserInputButton1)); }
            }
            catch (Exception error)
            {
                ErrorException(error);
            }
        }

        /// <summary>
        /// Traces the user pressed.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="button">The button.</param>
        public static void TraceUserPressed(DevExpress.XtraEditors.XtraUserControl control, DevExpress.XtraBars.BarButtonItem button)
        {
            try
            {
                if (button != null)
                { Store(new LogReport("#{3} >> User pressed {0}-button ({1}) on {2} <<", LogReport.Levels.Trace, button.Caption, button.Name, control.Name, LogfileCodes.Debug_StatusCheck_UserInputButton1)); }
                else
                { Store(new LogReport("#{1} >> User pressed unknown item on {0} <<", LogReport.Levels.Trace, control.Name, LogfileCodes.Debug_StatusCheck_UserInputButton1)); }
            }
            catch (Exception error)
            {
                ErrorException(error);
            }
        }

        /// <summary>
        /// Traces the user pressed.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="button">The button.</param>
        public static void TraceUserPressed(Control control, DevExpress.XtraBars.BarListItem button)
        {
            try
            {
                if (button != null)
                { Store(new LogReport("#{3} >> User pressed {0}-button ({1}) on {2} <<", LogReport.Levels.Trace, button.Caption, button.Name, control.Name, LogfileCodes.Debug_StatusCheck_UserInputButton1)); }
                else
                { Store(new LogReport("#{1} >> User pressed unknown item on {0} <<", LogReport.Levels.Trace, control.Name, LogfileCodes.Debug_StatusCheck_UserInputButton1)); }
            }
            catch (Exception error)
            {
                ErrorException(error);
            }
        }

        /// <summary>
        /// Traces the user pressed.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="button">The button.</param>
        public static void TraceUserPressed(Control control, DevExpress.XtraBars.BarItem button)
        {
            try
            {
                // A BarButtonItem on a Form is routed, through these casts, to the
                // Form/BarButtonItem overload, so it is logged with caption and name rather than
                // through the generic text below.
                if (button is DevExpress.XtraBars.BarButtonItem && control is System.Windows.Forms.Form)
                { TraceUserPressed((System.Windows.Forms.Form)control, (DevExpress.XtraBars.BarButtonItem)button); return; }

                var text = string.Empty;
                // Parentheses in the caption become underscores, so a caption such as "Save
                // (Ctrl+S)" is logged as "Save _Ctrl+S_" and cannot nest inside the parentheses
                // around it in the entry.
                if (button != null)
                { text = button.Caption.Replace('(', '_'); text = text.Replace(')', '_'); }

                if (button != null)
                { Store(new LogReport("#{2} >> User pressed item ({0}) on {1} <<", LogReport.Levels.Trace, text, control.Name, LogfileCodes.Debug_StatusCheck_UserInputButton1)); }
                else
                { Store(new LogReport("#{1} >> User pressed unknown item on {0} <<", LogReport.Levels.Trace, control.Name, LogfileCodes.Debug_StatusCheck_UserInputButton1)); }
            }
            catch (Exception error)
            {
                ErrorException(error);
            }
        }

        public static void TraceUserPressed(Control control, DevExpress.XtraBars.BarCheckItem button)
        {
            try
            {
                if (button != null)
                { Store(new LogReport("#{3} >> User pressed {0}-button ({1}) on {2} <<", LogReport.Levels.Trace, button.Caption, button.Name, control.Name, LogfileCodes.Debug_StatusCheck_UserInputButton1)); }
                else
                { Store(new LogReport("#{1} >> User pressed unknown item on {0} <<", LogReport.Levels.Trace, control.Name, LogfileCodes.Debug_StatusCheck_UserInputButton1)); }
            }
            catch (Exception error)
            {
                ErrorException(error);
            }
        }

        public static void TraceUserPressed(System.Windows.Forms.Form control, DevExpress.XtraBars.BarButtonItem button)
        {
            try
            {
                if (button != null)
                { Store(new LogReport("#{3} >> User pressed {0}-button ({1}) on {2} <<", LogReport.Levels.Trace, button.Caption, button.Name, control.Name, LogfileCodes.Debug_StatusCheck_UserInputButton1)); }
                else
                { Store(new LogReport("#{1} >> User pressed unknown item on {0} <<", LogReport.Levels.Trace, control.Name, LogfileCodes.Debug_StatusCheck_UserInputButton1)); }
            }
            catch (Exception error)
            {
                ErrorException(error);
            }
        }

        public static void TraceUserPressed(System.Windows.Forms.Form control, DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit button)
        {
            try
            {
                // Only the first editor button's caption is logged; an editor without buttons
                // throws here and ends up in the catch below.
                if (button != null)
                { Store(new LogReport("#{3} >> User pressed {0}-button ({1}) on {2} <<", LogReport.Levels.Trace, button.Buttons[0].Caption, button.Name, control.Name, LogfileCodes.Debug_StatusCheck_UserInputButton1)); }
                else
                { Store(new LogReport("#{1} >> User pressed unknown item on {0} <<", LogReport.Levels.Trace, control.Name, LogfileCodes.Debug_StatusCheck_UserInputButton1)); }
            }
            catch (Exception error)
            {
                ErrorException(error);
            }
        }

        public static void TraceUserPressed(Control control, Control clickedControl)
        {
            try
            {
                if (clickedControl != null)
                { Store(new LogReport("#{3} >> User pressed {0} ({1}) on {2} <<", LogReport.Levels.Trace, clickedControl.Text, clickedControl.Name, control.Name, LogfileCodes.Debug_StatusCheck_UserInputControl1)); }
                else
                { Store(new LogReport("#{1} >> User pressed unknown item on {0} <<", LogReport.Levels.Trace, control.Name, LogfileCodes.Debug_StatusCheck_UserInputControl1)); }
            }
            catch (Exception error)
            {
                ErrorException(error);
            }
        }

        /// <summary>
        /// Traces the user pressed.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="args">The arguments.</param>
        public static void TraceUserPressed(Control control, KeyEventArgs args)
        {
            try
            {
                // KeyCode is formatted by its enum name, for example key=Enter.
                if (args != null)
                { Store(new LogReport("#{2} >> User pressed key={0} on {1} <<", LogReport.Levels.Trace, args.KeyCode, control.Name, LogfileCodes.Debug_StatusCheck_UserInputKeystroke1)); }
                else
                { Store(new LogReport("#{1} >> User pressed unknown item on {0} <<", LogReport.Levels.Trace, control.Name, LogfileCodes.Debug_StatusCheck_UserInputKeystroke1)); }
            }
            catch (Exception error)
            {
                ErrorException(error);
            }
        }

        /// <summary>
        /// Traces the user action.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="description">The description.</param>
        public static void TraceUserAction(Control control, string description)
        {
            try
            {
                // Here the code after # is the literal 105 and not a LogfileCodes member.
                Store(new LogReport("#{2} >> User action form/control={0}: {1} <<", LogReport.Levels.Trace, control.Name, description, 105));
            }
            catch (Exception error)
            {
                ErrorException(error);
            }
        }

        /// <summary>
        /// The single-string level methods store the text verbatim, so braces in it need no
        /// escaping; the params overloads format through StringHelper.SafeFormat.
        /// </summary>
        public static void Trace(string report)
        {
            Store(new LogReport(report, LogReport.Levels.Trace));
        }

        public static void Trace(string reportFormat, params object[] arg)
        {
            Store(new LogReport(reportFormat, LogReport.Levels.Trace, arg));
        }

        /// <summary>
        /// A method version of Trace with namespace and method information.
        /// </summary>
        /// <param name="report"></param>
        public static void TraceM(string reportFormat = "", params object[] arg)
        {
            // GetCallersFullName reads stack frame 2, which is the method that called TraceM, so
            // the entry starts like "MainForm.OnLoad: ". That name becomes part of the format
            // string passed on to Trace; DebugM, InfoM, WarnM, ErrorM and LogMessageBox work the
            // same way.
            Trace(string.Format("{0}: {1}", GetCallersFullName(), reportFormat), arg);
        }

        public static void Debug(string report)
        {
            Store(new LogReport(report, LogReport.Levels.Debug));
        }

        public static void Debug(string reportFormat, params object[] arg)
        {
            Store(new LogReport(reportFormat, LogReport.Levels.Debug, arg));
        }

        /// <summary>
        /// A method version of Debug with namespace and method information.
        /// </summary>
        /// <param name="report"></param>
        public static void DebugM(string reportFormat = "", params object[] arg)
        {
            Debug(string.Format("{0}: {1}", GetCallersFullName(), reportFormat), arg);
        }

        public static void Info(string report)
        {
            Store(new LogReport(report, LogReport.Levels.Info));
        }

        public static void Info(string reportFormat, params object[] arg)
        {
            Store(new LogReport(reportFormat, LogReport.Levels.Info, arg));
        }

        public static void InfoM(string reportFormat, params object[] arg)
        {
            Info(string.Format("{0}: {1}", GetCallersFullName(), reportFormat), arg);
        }

        public static void LogMessageBox(string text)
        {
            // Only the prefix passes through string.Format; the message text is appended
            // afterwards, so braces in it are kept literally, and its line breaks become spaces.
            Info(string.Format("{0}: MessageBox: ", GetCallersFullName()) + text.Replace(Environment.NewLine, " "));
        }

        public static void Warn(string report)
        {
            // The text goes in as the {1} argument and not as the format, so braces in it are
            // kept; the prefix is "#" plus the warnings code.
            Store(new LogReport("#{0} {1}", LogReport.Levels.Warn, LogfileCodes.Warnings, report));
        }

        public static void Warn(string reportFormat, params object[] args)
        {
            // Here the prefix is joined to the caller's format string, whose own placeholders keep
            // their indices against args.
            Store(new LogReport("#" + LogfileCodes.Warnings + " " + reportFormat, LogReport.Levels.Warn, args));
        }

        public static void WarnM(string reportFormat, params object[] arg)
        {
            Warn(string.Format("{0}: {1}", GetCallersFullName(), reportFormat), arg);
        }

        /// <summary>
        /// Use this method for errors and unhandled exceptions only!
        /// </summary>
        public static void Error(string report)
        {
            // As in Warn, the text is an argument rather than a format, and the prefix carries the
            // errors code.
            Store(new LogReport("#{0} {1}", LogReport.Levels.Error, LogfileCodes.Errors, report));
        }

        /// <summary>
        /// Use this method for errors and unhandled exceptions only!
        /// </summary>
        public static void Error(string reportFormat, params object[] args)
        {
            Store(new LogReport("#" + LogfileCodes.Errors + " " + reportFormat, LogReport.Levels.Error, args));
        }

        /// <summary>
        /// A method version of Error with namespace and method information.
        /// </summary>
        /// <param name="report"></param>
        public static void ErrorM(string reportFormat, params object[] arg)
        {
            Error(string.Format("{0}: {1}", GetCallersFullName(), reportFormat), arg);
        }

        public static void ErrorException(Exception exception, string info = null)
        {
            Store(CreateExceptionReport(exception, LogReport.Levels.Error, info == null ? string.Empty : info));
        }

        public static void ErrorException(string info, Exception exception)
        {
            Store(CreateExceptionReport(exception, LogReport.Levels.Error, info));
        }

        #endregion

        static void Store(LogReport logReport)
        {
            // Null reports, and reports whose constructor failed, are dropped silently.
            if (logReport == null || logReport.IsValid != true)
            { return; }

            // Monitor.Enter with the finally below is the long form of lock on the same list every
            // reader uses, so a store never interleaves with an export; exceptions raised inside
            // the try are swallowed and do not reach the caller.
            Monitor.Enter(logReports);
            try
            {
                // The entry reaches the live debug file before any trimming, so that file keeps
                // every entry even after the in-memory list drops some. A failed write closes the
                // file and ends mirroring until SetLogFile is called again.
                if (debugWriter != null)
                {
                    try
                    {
                        debugWriter.WriteLine(logReport.ToString());
                    }
                    catch (Exception)
                    {
                        CloseDebugWriter();
                    }
                }

                // With the defaults, MaxCount is 18000 and each trim removes 20000 - 18000 = 2000
                // entries. The check runs before the add, so the list first reaches 20001; the
                // next store removes indices 350 through 2349, then adds a marker and the new
                // entry, leaving 18003.
                if (logReports.Count > ThresholdCount)
                {
                    if (rotationCount <= 0)
                    {
                        if (CompletedRotated != null)
                        {
                            CompletedRotated(logReport, new EventArgs());
                        }
                        // 20000 / 2000 = 10, and the decrement below runs right away, so after the
                        // first trim the event fires again on the 11th, 21st and so on. That is
                        // once per 10 trims, about every 20000 removed entries.
                        rotationCount = ThresholdCount / (ThresholdCount - MaxCount);
                    }
                    logReports.RemoveRange(HeadLines, ThresholdCount - MaxCount);
                    // The marker is an ordinary Trace entry stamped with the current time and
                    // thread, reading "2000 LogEntrys Removed" with the defaults.
                    logReports.Add(new LogReport("{0} LogEntrys Removed", LogReport.Levels.Trace, ThresholdCount - MaxCount));
                    rotationCount--;
                }
                logReports.Add(logReport);
            }
            catch (Exception)
            { }
            finally
            {
                Monitor.Pulse(logReports);
                Monitor.Exit(logReports);
            }
        }

        public static string GetLastLogFileRows(int numberOfRows)
        {
            lock (logReports)
            {
                // A negative count is treated as 1, while 0 yields no entries; for 5 stored
                // entries and numberOfRows 3, indices 2 to 4 are returned.
                if (numberOfRows < 0)
                {
                    numberOfRows = 1;
                }

                var length = Math.Min(logReports.Count, numberOfRows);

                var startIndex = logReports.Count - length;
                var endIndex = logReports.Count;

                if (startIndex < 0)
                { startIndex = 0; }

                var sb = new StringBuilder();
                // The result starts with an empty line, each entry is encrypted, and no key header
                // is added.
                sb.AppendLine(string.Empty);
                

                for (int i = startIndex; i < endIndex; i++)
                { sb.AppendLine(logReports[i].ToString()); }

                Monitor.Pulse(logReports);
                return sb.ToString();
            }
        }


        public static void WriteOnDisk(string path)
        {
            if (SavingLog != null)
            { SavingLog(null, new EventArgs()); }

            // The writer is created before the lock is taken and overwrites an existing file. The
            // finally closes it even when writing fails, and the exception still reaches the
            // caller.
            StreamWriter sw = new StreamWriter(path);
            Monitor.Enter(logReports);
            try
            {
                // The header line holds EncryptionId and the RSA-encrypted AES key and IV; the
                // entries after it can only be decrypted with that key.
                sw.WriteLine("Encryption id:{0}:key:{1}", EncryptionId, EncryptAesKey());
                foreach (LogReport logReport in logReports)
                { sw.WriteLine(logReport.ToString()); }
            }
            finally
            {
                Monitor.Pulse(logReports);
                Monitor.Exit(logReports);
                sw.Close();
            }
        }


        public static string GetLogReports()
        {
            // The capacity estimates 30 characters per list slot; unlike WriteOnDisk, this text
            // has no key header.
            StringBuilder sb = new StringBuilder(logReports.Capacity * 30);
            Monitor.Enter(logReports);
            try
            {
                foreach (LogReport logReport in logReports)
                { sb.AppendLine(logReport.ToString()); }
            }
            finally
            {
                Monitor.Pulse(logReports);
                Monitor.Exit(logReports);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Gets entries of the log file.
        /// </summary>
        /// <param name="encrpyted">if set to <c>true</c> otherwise returns unencrypted entries.</param>
        /// <returns>Log file entries as string[].</returns>
        public static string[] GetLogReportsArray(bool encrpyted = true)
        {
            Monitor.Enter(logReports);
            // The array is sized after the lock is taken, so its length matches the list that the
            // loop reads.
            var ret = new string[logReports.Count];
            try
            {
                for (var i = 0; i < logReports.Count; i++)
                {
                    var logReport = logReports[i];
                    if (encrpyted)
                    { ret[i] = logReport.ToString(); }
                    else
                    { ret[i] = logReport.ToUnencryptedString(); }
                }
            }
            finally
            {
                Monitor.Pulse(logReports);
                Monitor.Exit(logReports);
            }
            return ret;
        }

        public static int Count
        {
            // Read without taking the lock on the list.
            get { return logReports.Count; }
        }

        private static void AppendAES(StringBuilder sb, char separator)
        {
            // Makes sure a key exists before it is RSA-encrypted; the header ends with the
            // separator, so it becomes the first record of the first chunk.
            LogReport.InitializeEncryption();
            sb.Append(string.Format("Encryption id:{0}:key:{1}{2}", EncryptionId, EncryptAesKey(), separator));
        }

        public static IEnumerable<string> GetLastXLogReports(int count, int portion, char separator)
        {
            Monitor.Enter(logReports);
            try
            {
                // This selects the last count entries. The start index is clamped to 0
                // when count exceeds the log size.
                var startIndex = logReports.Count - count;
                var endIndex = logReports.Count;

                if (startIndex < 0)
                { startIndex = 0; }

                if (endIndex > logReports.Count)
                { endIndex = logReports.Count; }

                // j counts entries since the last chunk was closed, and a chunk is closed only
                // when j exceeds portion, so each chunk holds portion + 1 entries. For portion 2
                // and 7 entries, the chunks hold 3, 3 and 1 entries, and the first also carries
                // the header.
                var j = 0;
                var sb = new StringBuilder();

                AppendAES(sb, separator);

                var ret = new List<string>();

                for (int i = startIndex; i < endIndex; i++)
                {
                    // Each record is the list index, a tab and the entry, with ReplaceSeparators
                    // flattening the plain-text exception form that ToString returns on failure.
                    // Because a tab inside the entry becomes <9>, the tab after the index is the
                    // only one left in a record.
                    sb.Append(string.Format("{0}\t{1}{2}", i, ReplaceSeparators(logReports[i].ToString()), separator));
                    j++;
                    if (j > portion)
                    {
                        ret.Add(sb.ToString());
                        sb = new StringBuilder();
                        j = 0;
                    }
                }
                // The last, possibly empty, builder is always added, so the result has at least
                // one element; with count 0 or less it contains only the header.
                ret.Add(sb.ToString());

                return ret;
            }
            finally
            {
                Monitor.Pulse(logReports);
                Monitor.Exit(logReports);
            }
        }

        public static IEnumerable<string> GetXyLogReports(int start, int stop, int portion, char separator)
        {
            Monitor.Enter(logReports);
            try
            {
                // start is inclusive and stop exclusive, and both are clamped to the list; a start
                // at or past stop yields only the header. The same chunking as in
                // GetLastXLogReports applies.
                var startIndex = start;
                var endIndex = stop;

                if (startIndex < 0)
                { startIndex = 0; }

                if (endIndex > logReports.Count)
                { endIndex = logReports.Count; }

                var j = 0;
                var sb = new StringBuilder(21474836);

                AppendAES(sb, separator);

                var ret = new List<string>();

                for (int i = startIndex; i < endIndex; i++)
                {
                    sb.Append(string.Format("{0}\t{1}{2}", i, ReplaceSeparators(logReports[i].ToString()), separator));
                    j++;
                    if (j > portion)
                    {
                        ret.Add(sb.ToString());
                        sb = new StringBuilder();
                        j = 0;
                    }
                }
                ret.Add(sb.ToString());

                return ret;
            }
            finally
            {
                Monitor.Pulse(logReports);
                Monitor.Exit(logReports);
            }
        }

        /// <summary>
        /// Gets the VoIp Logfile.
        /// </summary>
        public static IEnumerable<string> GetVoIpLogfile(int portionSize, char separator)
        {
            // The source file is copied to a second file in the temp folder and that copy is read;
            // if the source is missing the result is empty. These lines are not log entries, so
            // they are neither encrypted nor preceded by a header, and their numbering starts at
            // 0.
            var path = Path.GetTempPath() + @"\SIPVoipSDKLog.txt";
            var tempPath = Path.GetTempPath() + @"ClientVoipLogLogreader.txt";
            if (File.Exists(path))
            {
                File.Copy(path, tempPath, true);
                var str = File.ReadAllLines(tempPath);

                var j = 0;
                var sb = new StringBuilder();

                var ret = new List<string>();

                for (int i = 0; i < str.Count(); i++)
                {
                    sb.Append(string.Format("{0}\t{1}{2}", i, ReplaceSeparators(str[i]), separator));
                    j++;
                    if (j > portionSize)
                    {
                        ret.Add(sb.ToString());
                        sb = new StringBuilder();
                        j = 0;
                    }
                }
                ret.Add(sb.ToString());

                return ret;
            }
            return new string[] { };
        }

        /// <summary>
        /// Returns a string with ASCI control characters replaced by their name
        /// such as <1> <2> <3> to make them readable in the logs.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string ReplaceSeparators(string s)
        {
            // Characters 1 to 9 become <1> to <9>, tab included, and each Environment.NewLine
            // becomes a space, while a lone LF or CR is left as it is. For example, "a", char 1,
            // "b", tab, "c" becomes "a<1>b<9>c".
            return s.Replace(((char)0x01).ToString(), "<1>")
                .Replace(((char)0x02).ToString(), "<2>")
                .Replace(((char)0x03).ToString(), "<3>")
                .Replace(((char)0x04).ToString(), "<4>")
                .Replace(((char)0x05).ToString(), "<5>")
                .Replace(((char)0x06).ToString(), "<6>")
                .Replace(((char)0x07).ToString(), "<7>")
                .Replace(((char)0x08).ToString(), "<8>")
                .Replace(((char)0x09).ToString(), "<9>")
                .Replace(Environment.NewLine, " ")
                ;
        }

        #region Dialogs / Logfile

        /// <summary>
        /// Shows the save log dialog.
        /// </summary>
        /// <returns></returns>
        public static bool ShowSaveLogDialog(string exampleName)
        {
            bool isSaved = false;
            try
            {
                var dialog = new SaveFileDialog { Filter = "Logfiles (*.log)|*.log", FileName = exampleName };

                // Returns true only when the user confirmed and WriteOnDisk finished; a failure is
                // logged and gives false.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Logger.WriteOnDisk(dialog.FileName);
                    isSaved = true;
                }
            }
            catch (Exception exception)
            {
                ErrorException(exception);
            }
            return isSaved;
        }



        /// <summary>
        /// Shows the save debug log dialog.
        /// </summary>
        /// <returns></returns>
        public static bool ShowWriteDebugLogDialog(string exampleName)
        {
            bool ret = false;
            try
            {
                // The suggested name gets a "_debug" suffix; on confirmation all current entries
                // are written and later ones follow live.
                var dialog = new SaveFileDialog { Filter = "Logfiles (*.log)|*.log", FileName = exampleName + "_debug" };
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SetLogFile(dialog.FileName);
                    ret = true;
                }
            }
            catch (Exception exception)
            {
                ErrorException(exception);
            }
            return ret;
        }

        public static void SetLogFile(string fileName)
        {
            CloseDebugWriter();
            // The file is set up under the monitor Store writes under, so its key line and the old
            // data come before any new entry.
            Monitor.Enter(logReports);
            try
            {
                // A new StreamWriter overwrites the file, and AutoFlush puts each mirrored entry
                // on disk as soon as Store writes it. If opening fails, debugWriter stays null and
                // the exception reaches the caller.
                debugWriter = new StreamWriter(fileName);
                debugWriter.AutoFlush = true;

                //Write old data
                debugWriter.WriteLine("Encryption id:{0}:key:{1}", EncryptionId, EncryptAesKey());
                foreach (LogReport logReport in logReports)
                { debugWriter.WriteLine(logReport.ToString()); }
            }
            finally
            {
                Monitor.Pulse(logReports);
                Monitor.Exit(logReports);
            }
        }

        static void CloseDebugWriter()
        {
            //Close old logfile
            if (debugWriter != null)
            {
                // Setting the field to null is what stops Store from mirroring.
                debugWriter.Flush();
                debugWriter.Close();
                debugWriter.Dispose();
                debugWriter = null;
            }
        }

        #endregion

        #region Method info

        /// <summary>
        /// Gets the the full name with namezpace and method name of the calling method from the current object.
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string GetMyFullName(object t = null)
        {
            string ret = "unbekannt";
            try
            {
                // Frame 1 is the method that called GetMyFullName. When t is given, its hash code
                // is right-aligned to 8 characters as an instance id, as in "  123456
                // MainForm.Load". The id is dropped when the method has no declaring type, and any
                // exception leaves the fixed fallback text.
                var mb = new StackTrace().GetFrame(1).GetMethod();
                string instanceId = string.Empty;
                if (t != null)
                {
                    instanceId = string.Format("{0,8} ", t.GetHashCode());
                }
                if (mb.DeclaringType != null)
                {
                    ret = instanceId + mb.DeclaringType.Name;
                }
                ret += ".";
                ret += mb.Name;
            }
            catch { }
            return ret;
        }

        private static string GetCallersFullName()
        {
            string ret = "unbekannt";
            try
            {
                // Frame 2 skips this method and the logging wrapper that called it; with no
                // declaring type, the result is the fallback text, a dot and the method name.
                var mb = new StackTrace().GetFrame(2).GetMethod();
                if (mb.DeclaringType != null)
                {
                    ret = mb.DeclaringType.Name;
                }
                ret += ".";
                ret += mb.Name;
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// Logs the application dir.
        /// </summary>
        public static void LogApplicationDir()
        {
            string startupPath = Application.StartupPath;
            Debug("StartupPath: '{0}'", startupPath);

            try
            {
                string currentDirectory = System.IO.Directory.GetCurrentDirectory();
                // The comparison is exact and case-sensitive, so paths that differ only in letter
                // case or a trailing backslash also give a warning.
                if (!startupPath.Equals(currentDirectory))
                {
                    Warn("CurrentDirectory differs from StartupPath. CurrentDirectory: '{0}'", currentDirectory);
                }
            }
            catch (Exception error)
            {
                ErrorException(error);
            }
        }

        /// <summary>
        /// Returns a string with the stack trace.
        /// </summary>
        /// <returns>string with the stack trace.</returns>
        public static string LogCallStack()
        {
            string ret = string.Empty;
            MethodBase mb = null;

            try
            {
                ret = "Stacktrace:";
                // The chain starts with LogCallStack itself as frame 0, for example "Stacktrace:
                // ---> Logger.LogCallStack ---> MainForm.OnLoad". On an exception, the part built
                // so far is still traced and returned.
                var frames = new StackTrace().GetFrames();
                foreach (StackFrame sf in frames)
                {
                    mb = sf.GetMethod();
                    ret += " ---> ";
                    if (mb.DeclaringType != null)
                    {
                        ret += mb.DeclaringType.Name;
                        ret += ".";
                    }
                    ret += mb.Name;
                }
            }
            catch { }

            Trace(ret);

            return ret;

        }

        /// <summary>
        /// Each run of line breaks collapses into a single replacement, so "a\r\n\r\nb" becomes
        /// "a&lt;13&gt;b".
        /// </summary>
        public static string replaceNewlineChars(string text, string replacement = "<13>")
        {
            // Either the platform uses CRLF (Windows) or CR or LF.
            return Regex.Replace(text, @"(\r\n|\r|\n)+", replacement);
        }


        #endregion

        #region Process

        /// <summary>
        /// Creates text for logging Windows process start.
        /// </summary>
        /// <param name="pi"></param>
        /// <returns>string containing a log message</returns>
        public static string CreateProcessInfoMessage(ProcessStartInfo pi)
        {
            // Only builds the text and does not log it; for FileName "cmd.exe" and Arguments "/c
            // dir", the result is Starting Windows process. Command: 'cmd.exe /c dir'.
            string ret = "Starting Windows process. Command: '";
            ret += pi.FileName;
            if (!string.IsNullOrEmpty(pi.Arguments))
            {
                ret += " ";
                ret += pi.Arguments;
            }
            ret += "'";
            return ret;
        }

        #endregion

        #region Encrpytion

        private static int AES_KEY_BITS = 256;
        /// <summary>
        /// Key bytes followed by IV bytes, 32 + 16 = 48 for a 256-bit AES key. It is filled by
        /// CreateAes and is null until that has run, in which case EncryptAesKey returns an
        /// exception message in place of the key.
        /// </summary>
        private static byte[] aesKeyIv = null;

        /// <summary>
        /// Public key only: it can encrypt the AES key for the headers, but reading them requires
        /// the matching private key, which this code never loads.
        /// </summary>
        private const string xmlPubRsaKey = @"<RSAKeyValue><Modulus>qm4sWq4ZI/lyR/1yIou7xC7dKH3C4Sckof/uVV5OBp1iUJC6DJD1FjtX9ZdJUjQCZ3i27TbnCdX+9R4+HIj41a8YRtXeKyumi7ywt8xSmLwjir649jGs+kXW2LISDvugAjhKy/C+z+8gIoP/myGnwC3rTZ8S7aj+F0arAxAs5V/rTYfsvMZb4WtpdPMuYDGGcb6IbtsO3c2wtP+GTZQ7vvXCeRO/kcgwpRIMyXX55YAzvwjSKDKF2HjayYPjVM+ed/hmXsm/Ed83mLsB0KKirxhd264tvn8kbtSN4AijIuR7dZidh8zI17FcFsgcef57gdVySwqVi8j5WC4mbty4dwk0ncX2Avs7ZL0zGb72CWRKsD49YjXj1cWktNOeOej+XpLXEbf9e6Ae46pnOHWcgJBXMEfXU2PeKwfCv5BwRFPZMBmSk8tycsOdRT6y1QKTFL6HakhmP1IBO731qdqgCaZGdedrDnsHmo4+Qu91xsYja/0uVOG5</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        public static Aes CreateAes()
        {
            // CBC with PKCS7 padding, and GenerateKey and GenerateIV give a random key and IV.
            // Each call overwrites aesKeyIv, so headers describe the most recently created key.
            var aes = new AesCryptoServiceProvider
            {
                KeySize = AES_KEY_BITS,
                Padding = PaddingMode.PKCS7,
                Mode = CipherMode.CBC
            };

            aes.GenerateKey();
            aes.GenerateIV();

            aesKeyIv = new byte[aes.Key.Length + aes.IV.Length];
            Array.Copy(aes.Key, aesKeyIv, aes.Key.Length);
            Array.Copy(aes.IV, 0, aesKeyIv, aes.Key.Length, aes.IV.Length);

            return aes;
        }

        public static string EncryptStringWithAes(string data, Aes aes)
        {
            string base64 = string.Empty;
            var aesData = Encoding.UTF8.GetBytes(data);
            // Every entry is encrypted from scratch with the same key and IV, so each line can be
            // decrypted on its own. FlushFinalBlock writes the padded last block before the stream
            // is read; a 60-byte UTF-8 input becomes 64 bytes and 88 Base64 characters.
            var encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

            using (var msEncrypt = new MemoryStream())
            {
                using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    csEncrypt.Write(aesData, 0, aesData.Length);
                    csEncrypt.FlushFinalBlock();
                    base64 = Convert.ToBase64String(msEncrypt.ToArray());
                }
            }

            return base64;
        }

        private static string EncryptAesKey()
        {
            string ret = string.Empty;
            RSACryptoServiceProvider rsaServiceProv = new RSACryptoServiceProvider();
            // FromXmlString runs outside the try, so a failure there reaches the caller; a failed
            // Encrypt puts its message text in the header in place of the key.
            rsaServiceProv.FromXmlString(Logger.xmlPubRsaKey);
            try
            {
                ret = Convert.ToBase64String(rsaServiceProv.Encrypt(aesKeyIv, RSAEncryptionPadding.Pkcs1));
            }
            catch (Exception e)
            {
                ret = e.Message;
            }
            return ret;
        }
        #endregion

        #region LogfileName

        /// <summary>
        /// Func to generate log file name with AgentID, KId.
        /// </summary>
        /// <param name="agentId">AgentID as int</param>
        /// <param name="kId">KId as int</param>
        /// <returns>Formatted log file name as string.</returns>
        public static string LogFileName(int agentId, int kId, string dateTimeString = "")
        {
            // The name is built by prefixing and ends up as kId_date_agentId_ClientVersion. A zero
            // id is left out, ids are zero-padded to 5 and 6 digits, and without dateTimeString
            // today's date is used as yyyyMMdd. For agentId 42, kId 7 and dateTimeString "S", the
            // result is "00007_S_000042_" followed by ClientVersion, with no extension added.
            string logfiles = ClientVersion;
            if (agentId != 0)
            {
                logfiles = agentId.ToString("000000") + "_" + logfiles;
            }
            if (string.IsNullOrEmpty(dateTimeString))
            {
                logfiles = DateTime.Now.ToString("yyyyMMdd") + "_" + logfiles;
            }
            else
            {
                logfiles = dateTimeString + "_" + logfiles;
            }
            if (kId != 0)
            {
                logfiles = kId.ToString("00000") + "_" + logfiles;
            }
            return logfiles;
        }
    }
    #endregion
}
