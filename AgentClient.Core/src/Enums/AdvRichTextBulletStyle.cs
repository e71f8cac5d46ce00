/*
 * Bullet style values step by 256 each, from 0 up to 1024.
 */
namespace AgentClient.Core.Enums
{
    public enum AdvRichTextBulletStyle
    {
        RightParenthesis = 0,
        DoubleParenthesis = 256,
        Period = 512,
        Plain = 768,
        NoNumber = 1024,
    }
}
