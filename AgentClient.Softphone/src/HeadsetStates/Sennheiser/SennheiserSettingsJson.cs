/*
 * Fixed login payload that the HTTP headset connection serializes and posts when logging in. It is
 * a connection request naming the client, with offhook and mute support marked "Yes" and redial
 * and audio device change support marked "No".
 */
namespace AgentClient.Softphone.HeadsetStates.Sennheiser
{
  internal class SennheiserSettingsJson
  {
      public readonly string Event;
      public readonly string EventType;

      public readonly string RedialSupport;
      public readonly string OffHookSupport;
      public readonly string MuteSupport;
      public readonly string AudioDeviceChangesSupport;
      public readonly string SPIconImage;
      public readonly string SPName;

      public SennheiserSettingsJson() {
          string no = "No";
          string yes = "Yes";
          Event = "EstablishConnection";
          EventType = "Request";
          SPName = "ProfessionalClient";
          SPIconImage = "";
          RedialSupport = no;
          OffHookSupport = yes;
          MuteSupport = yes;
          AudioDeviceChangesSupport = no;
      }
  }
}
