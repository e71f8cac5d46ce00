/*
 * Talks to a local named-pipe server over two pipes derived from the server name: it reads from
 * the "Out" pipe and writes to the "In" pipe. A background thread started by the constructor
 * loops, opening a fresh connection each pass, reading one line and raising MessageReceived with
 * it. Each send runs on its own short-lived thread with its own connection. If connections keep
 * failing while the server pipe is reported closed, the reader stops and raises
 * RequestSessenChanged. Close stops the loop and disposes the streams.
 */
using System;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using System.Text;
using System.IO.Pipes;

using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core
{
    public class PipeClient
    {
        #region Fields (4) 

        /// <summary>
        /// Current reader stream, replaced on every pass of the loop; Close disposes it.
        /// </summary>
        private NamedPipeClientStream pipeClientIn;
        /// <summary>
        /// Read by the reader loop only between passes. It is cleared by Close or after repeated
        /// failures.
        /// </summary>
        private bool runThread;

        private readonly string serverName;
        private readonly Thread clientThread;

        #endregion Fields 

        #region Properties (1) 

        public event EventHandler<StringEventArgs> MessageReceived;
        public event EventHandler RequestSessenChanged;

        #endregion Properties 

        #region Constructors (1) 
        /// <summary>
        /// Delegates to PipeServer.PipeIsOpen; the reader loop uses it to decide whether the server
        /// is gone.
        /// </summary>
        public static bool PipeIsOpen(string pipeName)
        {
            return PipeServer.PipeIsOpen(pipeName);
        }
        /// <summary>
        /// Any time a new PipeClient is created, a communication thread is 
        /// also created with StartPipeClient as its target. Upon 
        /// construction of this object, the client connects to the specified 
        /// server and begins listening for messages.
        /// </summary>
        public PipeClient(string serverName)
        {
            this.serverName = serverName;
            runThread = true;

            // 1 Reader
            clientThread = new Thread(StartPipeClient);
            clientThread.Start();
        }

        #endregion Constructors 

        #region Methods (6) 
        /// <summary>
        /// Stream of the most recent send, kept so Close can dispose it.
        /// </summary>
        private NamedPipeClientStream pipeClient;
        public void SendSimpleMessage(PipeSimpleMessage message)
        {
            Send(message.GetMessage());
        }
    public void SendState(PipeMessage message)
        {
            Send(message.GetMessage());
        }

        /// <summary>
        /// Returns at once, and the message goes out on a new thread. That thread connects with a
        /// one-second timeout and writes the message as one UTF-8 line. It then waits until the
        /// other end has read the bytes and disposes the connection. A failed or timed-out
        /// connection is logged, and the message is dropped.
        /// </summary>
        private void Send(string message)

        {// wait for connection
            try
            {
                Thread sendState = new Thread(send =>
                {
                    try
                    {
                        var client = new NamedPipeClientStream(".", serverName + "In", PipeDirection.Out, PipeOptions.Asynchronous, TokenImpersonationLevel.Anonymous);
                        pipeClient = client;

                        client.Connect(1000);

                        if (true == client.IsConnected)
                        {
                            Logger.Debug("Send ClientMessage:{0}", message);
                            var data = Encoding.UTF8.GetBytes(message + Environment.NewLine);
                            client.Write(data, 0, data.Length);
                            client.WaitForPipeDrain();
                            client.Flush();
                            client.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorException(ex);
                    }
                });
                sendState.Start();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        /// <summary>
        /// Reader loop: each pass connects with a one-second timeout, reads a single line, and
        /// raises MessageReceived for non-empty text. A failed pass increments a counter and sleeps
        /// 500 ms. Successful reads do not reset that counter, so the failures it counts need not
        /// be consecutive.
        /// </summary>
        private void StartPipeClient()
        {
            int maxtryConnectWithoutAgent = 0;
            int maxTryConnectionWithAgent = 0;
            while (runThread)
            {
                try
                {
                    //
                    // Open the named pipe.
                    //
                    pipeClientIn = new NamedPipeClientStream(
                    ".", serverName + "Out", PipeDirection.In, PipeOptions.Asynchronous, TokenImpersonationLevel.Impersonation);

                    // After every 11 failed passes the server pipe is checked. Five checks in a
                    // row that find it closed end the loop and raise RequestSessenChanged, which
                    // takes at least 55 failed passes. A check that finds it open restarts the
                    // count of closed checks. Without a handler attached, the check never runs.
                    if (maxtryConnectWithoutAgent > 10 && RequestSessenChanged != null)
                    {
                        maxtryConnectWithoutAgent = 0;
                        if (!PipeIsOpen(serverName))
                            maxTryConnectionWithAgent++;
                        else
                            maxTryConnectionWithAgent = 0;
                        if (maxTryConnectionWithAgent > 4)
                        {
                            maxTryConnectionWithAgent = 0;
                            runThread = false;
                            RequestSessenChanged.DynamicInvoke(this, EventArgs.Empty);
                            return;
                        }
                    }
                    pipeClientIn.Connect(1000);

                    if (pipeClientIn.IsConnected)
                    {
                        // Disposing the reader also disposes the pipe stream, so each pass closes
                        // its connection after one line.
                        using (StreamReader sr = new StreamReader(pipeClientIn))
                        {
                            string message = sr.ReadLine();
                            if (MessageReceived != null && !string.IsNullOrEmpty(message))
                            {
                                Logger.Debug("PipeMessage Client received {0}", message);
                                MessageReceived(this, new StringEventArgs(message));
                            }
                        }
                    }
                }

                catch (Exception)
                {
                    // ignore end of client to break end after timeout
                    maxtryConnectWithoutAgent++;
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// Stops the loop after its current pass, detaches both event handlers, and disposes the
        /// reader stream and the last send stream. Errors while disposing are logged and do not
        /// stop the remaining steps. Afterwards it blocks the caller for about 1.4 s.
        /// </summary>
        public void Close()
        {
            runThread = false;
            try
            {
                if (pipeClientIn != null)
                {
                    if (pipeClientIn.IsConnected)
                    {
                        pipeClientIn.Flush();
                    }
                    this.MessageReceived = null;
                    this.RequestSessenChanged = null;
                    pipeClientIn.Dispose();
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            try
            {
                if (this.pipeClient != null)
                {
                    if (this.pipeClient.IsConnected)
                    {
                        this.pipeClient.Flush();
                    }

                    this.pipeClient.Dispose();
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            try
            {
                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                Thread.Sleep(1000);
            }
            Thread.Sleep(400);
        }
        #endregion Methods 
    }
}
