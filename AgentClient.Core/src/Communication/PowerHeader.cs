/*
 * Models the fixed 16-byte frame header and converts it to and from bytes. Headers for sending
 * come from a message id or an OutgoingMessage, and GetData with arguments fills in interface id,
 * content length and transaction id before serializing. Received headers are parsed from raw bytes
 * and rejected with InvalidHeaderException when the magic value differs. Fields go through
 * BitConverter, so byte order follows the host.
 */
using System;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Communication
{
    public class PowerHeader
    {
        private const ushort MagicNumber = 0xffff;

        public const ushort HeaderSize = 16;


        private ushort magic;
        private PowerMessageId messageId;
        private bool crypted;
        private bool handshake;
        private ushort serverInterfaceId;
        private uint contentLength;
        private ushort transId;
        /// <summary>
        /// Set when the header object is created; for a parsed header this is its arrival time,
        /// which PongIn uses for round-trip delay.
        /// </summary>
        private readonly int buildTick = Environment.TickCount;


        public PowerHeader(PowerMessageId messageId)
        {
            this.messageId = messageId;
            this.magic = MagicNumber;
        }

        public PowerHeader(OutgoingMessage message, bool preventHandshake)
        {
            this.CopyFromMessage(message);
            // Clears the copied handshake flag, so the header goes out without it even when the
            // message sets it.
            if (preventHandshake)
                this.handshake = false;
        }

        private void CopyFromMessage(OutgoingMessage message)
        {
            this.magic = MagicNumber;
            this.messageId = message.Id;
            this.crypted = message.Crypted;
            this.handshake = message.Handshake;
        }

        /// <summary>
        /// Layout by offset: 0 magic, 2 server interface id, 4 message id (four bytes), 8 content
        /// length (four bytes), 12 transaction id, 14 option flags. In the flags, bit 0 marks
        /// encryption and bit 8 a handshake. The array must hold at least 16 bytes.
        /// </summary>
        public PowerHeader(byte[] headerData)
        {
            this.magic = BitConverter.ToUInt16(headerData, 0);
            if (this.magic != MagicNumber) throw new InvalidHeaderException();
            this.serverInterfaceId = BitConverter.ToUInt16(headerData, 2);
            this.messageId = (PowerMessageId)BitConverter.ToUInt32(headerData, 4);
            this.contentLength = BitConverter.ToUInt32(headerData, 8);
            this.transId = BitConverter.ToUInt16(headerData, 12);
            var options = (Options)BitConverter.ToUInt16(headerData, 14);
            this.crypted = (1 & (ushort)options) > 0;
            this.handshake = (256 & (ushort)options) > 0;
        }




        /// <summary>
        /// Used for JSON messages; magic, crypted and handshake keep their field defaults and
        /// content length stays zero.
        /// </summary>
        public PowerHeader(PowerMessageId messageId, ushort serverInterfaceId, ushort transId)
        {
            this.serverInterfaceId = serverInterfaceId;
            this.messageId = messageId;
            this.transId = transId;
        }

        #region "Properties"

        public PowerMessageId MessageId
        {
            get { return this.messageId; }
        }

        public bool Crypted
        {
            get { return this.crypted; }
        }

        public bool Handshake
        {
            get { return this.handshake; }
        }

        public ushort ServerInterfaceId
        {
            get { return this.serverInterfaceId; }
        }

        public uint ContentLength
        {
            get { return this.contentLength; }
        }

        public ushort TransactionId
        {
            get { return this.transId; }
        }

        public int BuildTick
        {
            get { return this.buildTick; }
        }

        #endregion

        /// <summary>
        /// Overwrites these three fields on the header itself before serializing, so later GetData
        /// calls reuse them.
        /// </summary>
        public byte[] GetData(ushort serverInterfaceId, uint contentLength, ushort transId)
        {
            this.serverInterfaceId = serverInterfaceId;
            this.contentLength = contentLength;
            this.transId = transId;
            return this.GetData();
        }

        /// <summary>
        /// 根据协议格式生成头消息
        /// </summary>
        public byte[] GetData()
        {
            //生成option
            var options = (Options)0;
            if (this.crypted)
                options |= Options.Crypted;
            if (this.handshake)
                options |= Options.HandShake;

            // Written at the same offsets the byte-array constructor reads, so the output parses
            // back into an equal header.
            var data = new byte[HeaderSize];


            Array.ConstrainedCopy(BitConverter.GetBytes(this.magic), 0, data, 0, 2);
            Array.ConstrainedCopy(BitConverter.GetBytes(this.serverInterfaceId), 0, data, 2, 2);
            Array.ConstrainedCopy(BitConverter.GetBytes((uint)this.messageId), 0, data, 4, 4);
            Array.ConstrainedCopy(BitConverter.GetBytes(this.contentLength), 0, data, 8, 4);
            Array.ConstrainedCopy(BitConverter.GetBytes(this.transId), 0, data, 12, 2);
            Array.ConstrainedCopy(BitConverter.GetBytes((ushort)options), 0, data, 14, 2);
            return data;
        }


        public override string ToString()
        {
            return string.Format("Magic={0}, MessageId={1}({2}), TransId={3}, ContentLen={4}, Crypted={5}", this.magic.ToString("x2"), this.messageId.ToString("D"), this.messageId, this.transId, this.contentLength, crypted);
        }
    }


    public class InvalidHeaderException : Exception
    {
        public InvalidHeaderException()
        {
        }
    }
}
