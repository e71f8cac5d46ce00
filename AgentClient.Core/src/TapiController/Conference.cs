/*
 * Groups AcdCall objects under one conference id, keyed by call id. The first conferee acts as the
 * controlling call: every join and removal request goes through it. Adding, removing, clearing
 * handlers and formatting all lock the conferees dictionary. When that first call is disposed,
 * Decomposed is raised with this conference.
 */
using System;
using System.Collections.Generic;

using AgentClient.CrossCutting.Logger;

using AgentClient.Core.Communication;
using AgentClient.Core.Common;

namespace AgentClient.Core.TapiController
{
    public class Conference : IConference
    {

        #region public types

        public delegate void ConferenceHandler(Conference conference);

        #endregion

        #region public events

        public event ConferenceHandler Decomposed;

        #endregion

        #region private fields

        private readonly Dictionary<int, AcdCall> conferees = new Dictionary<int, AcdCall>();
        private readonly AcdCall call;

        #endregion

        #region c'tor

        /// <summary>
        /// Initializes a new instance of the <see cref="Conference"/> class.
        /// </summary>
        /// <param name="conferenceId">The conference id.</param>
        /// <param name="conferee">The first conferee.</param>
        public Conference(int conferenceId, AcdCall conferee)
        {
            Id = conferenceId;
            lock (conferees)
            {
                call = conferee;
                // The handler ignores which call was disposed and reports this conference.
                // Disposal of the first conferee is therefore what signals subscribers that the
                // conference has ended.
                call.CallDisposed += acdCall => Decomposed?.Invoke(this);

                conferees.Add(call.Id, call);
            }
        }

        #endregion

        #region public methods

        public void AddConferee(AcdCall conferee)
        {
            Logger.Trace("{0} add to {1}", conferee, this);
            lock (conferees)
            {
                // Call ids key the dictionary, so a non-positive id is rejected with
                // ArgumentException. A duplicate positive id makes Dictionary.Add throw before any
                // join request is sent.
                if (conferee.Id > 0)
                {
                    conferees.Add(conferee.Id, conferee);

                    // A zero conference handle on the first call means no conference exists yet,
                    // so the first added conferee starts one through Conference. Later conferees
                    // join through AddToConference.
                    if (call.ConferenceHandle == IntPtr.Zero)
                    {
                        call.Conference(conferee, null);
                    }
                    else
                    {
                        call.AddToConference(conferee, null);
                    }
                }
                else
                    throw new ArgumentException("AddConferee: Id of AcdCall isn't > 0");
            }
        }

        public void DeleteConferee(IConferee conferee)
        {
            lock (conferees)
            {
                // Only calls recorded in this conference are removed; an unknown call id does
                // nothing.
                if (conferees.TryGetValue(conferee.Info.CallId, out AcdCall call))
                {
                    this.call.RemoveFromConference(call, null);
                }
            }
        }

        public void DeleteConference()
        {
            lock (conferees)
            {
                // Setting the event to null drops every subscriber, so a later disposal of the
                // first call raises nothing.
                Decomposed = null;
            }
        }

        public int Id { get; private set; }

        public override string ToString()
        {
            lock (conferees)
            {
                string calls = string.Empty;
                try
                {
                    foreach (AcdCall call in conferees.Values)
                    {
                        // The first call is written alone and later ones get a ", " prefix, so two
                        // calls A and B in conference 7 give "Conference Id=7 (calls: A, B)".
                        if (calls == string.Empty)
                        {
                            calls = call.ToString();
                        }
                        else
                            calls += ", " + call;
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("ToString failed", e);
                }

                return string.Format("Conference Id={0} (calls: {1})", Id, calls);
            }
        }
        #endregion


    }
}
