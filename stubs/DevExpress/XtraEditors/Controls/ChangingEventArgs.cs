// Stands in for DevExpress: the event of an editor value about to change.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls;

public class ChangingEventArgs : CancelEventArgs
{
    public ChangingEventArgs(object oldValue, object newValue)
    {
        this.OldValue = oldValue;
        this.NewValue = newValue;
    }

    public object OldValue { get; }

    public object NewValue { get; set; }
}

public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
