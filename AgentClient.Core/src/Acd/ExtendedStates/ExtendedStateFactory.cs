/*
 * Builds the ExtendedState for a raw integer state value through one AttributeBasedFactory over
 * classes tagged with ExtendedStateAttribute. The static constructor creates that factory once,
 * passing it the ExtendedStateValues type.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
    using System.Diagnostics.CodeAnalysis;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Common;

    public static class ExtendedStateFactory
    {
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static readonly AttributeBasedFactory<ExtendedState, ExtendedStateAttribute> StateFactory;

        static ExtendedStateFactory()
        {
            StateFactory = new AttributeBasedFactory<ExtendedState, ExtendedStateAttribute>(new[] { typeof(ExtendedStateValues) });
        }

        public static ExtendedState Create(int stateValue)
        {
          // The int is passed both as the key and, cast to the enum, as the value the chosen
          // state's constructor receives.
          return StateFactory.Create(stateValue, (ExtendedStateValues)stateValue);
        }
    }
}
