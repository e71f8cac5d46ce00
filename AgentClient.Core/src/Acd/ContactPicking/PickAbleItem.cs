/*
 * Base class for the entries in the pickable-contacts list. It holds the fields every channel
 * shares and picks an icon by pick type. Its virtual members return placeholder values such as
 * "--", 0, an empty string or a default DateTime, and subclasses such as PickAbleCall override
 * them with real data.
 */
using AgentClient.Core.Annotations;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Enums;
using AgentClient.Core.Properties;

namespace AgentClient.Core.Acd.ContactPicking
{
    using Resources = AgentClient.Core.Properties.Resources;

    public class PickAbleItem
    {
        private readonly PickTyp picktyp;
        private readonly int groupId;
        private string groupName;
        private string from;
        private string to;
        private readonly int pickableItemId;
        private readonly bool vip;

        /// <summary>
        /// Protected, so only subclasses create items; vip is false unless a subclass passes it.
        /// </summary>
        protected PickAbleItem(int groupId, string groupName, string from, string to, int pickableItemId, PickTyp picktyp, bool vip = false)
        {
            try
            {
                this.groupId = groupId;
                GroupName = groupName;
                From = from;
                To = to;
                this.pickableItemId = pickableItemId;
                this.picktyp = picktyp;
                this.vip = vip;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        public PickTyp Picktyp
        {
            get { return picktyp; }
        }

        /// <summary>
        /// Email goes through CheckForSubChanel so a subclass can swap the email icon. Call shows
        /// the VIP icon when vip is set. Any type not listed gets a new blank 1x1 bitmap on every
        /// read.
        /// </summary>
        [UsedImplicitly]
        public Image PicktypImage
        {
            get
            {
                switch (picktyp)
                {
                    case PickTyp.Email:
                        return CheckForSubChanel();
                    case PickTyp.Facebook:
                        return Resources.facebook;
                    case PickTyp.Fax:
                        return Resources.fax;
                    case PickTyp.Letter:
                        return Resources.document;
                    case PickTyp.Sms:
                        return Resources.sms;
                    case PickTyp.Twitter:
                        return Resources.twitter;
                    case PickTyp.Call:
                        return vip ? Resources.vip16 : Resources.phone_green;
                }

                return new Bitmap(1, 1);
            }
        }

        /// <summary>
        /// Override point for the email icon; the base version always returns the plain email
        /// image.
        /// </summary>
        protected virtual Image CheckForSubChanel()
        {
            return Resources.email;
        }

        /// <summary>
        /// Protected; PickAbleCall.Equals reads it to compare group ids.
        /// </summary>
        protected int GroupId
        {
            get { return groupId; }
        }

        [UsedImplicitly]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        [UsedImplicitly]
        public string From
        {
            get { return from; }
            set { from = value; }
        }

        [UsedImplicitly]
        public string To
        {
            get { return to; }
            set { to = value; }
        }

        /// <summary>
        /// The id the controller puts into pick requests: a call id for calls and a UMS id for
        /// emails.
        /// </summary>
        internal int PickableItemId
        {
            get { return pickableItemId; }
        }

        [UsedImplicitly]
        public virtual string AgentName
        {
            get { return "--"; }
        }

        [UsedImplicitly]
        public virtual double SinceInSeconds
        {
            get { return 0; }
        }

        [UsedImplicitly]
        public virtual int RingTimeLeftInSeconds
        {
            get
            {
                return 0;
            }
        }

        [UsedImplicitly]
        public virtual string DisplayReceivedTime
        {
            get
            {
                return String.Empty;
            }
        }

        [UsedImplicitly]
        public virtual DateTime ReceivedTimeSortValue
        {
            // Returns DateTime.MinValue's value, so items without a receive time sort before all
            // real times in ascending order.
            get{return new DateTime();}
        }

        /// <summary>
        /// The base setter discards the value; only an overriding subclass can store a subject.
        /// </summary>
        [UsedImplicitly]
        public virtual string Subject
        {
            get
            {
                return "--";
            }
            set {}
        }

        /// <summary>
        /// Like Subject, the base getter shows "--" and the base setter ignores writes.
        /// </summary>
        public virtual string FollowUpDateTimeString
        {
            get
            {
                return "--";
            }
            set {}
        }

        public virtual string FollowUpUserName
        {
            get
            {
                return "--";
            }
            set {}
        }
    }
}
