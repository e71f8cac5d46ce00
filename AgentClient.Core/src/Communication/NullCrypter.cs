/*
 * ICrypter whose reset, Encrypt and Decrypt methods do nothing, so buffers pass through unchanged.
 * Its check word is empty, and creating one logs an informational note.
 */
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Communication
{
    public class NullCrypter : ICrypter
    {
        public NullCrypter()
        {
            Logger.InfoM("Not Supported anymore!");
        }

        public void ResetChannelIn()
        {
        }

        public void ResetChannelOut()
        {
        }

        public void Encrypt(byte[] secret)
        {
        }

        public void Decrypt(byte[] secret)
        {
        }

        public string CheckWord
        {
            get
            {
                return "";
            }
        }
    }
}
