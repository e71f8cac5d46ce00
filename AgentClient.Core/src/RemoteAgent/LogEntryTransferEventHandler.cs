/*
 * Delegate for events that carry a transferred log entry.
 */
namespace AgentClient.Core.RemoteAgent;

public delegate void LogEntryTransferEventHandler(object sender, LogEntryTransferEventArgs args);
