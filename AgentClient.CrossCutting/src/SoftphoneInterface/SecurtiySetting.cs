/*
 * Three-way security choice; IfPossible is value zero and so the default.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
  public enum SecurtiySetting
  {
    IfPossible,
    Always,
    Never
  }
}
