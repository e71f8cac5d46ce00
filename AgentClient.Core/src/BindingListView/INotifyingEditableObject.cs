/*
 * Extends IEditableObject with three events for when an edit begins, is cancelled or ends.
 */
using System;
using System.ComponentModel;

namespace AgentClient.Core.BindingListView
{
    interface INotifyingEditableObject : IEditableObject
    {
        event EventHandler EditBegun;
        event EventHandler EditCancelled;
        event EventHandler EditEnded;
    }
}
