/*
 * Attribute that tags a mute-state class with the numeric status it stands for.
 */
namespace AgentClient.Core.Common.MuteStates
{
    using System;

    using AgentClient.Core.Communication;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false, Inherited=false)]
    public class MuteStateAttribute : MessageFactoryAttribute
    {
        public int StatusValue { get; set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public override int SignificantProperty
        {
            // Exposes StatusValue as the factory key, so MuteOff (0) and MuteOn (1) are told apart
            // by this number.
            get { return StatusValue; }
        }
    }
}
