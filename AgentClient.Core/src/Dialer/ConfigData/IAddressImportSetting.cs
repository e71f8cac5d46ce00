/*
 * Read-only settings: a UmsAddressSource for letters plus integer indexes for SMS, fax and email.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ConfigData
{
    public interface IAddressImportSetting
    {
        UmsAddressSource UmsLetterSource { get; }
        int UmsSmsIndex { get; }
        int UmsFaxIndex { get; }
        int UmsEmailIndex { get; }
    }
}
