/*
 * Has the same shape as AsyncCallback, taking the IAsyncResult of an asynchronous operation.
 */
using System;

namespace AgentClient.Core.Communication
{
    public delegate void OnReceiveCallBackMethod(IAsyncResult result);
}
