/*
 * Bundles five device capability flags into a value type that is set all at once through the
 * constructor; ToString renders the flags as labelled lines.
 */
using Interop.Plantronics;

namespace AgentClient.Softphone.Plantronics
{
  public struct SpokesDeviceCaps
  {
    public bool HasProximity;
    public bool HasDocking;
    public bool HasWearingSensor;
    public bool HasMultiline;
    public bool IsWireless;

    public SpokesDeviceCaps(bool hasProximity, bool hasDocking, bool hasWearingSensor, bool hasMultiline, bool isWireless)
    {
      this.HasProximity = hasProximity;
      this.HasDocking = hasDocking;
      this.HasWearingSensor = hasWearingSensor;
      this.HasMultiline = hasMultiline;
      this.IsWireless = isWireless;
    }

    public override string ToString()
    {
      // Each flag becomes "Label = True" or "Label = False" followed by CRLF, including after the
      // last one; HasDocking is labelled Dockable.
      return "Proximity = " + this.HasProximity.ToString() + "\r\nDockable = " + this.HasDocking.ToString() + "\r\nWearing Sensor = " + this.HasWearingSensor.ToString() + "\r\nMultiline = " + this.HasMultiline.ToString() + "\r\nIs Wireless = " + this.IsWireless.ToString() + "\r\n";
    }
  }
}
