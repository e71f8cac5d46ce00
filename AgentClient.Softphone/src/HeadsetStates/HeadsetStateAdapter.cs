/*
 * Wraps one headset connection in a process-wide, reference-counted instance and remembers a call
 * id, so callers issue StartCall, AcceptCall and EndCall without passing ids. Every command first
 * checks Connected and returns false when login failed. Connection events are re-raised through
 * the adapter's own events with the original sender. With the HTTP connection, these events arrive
 * on timer threads.
 */
using System;

using AgentClient.CrossCutting.SoftphoneInterface;
using AgentClient.Softphone.HeadsetStates.Sennheiser;
namespace AgentClient.Softphone.HeadsetStates
{
  public sealed class HeadsetStateAdapter : IDisposable  {
    private static HeadsetStateAdapter instance = null;
    private static int attachedCount = 0;

    private readonly HeadsetConnection Connection;
    /// <summary>
    /// Id of the current call, where 0 means none. StartCall overwrites it, and a successful
    /// EndCall or a headset end event clears it.
    /// </summary>
    private int CallId = 0;
    public event EventHandler<MutePressedEventArgs> HeadsetMuteStateChanged;
    public event EventHandler HeadsetAcceptCall;
    public event EventHandler HeadsetEndCall;

    /// <summary>
    /// Builds a new adapter over a new HTTP connection on each call, outside the shared instance
    /// and its count. The connection's constructor has already tried to log in.
    /// </summary>
    public static HeadsetStateAdapter Init() {
      return new HeadsetStateAdapter(new SennheiserConnection());
    }
    
    /// <summary>
    /// Each Attach adds to the count. The instance is created by the first and reused by later
    /// Attach calls.
    /// </summary>
    public static HeadsetStateAdapter Attach() {
      if (instance == null) {
        instance = Init();
      }
      attachedCount += 1;
      return instance;
    }

    /// <summary>
    /// The Detach that drops the count to zero or below disposes the shared instance.
    /// </summary>
    public static void Detach() {
      attachedCount -= 1;
      if (attachedCount <= 0) {
        if (instance != null) {
          instance.Dispose();
          instance = null;
        }
      }
    }


    /// <summary>
    /// Unsubscribes first so that no event reaches these handlers while the connection logs out.
    /// </summary>
    public void Dispose() {
      Connection.HeadsetMuteStateChanged  -= MuteStateChanged;
      Connection.HandleAcceptCall -= HandleCallAccepted;
      Connection.HandleEndCall -= HandleCallEnded;
      Connection.Dispose();
    }

    private HeadsetStateAdapter(HeadsetConnection connection) {
      Connection                       = connection;
      Connection.HeadsetMuteStateChanged += MuteStateChanged;
      Connection.HandleAcceptCall  += HandleCallAccepted;
      Connection.HandleEndCall += HandleCallEnded;
      CallId                           = 1;
    }

    public bool StartCall() {
      var result = false;
      if(!(Connection.Connected)) {
        return result;
      }
      CallId = Connection.StartCall();
      result = CallId > 0;
      return result; 
    }

    /// <summary>
    /// Example: after StartCall stores 2, EndCall sends a DELETE for call 2 and resets CallId to 0.
    /// A second EndCall then returns false without sending a request.
    /// </summary>
    public bool EndCall() {
      var result = false;
      if(!(Connection.Connected)) {
        return result;
      }
      if(CallId <= 0) {
        return result;
      }
      result = Connection.EndCall(CallId);
      if(result)
        CallId = 0;
      return result;
    }

    /// <summary>
    /// Unlike EndCall there is no id check, so the stored value is sent as is, even 0 or the
    /// initial 1.
    /// </summary>
    public bool AcceptCall() {
      var result = false;
      if(!(Connection.Connected)) {
        return result;
      }
      result = Connection.AcceptCall(CallId);
      return result; 
    }

    public bool Mute() {
      var result = false;
      if(!(Connection.Connected)) {
        return result;
      }
      result = Connection.Mute();
      return result;
    }

    public bool Unmute() {
      var result = false;
      if(!(Connection.Connected)) {
        return result;
      }
      result = Connection.Unmute();
      return result;
    }


    private void MuteStateChanged(object sender, MutePressedEventArgs args) {
      if (HeadsetMuteStateChanged != null) {
        HeadsetMuteStateChanged(sender, args);
      }
    }

    private void HandleCallAccepted(object sender, EventArgs args) {
      if (HeadsetAcceptCall != null) {
        HeadsetAcceptCall(sender, args);
      }
    }

    private void HandleCallEnded(object sender, EventArgs args) {
      CallId = 0;
      if (HeadsetEndCall != null) {
        HeadsetEndCall(sender, args);
      }
    }
  }
}
