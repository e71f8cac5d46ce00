/*
 * Abstract base for a headset link. The constructor attempts Login and stores its result in
 * Connected, and Dispose calls Logout. Subclasses supply the call and mute commands and a poll
 * handler shaped for a timer's Elapsed event. They report headset actions through the protected
 * raise methods, which fire the public events only when handlers are attached.
 */
using AgentClient.CrossCutting.SoftphoneInterface;

using System;
using System.Timers;

namespace AgentClient.Softphone.HeadsetStates {
  public abstract class HeadsetConnection: IDisposable {
    public bool Connected { get; protected set; }
    public event EventHandler<MutePressedEventArgs> HeadsetMuteStateChanged;
    public event EventHandler HandleAcceptCall;
    public event EventHandler HandleEndCall;

    /// <summary>
    /// Login is dispatched from here before any subclass constructor body runs, so it must not
    /// depend on state set in that body.
    /// </summary>
    public HeadsetConnection() {
      Connected = Login();
    }

    public void Dispose() {
      Logout();
    }

    protected abstract bool Login();

    protected abstract bool Logout();

    protected void HandleMuteStateChanged(bool muted) {
      if (HeadsetMuteStateChanged != null) {
        HeadsetMuteStateChanged(this, new MutePressedEventArgs(muted));
      }
    }

    protected void HandleCallAccepted() {
      if (HandleAcceptCall != null) 
        HandleAcceptCall(this, System.EventArgs.Empty);
    }

    protected void HandleCallEnded() {
      if (HandleEndCall != null)
        HandleEndCall(this, System.EventArgs.Empty);
    }

    protected abstract void CheckForEvents(object sender, ElapsedEventArgs args);

    public abstract int StartCall();

    public abstract bool AcceptCall(int callId);

    public abstract bool EndCall(int callId);

    public abstract bool Mute();

    public abstract bool Unmute();
  }
}
