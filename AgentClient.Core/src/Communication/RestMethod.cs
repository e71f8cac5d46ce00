/*
 * Lists the HTTP verbs a REST call can use: GET, POST or PUT.
 */
namespace AgentClient.Core.Communication
{
    public enum RestMethod
    {
        GET,
        POST,
        PUT
    }
}
