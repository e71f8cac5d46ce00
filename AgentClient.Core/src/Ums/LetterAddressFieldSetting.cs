/*
 * Holds the allowed length range for one letter address field and derives from it whether the
 * field is mandatory (minimum above zero) and editable (maximum above zero).
 */
namespace AgentClient.Core.Ums
{
    public class LetterAddressFieldSetting
    {
        private readonly int minimalLength;
        private readonly int maximalLength;
        private readonly bool editable;
        private readonly bool mandatory;

        /// <summary>
        /// Example: (0, 40) gives an optional, editable field; (5, 30) gives a mandatory, editable
        /// one; (0, 0) gives neither.
        /// </summary>
        public LetterAddressFieldSetting(int minimalLength, int maximalLength)
        {
            this.minimalLength = minimalLength;
            this.maximalLength = maximalLength;
            if (minimalLength > maximalLength) maximalLength = minimalLength;
            mandatory = minimalLength > 0;
            editable = maximalLength > 0;
        }

        public int MinimalLength
        {
            get { return minimalLength; }
        }

        public int MaximalLength
        {
            get { return maximalLength; }
        }

        public bool Editable
        {
            get { return editable; }
        }

        public override string ToString()
        {
            return string.Format("LetterAddressFieldSetting min={0} max={1} editable={2} mandatory{3}", minimalLength, maximalLength, editable, mandatory);
        }
    }
}
