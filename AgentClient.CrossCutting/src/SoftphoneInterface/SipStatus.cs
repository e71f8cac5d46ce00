/*
 * Four SIP registration states; Unregistered is zero, the default value.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
  public enum SipStatus
  {
    Unregistered,
    Registered,
    RegistrationFailed,
    UnregistrationFailed,
  }
}
