/*
 * Pairs a display name with a HeadsetFunction value, both fixed at construction.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    public class HeadsetAction
    {
        private readonly string name;

        private readonly HeadsetFunction function;

        public HeadsetAction(string name, HeadsetFunction function)
        {
            this.name = name;
            this.function = function;
        }

        public HeadsetFunction Function
        {
            get { return this.function; } 
        }

        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Returns the function's underlying integer, not the name; a function whose numeric value
        /// is 3 prints as "3".
        /// </summary>
        public override string ToString()
        {
            return ((int)Function).ToString();
        }
    }
}
