/*
 * Launches files and URLs on behalf of the client, gated by regular expressions. A configurable
 * validation filter, which can be loaded per customer from the registry, is checked alongside a
 * fixed HTTP filter built from the default pattern. Open requests go through CreateProcessInfo and
 * Process.Start. Any other operation is passed to rundll32 with url.dll's FileProtocolHandler.
 * Results are returned as int codes, where 0 means success and the negative ErrorCodes mark
 * failures; an exit code of a process that has already finished is passed through.
 * ExecuteInOwnThread runs the Open path on a thread-pool thread and drops its result.
 */
namespace AgentClient.Core.Common.ShellExecute
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Threading;

    using AgentClient.CrossCutting.DllImports;
    using AgentClient.CrossCutting.Helper;
    using AgentClient.CrossCutting.Logger;

    public class ShellExecuteCaller
    {
        private const string HTTP_Request_FILTER_REG_ENTRY = "Request_Filter";
        /// <summary>
        /// Case-insensitive default pattern that accepts targets beginning with "http:", "https:"
        /// or "cherwellclient:".
        /// </summary>
        private const string HTTP_Request_FILTER_DEFAULT = "^(https?|cherwellclient):";
     
        /// <summary>
        /// The pattern text, kept for logging; validationFilter is the compiled form, and the
        /// Filter setter updates both together.
        /// </summary>
        private string filter;
        private Regex validationFilter;
        /// <summary>
        /// Always built from the default pattern, so http, https and cherwellclient targets keep
        /// passing even when the validation filter is replaced.
        /// </summary>
        private Regex httpFilter;

        public ShellExecuteCaller()
        {
            filter = HTTP_Request_FILTER_DEFAULT;
            validationFilter = new Regex(filter, RegexOptions.IgnoreCase);
            httpFilter = new Regex(HTTP_Request_FILTER_DEFAULT, RegexOptions.IgnoreCase);
        }
        
        public string Filter
        {
            get { return this.filter; }
            set
            {
                // Null or empty values are ignored, keeping the previous filter. An invalid
                // pattern makes the Regex constructor throw after the filter text has already been
                // assigned.
                if (!string.IsNullOrEmpty(value))
                {
                    this.filter = value;
                    this.validationFilter = new Regex(this.filter, RegexOptions.IgnoreCase);
                }
            }
        }

        public void SetFilter(int customerId)
        {
            try
            {
                // The registry entry is looked up under the customer id as text, with the default
                // pattern passed as the fallback.
                var filter = RegistryHelper.LoadLocalRegistryValue(HTTP_Request_FILTER_REG_ENTRY, customerId.ToString(), HTTP_Request_FILTER_DEFAULT);

                Logger.TraceM("Load RequestFilter for '{0}': '{1}'", customerId, filter);
                this.Filter = filter;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
                // Any failure, including an invalid pattern that the Filter setter rejects, leaves
                // the default pattern in place.
                this.Filter = HTTP_Request_FILTER_DEFAULT;
            }
        }

        public int Execute(ShellExecuteCall executeCall)
        {
            int result;
            // Open goes through Process.Start, which applies its own filter checks inside
            // CreateProcessInfo. Every other operation is checked here before calling rundll32.
            if (executeCall.Operation == Enums.ShellExecuteOperation.Open)
            {
                result = this.ShellExecute(executeCall);
            }
            else
            {
                if (string.IsNullOrEmpty(executeCall.File))
                {
                    return (int)ErrorCodes.ERROR_PATH_NOT_FOUND;
                }

                var allowed = this.validationFilter.IsMatch(executeCall.File) || this.httpFilter.IsMatch(executeCall.File);
                Logger.TraceM("Check command '{0}' with Regex:'{1} result:'{2}'", executeCall.File, filter, allowed);
                if (!allowed)
                {
                    return (int)ErrorCodes.ERROR_INVALID_FUNCTION;
                }

                // The operation enum's name is used as the shell verb string.
                result = ShellExecute(executeCall.Operation.ToString(), executeCall.File, executeCall.Directory, (int)executeCall.ShowCmd);
            }

            return result;
        }

        public void ExecuteInOwnThread(ShellExecuteCall executeCall)
        {
            var parameters = new Tuple<ShellExecuteCaller, ShellExecuteCall>(this, executeCall);
            // The caller and the call travel together in a Tuple because the callback is static
            // and receives a single state object.
            ThreadPool.QueueUserWorkItem(new WaitCallback(ExecuteInThreadInternal), parameters);
        }

        /// <summary>
        /// Runs on a thread-pool thread. Exceptions are logged here because nothing would observe
        /// them otherwise, and the result code is discarded.
        /// </summary>
        private static void ExecuteInThreadInternal(object state)
        {
            try
            {
                var call = state as Tuple<ShellExecuteCaller, ShellExecuteCall>;
                if (call != null)
                {
                    Logger.Trace("CallUrlLocal {0}", call.Item2.ToString());
                    call.Item1.ShellExecute(call.Item2);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Returns null when neither filter matches the file, and the private ShellExecute reports
        /// that as ERROR_INVALID_FUNCTION. HTTP targets are started as-is. Other matching targets
        /// are split into a program and arguments at '?'.
        /// </summary>
        public ProcessStartInfo CreateProcessInfo(ShellExecuteCall command)
        {
            DirectoryInfo directoryInfo;
            ProcessStartInfo psi = null;
            var testFile = command.File;

            try
            {
                if (!String.IsNullOrEmpty(command?.Directory))
                {
                    directoryInfo = new DirectoryInfo(command.Directory);
                }
                else
                {
                    directoryInfo = null;
                }
            }
            catch
            {
                // An invalid directory string, such as one with illegal path characters, makes
                // DirectoryInfo throw; it is then treated as no directory.
                directoryInfo = null;
            }
            
            var showMessage = this.validationFilter.IsMatch(testFile);
            var http = this.httpFilter.IsMatch(testFile);
            Logger.TraceM("Check command '{0}' with Regex:'{1} result:'{2}' isHttp:'{3}'", testFile, filter, showMessage, http);
            if (showMessage || http)
            {
                if (http)
                {
                    //for http simple start with processStartInfo.FileName without any parameters
                    psi = new ProcessStartInfo(command.File);
                }
                else
                {
                    //for others start with filename - getting from command.File
                    //and with arguments - transformed from command.File
                    var parts = command.File.Split('?');
                    // Only the part before the first '?' is the program, and getArguments reads
                    // only the segment after it. For "myapp:open?id=5&mode=x" this gives the file
                    // "myapp:open" and the arguments "id5 modex".
                    var filename = parts[0];
                    psi = new ProcessStartInfo(filename);
                    psi.Arguments = getArguments(parts);
                    psi.UseShellExecute = true;//if no EXE/bat/scrypt/etc. was specified
                    // The working directory is set only when the directory actually exists, so an
                    // absent one leaves the process default.
                    if (directoryInfo != null && directoryInfo.Exists)
                    {
                        psi.WorkingDirectory = directoryInfo.FullName;
                    }
                }
            }

            return psi;
        }
        
        private static int ShellExecute(string operation, string file, string directory, int showCmd)
        {
            // The file is handed to rundll32 url.dll,FileProtocolHandler, so the system's protocol
            // or file association decides what opens it. The file is appended to the arguments
            // without quoting.
            var param = string.Format("url.dll,FileProtocolHandler {0}", file);
            return DllImportShell32.ShellExecute(DllImportUser32.GetDesktopWindow(), operation, "rundll32.exe", param, directory, showCmd);
        }

        /// <summary>
        /// Returns ERROR_PATH_NOT_FOUND for an empty file and ERROR_INVALID_FUNCTION when the
        /// filters reject it or no process object comes back. Any exception is logged and returned
        /// as ERROR_FILE_NOT_FOUND.
        /// </summary>
        private int ShellExecute(ShellExecuteCall command)
        {
            try
            {
                if (string.IsNullOrEmpty(command.File))
                    return (int)ErrorCodes.ERROR_PATH_NOT_FOUND;
                
                var psi = CreateProcessInfo(command);
                if (psi != null)
                {
                    Logger.Info(Logger.CreateProcessInfoMessage(psi));
                    var p = Process.Start(psi);
                    if (p != null)
                    {
                        // The exit code is only read if the process has already finished; a
                        // process that is still running counts as success.
                        return p.HasExited ? p.ExitCode : (int)ErrorCodes.ERROR_SUCCESS;
                    }
                }
                return (int)ErrorCodes.ERROR_INVALID_FUNCTION;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                return (int) ErrorCodes.ERROR_FILE_NOT_FOUND;
            }
        }

        /// <summary>
        /// Turns "key1=value1&amp;key2=value2" into "key1value1 key2value2": '&amp;' becomes a
        /// space and '=' is removed. With no '?' segment, the result is an empty string.
        /// </summary>
        private static string getArguments(string[] parts)
        {
            var arguments = string.Empty;
            if (parts.Length > 1)
            {
                //there are other params in url - ex. ?key1=value1&key2=value2
                arguments = parts[1];
                arguments = arguments.Replace("?", " ");
                arguments = arguments.Replace("&", " ");
                arguments = arguments.Replace("=", string.Empty);
            }
            return arguments;
        }

        /// <summary>
        /// Success is 0 and failures are negative; ShellExecute from shell32 returns its own
        /// values, which Execute passes on unchanged.
        /// </summary>
        private enum ErrorCodes
        {
            ERROR_SUCCESS = 0,
            ERROR_INVALID_FUNCTION = -1,
            ERROR_FILE_NOT_FOUND = -2,
            ERROR_PATH_NOT_FOUND = -3
        } 
    }
}
