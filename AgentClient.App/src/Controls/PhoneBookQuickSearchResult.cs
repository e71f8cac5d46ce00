namespace AgentClient.App.Controls
{
    /// <summary>
    /// One row of the phone book's quick search: a usable mail address of an entry, with the
    /// entry's name.
    /// </summary>
    internal class PhoneBookQuickSearchResult
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string EMail { get; set; }
    }
}
