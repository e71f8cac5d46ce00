/*
 * Remote commands grouped by hundreds: client info, terminate, restart, message box, VoIP call
 * control at 500 to 502, and user ready at 550.
 */
namespace AgentClient.Core.Enums;

public enum RemoteCommand
{
    GetClientInfo = 100,
    TerminateClient = 200,
    LogAndTerminateClient = 201,
    RestartClient = 300,
    MessageBox = 400,
    MakeVoipCall = 500,
    AnswerVoipCall = 501,
    EndVoipCall = 502,
    UserReady = 550
}
