/*
 * Email qualification outcomes; the codes are sparse, with 1 and 3 to 7 unassigned.
 */
namespace AgentClient.Core.Enums
{
    public enum EMailQualificationResultCodes
    {
        Ok = 0,
        SystemFailure = 2,
        NoDataset = 8,
        InvalidState = 9,
        ColleagueQualifiedEMailProcessingStateMail = 10,
        OutdatedTimestampForQualified = 11
    }
}
