/*
 * Base group identified by id and name, with value equality over both fields.
 */
using System;
using AgentClient.Core.Common;

namespace AgentClient.Core.Acd.GroupData
{
    public class Group : ICustodyItem, IEquatable<Group>
    {
        public Group()
        {
            ItemId = 0;
            Name = string.Empty;
        }

        public Group(int id, string name)
        {
            ItemId = id;
            Name = name;
        }
        
        public string Name {get; protected set; }

        #region ICustodyItem
        public int ItemId { get; protected set; }
        #endregion

        #region IEquatable
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact runtime-type check keeps a plain Group from equalling an AcdGroup that has
            // the same id and name when compared as objects.
            return obj.GetType() == GetType() && Equals((Group)obj);
        }

        public bool Equals(Group other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Unlike the object overload, this typed overload does not compare runtime types. A
            // Group and an AcdGroup with equal id and name are equal through it.
            return other.ItemId == ItemId && Equals(other.Name, Name);
        }

        public override int GetHashCode()
        {
            // Combines the id and the name hash so that equal groups hash alike; a null name
            // contributes 0.
            return ItemId*397 ^ (Name != null ? Name.GetHashCode() : 0);
        }
        #endregion

        public override string ToString()
        {
            return Name;
        }
    }

}
