namespace AgentClient.Core.Enums;

/// <summary>
/// Client and Server share a comment, but the numbers distinguish who opens the URL.
/// </summary>
public enum UrlInvoker
{
    //  if an incall-url is opened with output phone number inform phonebook
    Client = 0,
    //  if an incall-url is opened with output phone number inform phonebook
    Server = 1,
    /// <summary>
    /// Used internal only. Starts a hidden InternetExplorer
    /// which parses the URL. (e.g. for CTI/a7n). This one will not be save as a TCLI-Entry.
    /// </summary>
    ClientHidden = 2,
    /// <summary>
    /// same as <see cref="Client"/>, but output phone number is currently not inform phonebook.
    /// We use a system browser interface object instead of WebBrower
    /// to open the url.
    /// </summary>
    /// <remarks>The result code field could not be used</remarks>
    ClientBrowser = 3
}
