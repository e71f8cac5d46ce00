/*
 * Encrypts and decrypts byte arrays, with separate resets for the inbound and outbound channels.
 */
namespace AgentClient.Core.Communication
{
    public interface ICrypter
    {
        void ResetChannelIn();
        void ResetChannelOut();
        void Decrypt(byte[] secret);
        void Encrypt(byte[] secret);
        string CheckWord { get; }
    }
}
