using System;
using AgentClient.Core;
using AgentClient.CrossCutting.Helper;

namespace AgentClient.Core.Communication
{
    /// <summary>
    /// Byte queue that wraps around and grows when a write does not fit. Equal read and write
    /// positions mean empty.
    /// </summary>
    internal class CircularBuffer : IBuffer
    {
        private byte[] buffer;
        private int writePosition;
        private int readPosition;


        /// <summary>
        /// Reserves memory by instantiating an byte array with size = bufferSize
        /// </summary>
        /// <param name="bufferSize"></param>
        public CircularBuffer(int bufferSize)
        {
            if (bufferSize < 0)
                throw new ArgumentException("bufferSize to small!");

            this.buffer = new byte[bufferSize];
        }

        #region IByteBuffer Members

        /// <summary>
        /// Reset buffer data
        /// </summary>
        public void Reset()
        {
            this.writePosition = 0;
            this.readPosition = 0;
        }

        /// <summary>
        /// Length of Buffer
        /// </summary>
        public int Length
        {
            get { return this.buffer.Length; }
        }

        /// <summary>
        /// Count of used bytes
        /// </summary>
        public int Count
        {
            get
            {
                // Used bytes; after wrapping, length 10, read 6 and write 2 give -4 + 10 = 6.
                int count = this.writePosition - this.readPosition;
                if (count < 0)
                    count += this.buffer.Length;
                return count;
            }
        }

        /// <summary>
        /// Count of free bytes
        /// </summary>
        public int Free
        {
            get { return this.Length - this.Count; }
        }

        /// <summary>
        /// Writes to the internal byte array.
        /// <para>Make sure that sourceBuffer is long enough as specified with the length parameter, overruns are possible if sourceBuffer is smaller than sourceIndex + length</para>
        /// </summary>
        /// <param name="sourceBuffer">The byte source array</param>
        /// <param name="sourceIndex">First valid byte offset</param>
        /// <param name="length">Count of bytes to write</param>
        public void Write(byte[] sourceBuffer, int sourceIndex, int length)
        {
            if (sourceBuffer == null)
                throw new ArgumentNullException("sourceBuffer");

            if ((sourceBuffer.Length < sourceIndex) || (sourceIndex < 0))
                throw new ArgumentOutOfRangeException("sourceIndex");

            if ((sourceBuffer.Length < sourceIndex + length) || (length <= 0))
                throw new ArgumentOutOfRangeException("length");

            // Grows before copying, so a write never overwrites unread bytes.
            if (this.Free <= length)
                this.AddLength(length);

            int toCopy = length;

            // Bytes that do not fit before the end of the array wrap to index 0.
            int overflow = this.writePosition + toCopy - this.Length;
            if (overflow < 0)
                overflow = 0;
            int underflow = toCopy - overflow;

            Array.ConstrainedCopy(sourceBuffer, sourceIndex, this.buffer, this.writePosition, underflow);

            if (overflow > 0) // writePosition cant point to itself - ever
            {
                Array.ConstrainedCopy(sourceBuffer, sourceIndex + underflow, this.buffer, 0, overflow);
                this.writePosition = overflow;
            }
            else
                this.writePosition += underflow;
        }

        /// <summary>
        /// Generates a byte array. Reads data and moves read position
        /// <para>Don't read more bytes than the CircularBuffer has.</para>
        /// </summary>
        /// <param name="byteCount">Count of bytes to read, if byteCount bigger than Count -> read all bytes.</param>
        /// <returns>New byte array with result</returns>
        public byte[] Read(int byteCount)
        {
            // Zero, negative or too large counts read everything; on an empty buffer this gives an
            // empty array.
            if (byteCount <= 0 || byteCount > this.Count)
                byteCount = this.Count;

            byte[] resultBuffer = new byte[byteCount];
            // An empty request skips ReadBytes, which rejects a count of 0.
            if (byteCount > 0)
                this.ReadBytes(resultBuffer, 0, resultBuffer.Length, true);
            return resultBuffer;
        }

        /// <summary>
        /// Genereates a byte array. Reads data but don't move read position
        /// </summary>
        /// <param name="byteCount">Count of bytes to read, if byteCount bigger than Count -> read all bytes.</param>
        /// <returns>New byte array with result</returns>
        public byte[] Peek(int byteCount)
        {
            if (byteCount <= 0 || byteCount > this.Count)
                byteCount = this.Count;

            byte[] resultBuffer = new byte[byteCount];
            if (byteCount > 0)
                this.ReadBytes(resultBuffer, 0, resultBuffer.Length, false);
            return resultBuffer;
        }

        /// <summary>
        /// Moves the read position. 
        /// <para>byteCount bigger than Count -> pull all bytes.</para>
        /// <para>Don't pull more bytes than the CircularBuffer have.</para>
        /// </summary>
        /// <param name="byteCount">Count of bytes to pull aside, if byteCount bigger than Count -> read all bytes.</param>
        public void Pull(int byteCount)
        {
            // Same clamping as Read; it skips bytes without copying them.
            if (byteCount <= 0 || byteCount > this.Count)
                byteCount = this.Count;

            int toPull = this.readPosition + byteCount;
            // The read position wraps past the end back toward the start.
            if (toPull > this.Length)
                toPull -= this.Length;

            this.readPosition = toPull;
        }
        #endregion

        private void AddLength(int @extension)
        {
            byte[] newBuffer = new byte[this.buffer.Length + @extension];

            // Unread bytes are copied into the new array starting at 0, so the data no longer
            // wraps.
            if (this.Count > 0)
                ReadBytes(newBuffer, 0, this.Count, false);

            // Count is read before the buffer swap, so it still reflects the old positions.
            this.writePosition = this.Count;
            this.readPosition = 0;
            this.buffer = newBuffer;
        }

        /// <summary>
        /// Reads the internal buffer
        /// </summary>
        /// <param name="destinationBuffer">Destination byte array</param>
        /// <param name="destinationIndex">First valid byte of destination byte array</param>
        /// <param name="count">Count of bytes to read</param>
        /// <param name="moveReadPosition">Defines whether the read position should be changed after reading or not</param>
        private void ReadBytes(byte[] destinationBuffer, int destinationIndex, int count, bool moveReadPosition)
        {
            if (destinationBuffer == null)
                throw new ArgumentNullException("destinationBuffer");

            if ((destinationBuffer.Length < destinationIndex) || (destinationIndex < 0))
                throw new ArgumentOutOfRangeException("destinationIndex");

            if ((destinationBuffer.Length < destinationIndex + count) || (count <= 0))
                throw new ArgumentOutOfRangeException("count");

            int toCopy = count;

            // Part of the range past the array end is read from index 0.
            int overflow = this.readPosition + count - this.Length;
            if (overflow < 0)
                overflow = 0;
            int underflow = toCopy - overflow;

            Array.ConstrainedCopy(this.buffer, this.readPosition, destinationBuffer, destinationIndex, underflow);

            if (overflow > 0)
            {
                Array.ConstrainedCopy(this.buffer, 0, destinationBuffer, destinationIndex + underflow, overflow);
                if (moveReadPosition)
                    this.readPosition = overflow;
            }
            else if (moveReadPosition)
                this.readPosition += underflow;
        }
    }
}
