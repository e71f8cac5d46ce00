// Stand-in for the agent server: one client's TCP link. It reads and writes the client's framing:
// a 16-byte header (magic 0xffff, interface id, message id, content length, transaction id,
// options) and the content, which is Base64 text when the "crypted" option is set.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting;

namespace AcdServer
{
    public class Connection
    {
        private const ushort InterfaceId = 23;
        private const ushort Crypted = 0x0001;
        private const ushort Handshake = 0x0100;

        private readonly AgentServer server;
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private ushort transactionId;

        public Agent Agent;

        public Connection(AgentServer server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            this.stream = client.GetStream();
            new Thread(this.Run) { IsBackground = true, Name = "AcdServer connection" }.Start();
        }

        private void Run()
        {
            try
            {
                var header = new byte[16];
                while (this.ReadAll(header) && BitConverter.ToUInt16(header, 0) == 0xffff)
                {
                    var id = (PowerMessageId)BitConverter.ToUInt32(header, 4);
                    var content = new byte[BitConverter.ToUInt32(header, 8)];
                    var transId = BitConverter.ToUInt16(header, 12);
                    var options = BitConverter.ToUInt16(header, 14);
                    if (!this.ReadAll(content))
                        break;
                    var data = GlobalConstantValues.Encoding.GetString(content);
                    if ((options & Crypted) != 0)
                        data = GlobalConstantValues.Encoding.GetString(Convert.FromBase64String(data));
                    if ((options & Handshake) != 0)
                        this.Send(PowerMessageId.HandshakeResponse, transId.ToString() + AgentServer.S1 + (uint)id);
                    this.server.Handle(this, id, transId, this.WithoutSessionKey(data));
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                this.server.Closed(this);
                this.client.Close();
            }
        }

        /// <summary>
        /// Messages after login start with the 32-character session key (blank before login) and
        /// a level-1 separator.
        /// </summary>
        private string WithoutSessionKey(string data)
        {
            if (data.Length <= 32 || data[32] != AgentServer.S1)
                return data;
            var key = data.Substring(0, 32);
            return key.Trim().Length == 0 || key == this.Agent?.SessionKey ? data.Substring(33) : data;
        }

        private bool ReadAll(byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
            {
                n = this.stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                    return false;
            }
            return true;
        }

        /// <summary>Sends plain content; each message gets the next transaction id.</summary>
        public void Send(PowerMessageId id, string data)
        {
            var content = GlobalConstantValues.Encoding.GetBytes(data);
            var frame = new byte[16 + content.Length];
            lock (this.stream)
            {
                this.transactionId = (ushort)(this.transactionId % short.MaxValue + 1);
                BitConverter.GetBytes((ushort)0xffff).CopyTo(frame, 0);
                BitConverter.GetBytes(InterfaceId).CopyTo(frame, 2);
                BitConverter.GetBytes((uint)id).CopyTo(frame, 4);
                BitConverter.GetBytes((uint)content.Length).CopyTo(frame, 8);
                BitConverter.GetBytes(this.transactionId).CopyTo(frame, 12);
                content.CopyTo(frame, 16);
                try
                {
                    this.stream.Write(frame, 0, frame.Length);
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
            Console.WriteLine("-> {0} {1}", id, AgentServer.Printable(data));
            this.server.SentToClient(this, id, data);
        }

        public void Close()
        {
            this.client.Close();
        }
    }
}
