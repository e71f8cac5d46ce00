/*
 * Tags a request with an id and its creation time so its age can be measured. Equality and hashing
 * use the id only, so two markers with the same id match regardless of when they were created.
 */
using System;

namespace AgentClient.Core.Acd.ConfigData
{
    public class RequestMarker : IEquatable<RequestMarker>
    {
        private readonly int id;
        private readonly int tickcount;

        public RequestMarker(int id)
        {
            this.id = id;
            // Environment.TickCount is in milliseconds since system start.
            tickcount = Environment.TickCount;
        }

        /// <summary>
        /// Created at tick 1000 and read at tick 3500, the age is 2.5 seconds; Math.Abs keeps the
        /// result positive when the counter has wrapped.
        /// </summary>
        public TimeSpan GetAge()
        {
            return new TimeSpan(0, 0, 0, 0, Math.Abs(Environment.TickCount - tickcount));
        }


        #region IEquatable<RequestMarker> Members

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact type RequestMarker, so instances of derived types never match
            // through this overload.
            return obj.GetType() == typeof(RequestMarker) && Equals((RequestMarker)obj);
        }

        public bool Equals(RequestMarker other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.id == id;
        }

        public override int GetHashCode()
        {
            return id;
        }

        /// <summary>
        /// The static object.Equals handles nulls on either side before calling the instance
        /// Equals.
        /// </summary>
        public static bool operator ==(RequestMarker left, RequestMarker right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(RequestMarker left, RequestMarker right)
        {
            return !Equals(left, right);
        }

        #endregion
    }

}
