/*
 * Delegate that returns client init data for a given download hash and service.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Common
{
  public delegate ClientInitData GetClientInitData(string downloadHash, Service service);
}
