/*
 * Immutable triple of a position or id, a one-character flag and a type string.
 */
namespace AgentClient.Core.Dialer
{
    public class QCheckTuple
    {
        public QCheckTuple(int positionOrId, int flag, string typeValue)
        {
            PositionOrId = positionOrId;
            // Converts the int code to a char, e.g. 65 becomes 'A'.
            Flag = (char) flag;
            TypeValue = typeValue;
        }

        public int PositionOrId { get; private set; }
        public char Flag { get; private set; }
        public string TypeValue { get; private set; }
    }
}
