/*
 * How strict a bank data check is: off, must check, must be valid.
 */
namespace AgentClient.Core.Enums
{
    public enum BankCheckDataMandatoryMode
    {
        Disabled                    = 0,
        MustCheck                   = 1,
        MustValid                   = 2
    }
}
