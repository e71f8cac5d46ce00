/*
 * Byte buffer contract with a Count, Peek, Pull, Read, Write from a source slice, and Reset.
 */
namespace AgentClient.Core.Communication
{
    public interface IBuffer
    {
        int Count { get; }
        byte[] Peek(int byteCount);
        void Pull(int byteCount);
        byte[] Read(int byteCount);
        void Write(byte[] sourceBuffer, int sourceIndex, int length);
        void Reset();
    }
}
