namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// How many days can be selected and how clicks change the selection.
    /// </summary>
    public enum McSelectionMode
    {
        None,           	// Never any selection at all
        One,             	// Only one single day can be selected
        MultiSimple,     	// Several days may be selected, and each click will toggle the selection state
        MultiExtended,   	// Several days may be selected, with extended selection functionality
    }
}
