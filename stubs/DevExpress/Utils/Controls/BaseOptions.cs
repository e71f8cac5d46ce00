// Stands in for DevExpress: the base of a control's option sets, which tells its owner when an option changes.
namespace DevExpress.Utils.Controls
{
    using System;

    public class BaseOptions
    {
        internal event EventHandler Changed;

        /// <summary>Sets the option and tells the owner where its value changed.</summary>
        protected void Set<T>(ref T option, T value)
        {
            if (Equals(option, value)) return;
            option = value;
            this.Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
