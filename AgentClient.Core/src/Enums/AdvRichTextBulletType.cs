/*
 * Bullet kinds numbered from 1: plain bullet, numbers, letters or Roman numerals.
 */
namespace AgentClient.Core.Enums
{
    public enum AdvRichTextBulletType
    {
        Normal = 1,
        Number = 2,
        LowerCaseLetter = 3,
        UpperCaseLetter = 4,
        LowerCaseRoman = 5,
        UpperCaseRoman = 6
    }

}
