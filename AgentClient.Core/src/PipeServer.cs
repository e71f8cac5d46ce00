using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core
{
    /// <summary>
    /// Listens on the pipe named serverName + "In" for one inbound line at a time and serves a
    /// single outbound message per SendState call on serverName + "Out".
    /// </summary>
    public class PipeServer
    {
        private NamedPipeServerStream pipeServerIn;
        private NamedPipeServerStream pipeServerOut;

        private bool runThread;
        private readonly string serverName;
        private PipeMessage sendMessage;
        private readonly Thread serverThread;

        public event EventHandler<StringEventArgs> MessageReceived;

        private static bool hasMessageToSend;

        /// <summary>
        /// Checks for an existing pipe named pipeName + "In" through its path under the local pipe
        /// namespace, or, under Mono, its listening socket "CoreFxPipe_" + name in the temp folder;
        /// any failure is logged and reported as false.
        /// </summary>
        public static bool PipeIsOpen(string pipeName)
        {
            bool result = false;
            try
            {
                string pipePath = "\\\\.\\pipe\\" + pipeName + "In";
                // A process that ended without closing its pipe leaves the socket file behind, so
                // only a socket a process listens on (/proc/net/unix) counts.
                string socketPath = Path.Combine(Path.GetTempPath(), "CoreFxPipe_" + pipeName + "In");
                result = File.Exists(pipePath) || File.Exists(socketPath) && File.ReadAllText("/proc/net/unix").Contains(" " + socketPath + "\n");
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
            return result;    
        }

        public PipeServer(string serverName)
        {
            // PipeIsOpen appends "In" itself, so this probes for serverName + "In". When it
            // returns early, serverName stays null and no listener thread starts.
            if (PipeIsOpen(serverName)) return;
            this.serverName = serverName;
            runThread = true;
            try
            {
                serverThread = new Thread(StartPipeServer);
                serverThread.Start();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Replaces any previous inbound stream and starts an asynchronous wait. PipeConnected
        /// calls this again after each message, so only one client is served per connection.
        /// </summary>
        private void StartPipeServer()
        {
            try
            {
                try
                {
                    if (pipeServerIn != null)
                    {
                        if (pipeServerIn.IsConnected)
                        {
                            pipeServerIn.Flush();
                            pipeServerIn.Disconnect();
                        }
                        pipeServerIn.Dispose();
                    }
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
                // maxNumberOfServerInstances is 1, so creating this stream fails while the old
                // instance with the same name still exists; that is why the old one is disposed
                // first.
                pipeServerIn = new NamedPipeServerStream(serverName + "In",
                                                        PipeDirection.InOut,
                                                        1,
                                                        PipeTransmissionMode.Byte,
                                                        PipeOptions.Asynchronous);
                pipeServerIn.BeginWaitForConnection(PipeConnected, null);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                // After a failure, retries every 500 ms by recursing until Close clears runThread,
                // so each retry adds a stack frame.
                Thread.Sleep(500);
                if (runThread)
                    StartPipeServer();
            }
        }

        /// <summary>
        /// Completion callback for the outbound pipe. It writes one line holding sendMessage and
        /// then closes the stream, so each connection receives exactly one message.
        /// </summary>
        private void PipeSend(IAsyncResult ar)
        {
            NamedPipeServerStream out_stream = null;

            try
            {
                if (ar.IsCompleted)
                {
                    out_stream = ar.AsyncState as NamedPipeServerStream;
                    if (out_stream != null)
                    {
                        out_stream.EndWaitForConnection(ar);
                        // The newline terminates the message for readers that read line by line,
                        // such as the ReadLine used on the inbound side.
                        byte[] buffer = Encoding.UTF8.GetBytes(sendMessage.GetMessage() + Environment.NewLine);

                        if (out_stream.IsConnected)
                        {
                            Logger.Debug("Send ServerMessage:{0}", sendMessage.GetMessage());
                            out_stream.Write(buffer, 0, buffer.Length);
                            out_stream.WaitForPipeDrain();
                            out_stream.Flush();
                            out_stream.Close();
                            out_stream.Dispose();
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged while the stream is still connected or when the connection
                // never got a stream; once the peer has disconnected, errors are dropped.
                if (out_stream?.IsConnected ?? true)
                {
                    Logger.ErrorException(e);
                }
            }
            finally
            {
                // Always release the flag, so we can use it for the next message.
                hasMessageToSend = false;
            }
        }

        /// <summary>
        /// Reads only the first line of each connection and then restarts the listener, which
        /// disposes this stream together with anything left unread.
        /// </summary>
        private void PipeConnected(IAsyncResult ar)
        {
            if (pipeServerIn != null)
            {
                try
                {
                    var sr = new StreamReader(pipeServerIn);

                    if (ar.IsCompleted && runThread)
                    {
                        pipeServerIn.EndWaitForConnection(ar);

                        //message is read in 
                        string message = sr.ReadLine();
                        if (MessageReceived != null && message != null)
                        {
                            Logger.Debug("PipeMessage Server received {0}", message);
                            MessageReceived(this, new StringEventArgs(message));
                        }
                    }
                    //listen next
                    if (runThread)
                    {
                        StartPipeServer();
                    }                
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                    if (runThread)
                    {
                        StartPipeServer();
                    }
                }                
            }
        }

        /// <summary>
        /// Only one outbound message can be pending. A call made while one is pending is dropped,
        /// and the flag is cleared after 500 ms so that a later call can go out.
        /// </summary>
        public  void SendState(PipeMessage message)
        {
            try
            {
                if (hasMessageToSend)
                {
                    //reset timer 
                    new Thread(() =>
                                   {
                                       Thread.Sleep(500);
                                       hasMessageToSend = false;
                                   }).Start();
                    return;
                }

                sendMessage = message;

                //terminate pipe
                if (pipeServerOut != null)
                {
                    // Disposing the previous server instance frees the pipe name so the
                    // single-instance stream below can be created.
                    pipeServerOut.Dispose();
                    pipeServerOut = null;
                }
                hasMessageToSend = true;
                pipeServerOut = new NamedPipeServerStream(serverName + "Out",
                                                          PipeDirection.InOut,
                                                          1,
                                                          PipeTransmissionMode.Byte,
                                                          PipeOptions.Asynchronous);
                pipeServerOut.BeginWaitForConnection(PipeSend, pipeServerOut);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                hasMessageToSend = false;
            }
        }


        /// <summary>
        /// Clears runThread before disposing, so callbacks that fire during teardown do not restart
        /// the listener. The final 400 ms sleep gives in-flight callbacks time to finish.
        /// </summary>
        public void Close()
        {
            runThread = false;
            try
            {
                if (pipeServerIn != null)
                {
                    if (pipeServerIn.IsConnected)
                    {
                        pipeServerIn.Flush();
                        pipeServerIn.Disconnect();
                    }
                    MessageReceived = null;
                    pipeServerIn.Dispose();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }

            try
            {
                if (pipeServerOut != null)
                {
                    if (pipeServerOut.IsConnected)
                    {
                        pipeServerOut.Disconnect();
                    }
                    pipeServerOut.Dispose();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
            try
            {
                // The thread only starts the asynchronous wait, so it has usually ended already;
                // in that case Abort has no effect.
                if (serverThread != null) serverThread.Abort();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
            Thread.Sleep(400);
        }
    }
}
