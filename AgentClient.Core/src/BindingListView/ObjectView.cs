using System;
using System.ComponentModel;

namespace AgentClient.Core.BindingListView
{
    /// <summary>
    /// An item of a BindingListView: wraps one object of the source list and shows its properties as its own,
    /// so bound controls read them straight through it.
    /// </summary>
    public class ObjectView<T> : ICustomTypeDescriptor
    {
        private readonly T item;

        public ObjectView(T item)
        {
            this.item = item;
        }

        public T Object
        {
            get { return item; }
        }

        /// <summary>
        /// Two views are equal when they wrap the same object, so a selection survives a new filter or sort.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ObjectView<T>;
            return other != null && Equals(item, other.item);
        }

        public override int GetHashCode()
        {
            return item == null ? 0 : item.GetHashCode();
        }

        public override string ToString()
        {
            return item == null ? string.Empty : item.ToString();
        }

        #region ICustomTypeDescriptor Members

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(item);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(item);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(item);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(item);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(item);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(item);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(item, editorBaseType);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(item);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(item, attributes);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return TypeDescriptor.GetProperties(typeof(T));
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(typeof(T), attributes);
        }

        /// <summary>
        /// The wrapped object owns every property, so a property descriptor reads it, not this view.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return item;
        }

        #endregion
    }
}
