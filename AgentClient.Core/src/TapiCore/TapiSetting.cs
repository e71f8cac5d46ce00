/*
 * Pairs a fake-number mode with a TAPI function, and keeps the function only when the mode is 3.
 */
using AgentClient.TapiController.Customer;

namespace AgentClient.Core.TapiCore
{
    using global::AgentClient.Core.Communication;

    public class TapiSetting
    {
        public TapiSetting()
        {
            UseFakeNumber = 0;
            Function = null;
        }

        public TapiSetting(int useFakeNumber, ITapiFunction function)
        {
            UseFakeNumber = useFakeNumber;
            // For any mode other than 3, Function stays null.
            if (UseFakeNumber == 3) Function = function;
        }

        public int UseFakeNumber { get; private set; }

        public ITapiFunction Function { get; private set; }
    }
}
