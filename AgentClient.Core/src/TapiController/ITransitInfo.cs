namespace AgentClient.Core.TapiController;

/// <summary>
/// The suppression keeps the analyzer quiet about implementers not reading this member.
/// </summary>
public interface ITransitInfo
{
	// ReSharper disable once UnusedMemberInSuper.Global
	TransitInfo TransitInfo { get; }
}
