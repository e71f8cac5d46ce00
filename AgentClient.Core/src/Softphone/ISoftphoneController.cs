using System;
using AgentClient.CrossCutting.SoftphoneInterface;

namespace AgentClient.Core.Softphone;

/// <summary>
/// Raises DtmfStarted when the softphone sends a DTMF signal.
/// </summary>
public interface ISoftphoneController {
/// <summary>
/// Signals that the Softphone is sending a DTMF signal.
/// </summary>
event EventHandler<DualToneMultiFrequencyEventArgs> DtmfStarted;
void HandleDtmfStarted (object sender, DualToneMultiFrequencyEventArgs args);
}
