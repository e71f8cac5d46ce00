using System;
using Interop.Plantronics;

namespace AgentClient.Softphone.Plantronics
{
  /// <summary>
  /// class to generate a custom event args data for the Headset Mute Changed event
  /// </summary>
  public class MuteChangedArgs : EventArgs
  {
    /// <summary>The MuteOn property</summary>
    public bool MuteOn;
    /// <summary>
    /// CTOR for Headset Mute Changed EventArgs data
    /// </summary>
    /// <param name="isMuteOn">Is mute currently enabled</param>
    public MuteChangedArgs(bool isMuteOn)
    {
      this.MuteOn = isMuteOn;
    }
  }

  /// <summary>
  /// Class to generate a custom event args data for the Line Active Changed event
  /// </summary>
  public class LineActiveChangedArgs : EventArgs
  {
    /// <summary>
    /// The LineActive event carrier
    /// </summary>
    public bool LineActive;
    /// <summary>
    /// CTOR for Line Active Changed Event Args
    /// </summary>
    /// <param name="isLineActive">Is the line active</param>
    public LineActiveChangedArgs(bool isLineActive)
    {
      this.LineActive = isLineActive;
    }
  }

  /// <summary>
  /// Class to generate a custom event args data for the devices attached event
  /// </summary>
  public class AttachedArgs : EventArgs
  {
    /// <summary>
    /// A devices's object
    /// </summary>
    public IDevice Device;

    /// <summary>
    /// CTOR for Attached Event Args
    /// </summary>
    /// <param name="aDevice">Device to be used as the event params</param>
    public AttachedArgs(IDevice aDevice)
    {
      this.Device = aDevice;
    }
  }

  /// <summary>
  /// Class to generate a custom event args data for the wearing state changed event
  /// </summary>
  public class WearingStateArgs : EventArgs
  {
    /// <summary>Whether the headset is being worn</summary>
    public bool Worn;
    /// <summary>Whether the state being sent is the first state the headset is in</summary>
    public bool IsInitialStateEvent;

    /// <summary>
    /// CTOR for Wearing State Event Args
    /// </summary>
    /// <param name="worn">Whether the headset is being worn</param>
    public WearingStateArgs(bool worn, bool isInitialStateEvent)
    {
      this.Worn = worn;
      this.IsInitialStateEvent = isInitialStateEvent;
    }
  }

  /// <summary>
  /// Class to generate a custom event args data for a device being docked
  /// </summary>
  public class DockedStateArgs : EventArgs
  {
    /// <summary>
    /// true if the device has been docked
    /// </summary>
    public bool Docked;
    /// <summary>
    /// true if this is the initial docking state
    /// </summary>
    public bool IsInitialStateEvent;
    /// <summary>
    /// CTOR for Headset Docked event args
    /// </summary>
    /// <param name="docked">Whether the device has been docked</param>
    public DockedStateArgs(bool docked, bool isInitialStateEvent)
    {
      this.Docked = docked;
      this.IsInitialStateEvent = isInitialStateEvent;
    }
  }

  /// <summary>
  /// Structure to represent all the device flags
  /// </summary>
  public struct MultiLineStateFlags
  {
    /// <summary>
    /// Is the PC active
    /// </summary>
    public bool PcActive { get; set; }
    /// <summary>
    /// Is the Mobile active
    /// </summary>
    public bool MobileActive { get; set; }
    /// <summary>
    /// Is the Deskphone active
    /// </summary>
    public bool DeskphoneActive { get; set; }
    /// <summary>
    /// Is the PC held
    /// </summary>
    public bool PcHeld { get; set; }
    /// <summary>
    /// Is the Mobile held
    /// </summary>
    public bool MobileHeld { get; set; }
    /// <summary>
    /// Is the Deskphone held
    /// </summary>
    public bool DeskphoneHeld { get; set; }
  }

  /// <summary>
  /// Class to generate a custom event args data for the multiline state changed event
  /// </summary>
  public class MultiLineStateArgs : EventArgs
  {
    /// <summary>
    /// The multiline state for the multiline headset
    /// </summary>
    public MultiLineStateFlags MultiLineState { get; set; }
    /// <summary>
    /// CTOR for Multiline state event Args
    /// </summary>
    /// <param name="multilinestate">the multiline state flags to be used as the event params</param>
    public MultiLineStateArgs(MultiLineStateFlags multilinestate)
    {
      this.MultiLineState = multilinestate;
    }
  }

  /// <summary>
  /// Class to generate a custom event args data for the headset Button Press event
  /// </summary>
  public class ButtonPressArgs : EventArgs
  {
    /// <summary>
    /// headsetButton being pressed
    /// </summary>
    public HeadsetButton HeadsetButton;
    /// <summary>
    /// the headset audiotype associated with this event
    /// </summary>
    public AudioType AudioType;
    /// <summary>
    /// whether the mute has been pressed or not
    /// </summary>
    public bool Mute;

    /// <summary>
    /// CTOR for Button Press Event Args
    /// </summary>
    /// <param name="headsetButton">the headset button being pressed</param>
    /// <param name="audioType">the headset audiotype associated with this event</param>
    /// <param name="aMute">whether the mute has been pressed or not</param>
    public ButtonPressArgs(HeadsetButton headsetButton, AudioType audioType, bool aMute)
    {
      this.HeadsetButton = headsetButton;
      this.AudioType = audioType;
      this.Mute = aMute;
    }
  }

  /// <summary>
  /// Class to generate a custom event args data for the Base Button Press
  /// </summary>
  public class BaseButtonPressArgs : EventArgs
  {
    /// <summary>
    /// baseButton the button associated with the press event
    /// </summary>
    public BaseButton BaseButton;

    /// <summary>
    /// CTOR for Base Button Press Event Args
    /// </summary>
    /// <param name="baseButton">the base button being pressed</param>
    public BaseButtonPressArgs(BaseButton baseButton)
    {
      this.BaseButton = baseButton;
    }
  }

  /// <summary>
  /// Class to generate a custom event args for a headset's contact call request
  /// </summary>
  public class CallRequestedArgs : EventArgs
  {
    /// <summary>
    /// the contact being called
    /// </summary>
    public Contact Contact { get; set; }
    /// <summary>
    /// CTOR for CallRequested Event Args
    /// </summary>
    /// <param name="aContact">the contact chosen for the request</param>
    public CallRequestedArgs(Contact aContact)
    {
      this.Contact = aContact;
    }
  }
}
