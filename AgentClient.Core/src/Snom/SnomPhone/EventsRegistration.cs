/*
 * Tells the phone where to send its events. Register posts one form to action.htm that sets each
 * action_* setting to a URL on this machine's address and listening port. Unregister posts the
 * same keys with empty values. Both go through SetActionUrlsHttpRequest, which reads the response
 * to the end and discards it. The local address is fixed when the object is built.
 */
using System;
using System.IO;
using System.Net;

using AgentClient.Core.Snom.SnomPhone.Utils;

namespace AgentClient.Core.Snom.SnomPhone
{
    internal class EventsRegistration
    {
        private readonly IPAddress _localIpAddress;
        private readonly int _listeningPort;
        private readonly Browser _browser;
        private string username;
        private string phoneIpAddress;

        public EventsRegistration(string phoneIpAddress, string username, string password, CredentialCache cache, int listeningPort)
        {
            this.phoneIpAddress = phoneIpAddress;
            this.username = username;
            Password = password;
            _localIpAddress = NetUtil.GetLocalIpAddress();
            _listeningPort = listeningPort;
            // The Browser gets a null proxy here, while CommandsSender passes ProxyUri.
            _browser = new Browser(null, cache);
        }

        public string Password { get; set; }

        public bool UseCredentials { get { return !string.IsNullOrEmpty(username) || !string.IsNullOrEmpty(Password); } }

        public void Register()
        {
            // Every key here must also appear in Unregister's body, or that event keeps its URL
            // after unregistering. The event type is written as its enum name, which
            // EventsHttpListener parses back with Enum.Parse, so renaming a SnomEventType member
            // changes the callback URL.
            string requestContent = "action_dnd_on_url=" + GetActionUrl(SnomEventType.DndOn)
                                    + "&action_dnd_off_url=" + GetActionUrl(SnomEventType.DndOff)
                                    + "&action_redirection_on_url=" + GetActionUrl(SnomEventType.CallForwardingOn)
                                    + "&action_redirection_off_url=" + GetActionUrl(SnomEventType.CallForwardingOff)
                                    + "&action_incoming_url=" + GetActionUrl(SnomEventType.IncomingCall)
                                    + "&action_outgoing_url=" + GetActionUrl(SnomEventType.OutgoingCall)
                                    + "&action_setup_url=" + GetActionUrl(SnomEventType.SetupFinished)
                                    + "&action_offhook_url=" + GetActionUrl(SnomEventType.Offhook)
                                    + "&action_onhook_url=" + GetActionUrl(SnomEventType.Onhook)
                                    + "&action_missed_url=" + GetActionUrl(SnomEventType.MissedCall)
                                    + "&action_reg_failed=" + GetActionUrl(SnomEventType.RegistrationFailed)
                                    + "&action_connected_url=" + GetActionUrl(SnomEventType.Connected)
                                    + "&action_disconnected_url=" + GetActionUrl(SnomEventType.Disconnected)
                                    + "&action_log_on_url=" + GetActionUrl(SnomEventType.Logon)
                                    + "&action_log_off_url=" + GetActionUrl(SnomEventType.LogOff)
                                    + "&action_hold=" + GetActionUrl(SnomEventType.HoldCall)
                                    + "&action_unhold=" + GetActionUrl(SnomEventType.UnholdCall)
                                    + "&action_transfer=" + GetActionUrl(SnomEventType.TransferCall)
                                    + "&action_blind_transfer=" + GetActionUrl(SnomEventType.BlindTransfer)
                                    + "&action_attended_transfer=" + GetActionUrl(SnomEventType.AttendedTransfer)
                                    + "&action_received_attended_transfer=" + GetActionUrl(SnomEventType.ReceivedAttendedTransfer)
                                    + "&Settings=Save";
            SetActionUrlsHttpRequest(requestContent);
        }

        private void SetActionUrlsHttpRequest(string content)
        {
            string url = String.Format("http://{0}/action.htm", phoneIpAddress);
            var sr = new StreamReader(_browser.GetHttpPostStream(url, url, "application/x-www-form-urlencoded", content));
            sr.ReadToEnd();
        }

        private string GetActionUrl(SnomEventType snomEventType)
        {
            return Uri.EscapeDataString(
                String.Format("http://{0}:{1}/Events?event_type={2}&local=$local&remote=$remote&active_url=$active_url&active_user=$active_user&active_host=$active_host&csta_id=$csta_id&call-id=$call-id&display_local=$display_local&display_remote=$display_remote&expansion_module=$expansion_module&active_key=$active_key",
                              _localIpAddress, _listeningPort, snomEventType));
            
        }

        /// <summary>
        /// Uses the same keys as Register, all with empty values, and also ends with Settings=Save.
        /// </summary>
        public void Unregister()
        {
            SetActionUrlsHttpRequest(
                "action_dnd_on_url=&action_dnd_off_url=&action_redirection_on_url=&action_redirection_off_url=&action_incoming_url=&action_outgoing_url=&action_setup_url=&action_offhook_url=&action_onhook_url=&action_missed_url=&action_reg_failed=&action_connected_url=&action_disconnected_url=&action_log_on_url=&action_log_off_url=&action_hold=&action_unhold=&action_transfer=&action_blind_transfer=&action_attended_transfer=&action_received_attended_transfer=&Settings=Save");
        }
    }
}
