/*
 * Integer codes for API yes/no flags: Yes and True are both -1, No and False are both 0.
 */
namespace AgentClient.Core.API
{
    public enum ApiBoolValues
    {
        Yes = -1,
        No = 0,
        True = Yes,
        False = No
    }
}
