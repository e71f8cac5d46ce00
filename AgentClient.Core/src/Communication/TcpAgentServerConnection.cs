/*
 * Keeps a TCP connection to an agent server open and runs an asynchronous receive loop on it.
 * There are three strategies for connecting and receiving: the default one, or the transfer or
 * data one chosen by SetTransferConnection or SetDataConnection. They are held in delegate
 * properties and called through StartConnect and OnReceiveCallBack. Each connect closes the
 * previous socket, connects synchronously, allocates an 8192-byte Buffer and starts BeginReceive.
 * Each completed receive raises Received with the byte count and starts the next receive on the
 * same buffer. Failures increase Abruptions and, depending on the strategy, raise ReceivedFailed
 * or SocketClosed. After Dispose, a connect attempt disposes again and returns false.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Communication
{
    public class TcpAgentServerConnection : AgentServerConnection, IDisposable, IAgentServerConnection
    {
        /// <summary>
        /// These delegates are read on every call and every receive completion, so switching
        /// strategy also changes how receives on an already open socket are handled.
        /// </summary>
        private StartConnectMethod RunStartConnect { get; set; }
        private OnReceiveCallBackMethod RunOnReceiveCallBackMethod { get; set; }
        /// <summary>
        /// The default and data receive paths stop and restart this 10-second timer whenever data
        /// arrives, so it only elapses after 10 seconds without data.
        /// </summary>
        private readonly System.Timers.Timer pingTimer = new System.Timers.Timer(10000);

        public TcpAgentServerConnection(string name, IPAddress ip, int port, AgentServerConnectionPriory priory)
        {
            Name = name;
            IpAddress = ip;
            Port = port;
            Priory = priory;

            RunOnReceiveCallBackMethod = DefaultOnReceiveCallBack;
            RunStartConnect = DefaultStartConnect;
        }

        /// <summary>
        /// The finalizer calls Dispose, which returns at once when Disposed is already set.
        /// </summary>
        ~TcpAgentServerConnection() { Dispose(); }
        public System.Timers.Timer PingTimer { get { return pingTimer; } }
        /// <summary>
        /// Replaced on each connect attempt. Receive callbacks compare it with the socket their
        /// receive was started on.
        /// </summary>
        internal Socket Socket;
        internal bool Disposed;

        /// <summary>
        /// The transfer strategy never touches the ping timer and reports failures through
        /// SocketClosed.
        /// </summary>
        public void SetTransferConnection()
        {
            RunOnReceiveCallBackMethod = TransferOnReceiveCallBack;
            RunStartConnect = TransferStartConnect;
        }

        public void SetDataConnection()
        {
            RunOnReceiveCallBackMethod = DataOnReceiveCallBack;
            RunStartConnect = DataStartConnect;
        }

        public virtual bool StartConnect()
        {
            return RunStartConnect();
        }

        /// <summary>
        /// Socket.Connect runs outside the try block, so a refused or unreachable endpoint throws
        /// to the caller after Attempts has already been increased. A socket that is not connected
        /// makes this return false without raising any event. On success it blocks the caller for
        /// one second after the receive has started.
        /// </summary>
        private bool DefaultStartConnect()
        {
            if (!Disposed)
            {
                Attempts++;

                Close();
                Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                Socket.Connect(IpAddress, Port);

                try
                {
                    if (Socket.Connected)
                    {
                        Logger.Debug("TcpAgentServerConnection.StartConnect socket={0}", Socket.Handle);

                        Connects++;

                        // Received carries only the length, so the bytes stay in Buffer until the
                        // next receive overwrites them.
                        Buffer = new byte[8192];
                        Socket.BeginReceive(Buffer, 0, Buffer.Length, SocketFlags.None, OnReceiveCallBack, Socket);

                        Thread.Sleep(1000);

                        return true;
                    }
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }

                return false;
            }
            Dispose();
            return false;
        }

        /// <summary>
        /// Works like the default connect without the one-second wait. It also raises SocketClosed
        /// when the new socket is not connected or an exception occurs after Connect.
        /// </summary>
        private bool TransferStartConnect()
        {

            if (!Disposed)
            {
                Attempts++;

                Close();
                Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                Socket.Connect(IpAddress, Port);

                try
                {
                    if (Socket.Connected)
                    {
                        Logger.Debug("TransferAgentServerConnection.StartConnect socket={0}", Socket.Handle);

                        Connects++;

                        Buffer = new byte[8192];
                        Socket.BeginReceive(Buffer, 0, Buffer.Length, SocketFlags.None, OnReceiveCallBack, Socket);

                        return true;
                    }

                    InvokeSocketClosed(EventArgs.Empty);
                    return false;
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                    InvokeSocketClosed(EventArgs.Empty);
                }

                return false;
            }
            Dispose();
            return false;
        }

        /// <summary>
        /// Same steps and events as the transfer connect, with the not-connected case checked
        /// first.
        /// </summary>
        private bool DataStartConnect()
        {
            if (!Disposed)
            {
                Attempts++;

                Close();
                Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                Socket.Connect(IpAddress, Port);

                try
                {
                    if (!Socket.Connected)
                    {
                        InvokeSocketClosed(EventArgs.Empty);
                        return false;
                    }
                    Logger.Debug("DataAgentServerConnection.StartConnect socket={0}", Socket.Handle);

                    Connects++;

                    Buffer = new byte[8192];
                    Socket.BeginReceive(Buffer, 0, Buffer.Length, SocketFlags.None, OnReceiveCallBack, Socket);
                    return true;
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                    InvokeSocketClosed(EventArgs.Empty);
                }

                return false;
            }
            Dispose();
            return false;

        }

        /// <summary>
        /// Starts a send with no completion callback and ignores sessionKey. Nothing is sent while
        /// no socket exists.
        /// </summary>
        public void Send(OutgoingMessage message, string sessionKey)
        {
            if (Socket != null)
                Socket.BeginSend(message.SendDataCache, 0, message.SendDataCache.Length, SocketFlags.None, null, null);
        }

        /// <summary>
        /// Disposed is set before the socket is closed, so a receive that completes because of the
        /// close returns early at its Disposed check. A second call returns at once, and errors are
        /// logged rather than thrown.
        /// </summary>
        public virtual void Dispose()
        {
            try
            {
                if (Disposed) return;

                if (pingTimer != null)
                {
                    pingTimer.Stop();
                    pingTimer.Dispose();
                }

                Disposed = true;
                if (Socket != null)
                {
                    Socket.Close();
                }

                Socket = null;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Only a connected socket is closed. Socket and Disposed stay as they are, so StartConnect
        /// can still reconnect afterwards.
        /// </summary>
        public void Close()
        {
            try
            {
                if (Socket == null || !Socket.Connected) return;
                Logger.Debug("TcpAgentServerConnection.Close socket={0}", Socket.Handle);
                Socket.Close();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected virtual void OnReceiveCallBack(IAsyncResult result)
        {
            RunOnReceiveCallBackMethod(result);
        }

        /// <summary>
        /// The socket from AsyncState is the one the receive was started on. Comparing it with the
        /// current Socket keeps a completion from a replaced socket from counting as an abruption.
        /// A length of 0 means the peer closed the connection; the socket is then closed,
        /// Abruptions is increased and ReceivedFailed is raised. An ObjectDisposedException is only
        /// logged.
        /// </summary>
        private void DefaultOnReceiveCallBack(IAsyncResult result)
        {
            if (Disposed) return;
            var socket = (Socket)result.AsyncState;

            try
            {
                int length = Socket.EndReceive(result);

                if (length > 0)
                {
                    InvokeReceived(new IntegerStringEventArgs(length, socket.Handle.ToString()));
                    if (Socket != null) socket.BeginReceive(Buffer, 0, Buffer.Length, SocketFlags.None, OnReceiveCallBack, Socket);

                    // Restarting on every block of data keeps the timer from elapsing while data
                    // flows. After Dispose it is only stopped.
                    PingTimer.Stop();
                    if (!Disposed) PingTimer.Start();
                }
                else
                {
                    socket.Close();
                    if (socket != Socket) return;
                    Abruptions++;
                    InvokeReceivedFailed(EventArgs.Empty);
                }
            }
            catch (ObjectDisposedException ex)
            {
                Logger.ErrorException(ex);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
                socket.Close();

                if (socket != Socket) return;
                Abruptions++;
                InvokeReceivedFailed(EventArgs.Empty);
            }
        }

        /// <summary>
        /// A zero-length read only increases Abruptions; no event is raised and the socket is not
        /// closed. After an exception, SocketClosed is raised only when the current socket is no
        /// longer connected.
        /// </summary>
        private void TransferOnReceiveCallBack(IAsyncResult result)
        {
            if (Disposed || !Socket.Connected) return;

            var socket = (Socket)result.AsyncState;

            try
            {
                int length = Socket.EndReceive(result);

                if (length > 0)
                {
                    InvokeReceived(new IntegerStringEventArgs(length, socket.Handle.ToString()));
                    if (Socket != null) socket.BeginReceive(Buffer, 0, Buffer.Length, SocketFlags.None, OnReceiveCallBack, Socket);
                }
                else
                {
                    if (socket != Socket) return;
                    Abruptions++;
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

                if (Socket != null && !Socket.Connected)
                {
                    InvokeSocketClosed(EventArgs.Empty);
                }

                if (socket != Socket) return;
                Abruptions++;
            }
        }

        /// <summary>
        /// Works like the transfer receive, but it also restarts the ping timer on data and logs
        /// the abruption count on a zero-length read.
        /// </summary>
        private void DataOnReceiveCallBack(IAsyncResult result)
        {
            if (Disposed) return;
            var socket = (Socket)result.AsyncState;

            try
            {
                int length = Socket.EndReceive(result);

                if (length > 0)
                {
                    InvokeReceived(new IntegerStringEventArgs(length, socket.Handle.ToString()));
                    if (Socket != null) socket.BeginReceive(Buffer, 0, Buffer.Length, SocketFlags.None, OnReceiveCallBack, Socket);

                    PingTimer.Stop();
                    PingTimer.Start();
                }
                else
                {
                    if (socket != Socket) return;
                    Abruptions++;
                    Logger.Warn("{0}.{1}, {2}", "DataAgentServerConnection", "DataOnReceiveCallBack", Abruptions);
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

                if (Socket != null && !Socket.Connected)
                {
                    InvokeSocketClosed(EventArgs.Empty);
                }

                if (socket != Socket)
                    return;

                Abruptions++;
            }
        }



        public bool Connected
        {
            get
            {
                return Socket != null && Socket.Connected;

            }
        }

        public IAgentServerConnection CurrentServerConection
        {
            get { return this; }
        }

        public TcpAgentServerConnection TcpConnectionClone
        {
            get
            {
                return Clone();
            }
        }

        /// <summary>
        /// Returns a new, unconnected instance with the same name, endpoint and priority. It uses
        /// the default strategy and has fresh counters.
        /// </summary>
        public TcpAgentServerConnection Clone()
        {
            return new TcpAgentServerConnection(Name, IpAddress, Port, Priory);
        }

        public override string ToString()
        {
            return string.Format("{0}: IP={1}, Port={2}, Prio={3}, Attemps={4}, Connects={5}, Abruptions={6}", Name,
                                 IpAddress, Port, Priory, Attempts, Connects, Abruptions);
        }
    }
}
