namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// Whether a click event needs a single or double click.
    /// </summary>
    internal enum McClickMode
    {
        Single,	 			// Triggers the ClickEventHandler with a single-click
        Double,	 			// Triggers the ClickEventHandler with a double-click
    }
}
