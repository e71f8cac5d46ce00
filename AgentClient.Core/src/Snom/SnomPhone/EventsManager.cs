/*
 * Pairs the phone-side registration with the local listener on one port. The constructor first
 * writes the action URLs to the phone, then starts listening, and re-raises every listener event
 * as its own EventArrived. Dispose only stops the listener, while UnregisterEvents also clears the
 * URLs on the phone and logs failures rather than throwing them.
 */
using System;
using System.Net;

namespace AgentClient.Core.Snom.SnomPhone
{
    internal class EventsManager
    {
        private readonly EventsRegistration _eventsRegistration;
        private readonly EventsHttpListener _eventsHttpListener;

        public event SnomGenericEventHandler EventArrived;

        public void Dispose()
        {
            if (_eventsHttpListener != null)
                _eventsHttpListener.Stop();
        }

        public EventsManager(string phoneIpAddress, string username, string password, CredentialCache cache, int listeningPort)
        {
            _eventsRegistration = new EventsRegistration(phoneIpAddress, username, password, cache, listeningPort);
            // Registration runs first; if it throws, the constructor fails and no listener is
            // started.
            _eventsRegistration.Register();
            _eventsHttpListener = new EventsHttpListener(listeningPort);
            _eventsHttpListener.EventArrived += EventsHttpListenerEventArrived;
            _eventsHttpListener.Start();
        }


        private void EventsHttpListenerEventArrived(object sender, SnomGenericEventArgs e)
        {
            if (EventArrived != null)
            {
                EventArrived(this, e);
            }
        }

        public int ListeningPort
        {
            get { return _eventsHttpListener.HttpServerPort; }
        }

        public void UnregisterEvents()
        {
            try
            {
                _eventsHttpListener.Stop();
                _eventsRegistration.Unregister();
            }
            catch (Exception e)
            {
                CrossCutting.Logger.Logger.ErrorException(e);
            }
        }
    }
}
