using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AgentClient.Core
{
    /// <summary>
    /// Mono's WinForms Binding follows its data source only through a "&lt;Property&gt;Changed" event,
    /// where Windows also follows INotifyPropertyChanged. This provider gives every
    /// INotifyPropertyChanged object such an event for each property that has none, raised from
    /// PropertyChanged on the thread of the bound control.
    /// </summary>
    internal sealed class PropertyChangedEventProvider : TypeDescriptionProvider
    {
        public PropertyChangedEventProvider() : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            var descriptor = base.GetTypeDescriptor(objectType, instance);
            return instance is INotifyPropertyChanged ? new Descriptor(descriptor) : descriptor;
        }

        private sealed class Descriptor : CustomTypeDescriptor
        {
            public Descriptor(ICustomTypeDescriptor parent) : base(parent)
            {
            }

            public override EventDescriptorCollection GetEvents() => WithChangedEvents(base.GetEvents());

            public override EventDescriptorCollection GetEvents(Attribute[] attributes) => WithChangedEvents(base.GetEvents(attributes));

            private EventDescriptorCollection WithChangedEvents(EventDescriptorCollection events) => new EventDescriptorCollection(events.Cast<EventDescriptor>()
                .Concat(GetProperties().Cast<PropertyDescriptor>().Where(p => events.Find(p.Name + "Changed", false) == null).Select(p => (EventDescriptor)new ChangedEvent(p)))
                .ToArray());
        }

        private sealed class ChangedEvent : EventDescriptor
        {
            private readonly PropertyDescriptor property;

            public ChangedEvent(PropertyDescriptor property) : base(property.Name + "Changed", null)
            {
                this.property = property;
            }

            public override Type ComponentType => property.ComponentType;

            public override Type EventType => typeof(EventHandler);

            public override bool IsMulticast => true;

            /// <summary>The binding that hooks the event is left off when its control is disposed.</summary>
            public override void AddEventHandler(object component, Delegate value)
            {
                var source = (INotifyPropertyChanged)component;
                var control = (value.Target as Binding)?.Control;
                PropertyChangedEventHandler follow = (sender, e) =>
                {
                    if (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != property.Name || control != null && control.IsDisposed)
                        return;
                    if (control != null && control.IsHandleCreated && control.InvokeRequired)
                        control.BeginInvoke(value, sender, EventArgs.Empty);
                    else
                        value.DynamicInvoke(sender, EventArgs.Empty);
                };
                source.PropertyChanged += follow;
                if (control != null)
                    control.Disposed += (sender, e) => source.PropertyChanged -= follow;
            }

            /// <summary>Mono's Binding never removes the handler it adds; AddEventHandler removes it with the control.</summary>
            public override void RemoveEventHandler(object component, Delegate value)
            {
            }
        }
    }
}
