/*
 * Holds one settable IP address, typed as System.Net IPAddress.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
  using System.Net;

  public interface ISoftphoneSettings
  {
    IPAddress Address { get; set; }
  }
}
