/*
 * Kinds of picked item, from Email at 0 up to Dokument at 8.
 */
namespace AgentClient.Core.Enums;

public enum PickTyp
{
    Email = 0,
    Sms = 1,
    Twitter = 2,
    Fax = 3,
    Facebook = 4,
    Letter = 5,
    Call = 6,
    VipCall = 7,
    Dokument = 8
}
