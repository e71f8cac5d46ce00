using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace AgentClient.App
{
    /// <summary>
    /// Subset of the WebBrowser members the desktop uses, so a browser can be swapped behind this
    /// interface.
    /// </summary>
    public interface IAgentWebBrowser
    {
        /// <summary>
        /// Occurs when a new Document has been successfully created and loaded.
        /// </summary>
        event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

        /// <summary>Occurs when the DocumentTitle property value has changed.</summary>
        event EventHandler DocumentTitleChanged;

        /// <summary>Occurs when the WebBrowser has navigated to a new location.</summary>
        event WebBrowserNavigatedEventHandler Navigated;

        /// <summary>Gets the HTML document currently displayed in the WebBrowser control.</summary>
        /// <returns>The HTML document currently displayed.</returns>
        HtmlDocument Document { get; }

        /// <summary>Gets the title of the current WebBrowser document.</summary>
        /// <returns>The title of the current WebBrowser document.</returns>
        string DocumentTitle { get; }

        /// <summary>Gets or sets a value indicating whether the WebBrowser control displays a shortcut menu for the WebBrowser control, or Internet Explorer-specific shortcuts for use while the browser is active.</summary>
        /// <returns>true if a shortcut menu will be displayed; otherwise, false. The default is true.</returns>
        bool IsWebBrowserContextMenuEnabled { get; set; }

        /// <summary>Gets or sets a value that will be made available to the script running in the WebBrowser during the current navigation.</summary>
        /// <returns>The value made available to the script running in the WebBrowser.This value is available to the script by means of the window.external JavaScript global variable.This property is only useful in homogenous hosting situations where the host is aware of the scripting object provided to the control.The object type must be marked as ComVisible in a .NET Framework application.</returns>
        object ObjectForScripting { get; set; }

        /// <summary>Gets or sets a value indicating whether dialog boxes are suppressed.</summary>
        /// <returns>true if dialog boxes are suppressed; otherwise, false.The default is false.</returns>
        bool ScriptErrorsSuppressed { get; set; }

        /// <summary>Returns the URL of the current document.</summary>
        /// <returns>A URL specifying the location of the current document.</returns>
        Uri Url { get; set; }

        /// <summary>Gets the version of the WebBrowser control. This is not the version of the document, but of the WebBrowser control itself. This affects the availability of certain features, such as SuppressScriptErrors.</summary>
        /// <returns>The <see cref="T:System.Version"/> of the WebBrowser control.</returns>
        Version Version { get; }

        /// <summary>Gets or sets a value indicating whether keyboard shortcuts for the WebBrowser control are enabled.</summary>
        /// <returns>true if shortcuts are enabled; otherwise, false.</returns>
        bool WebBrowserShortcutsEnabled { get; set; }

        /// <summary>
        /// Loads the document at the given address.
        /// </summary>
        void Navigate(Uri uri);

        /// <summary>Reloads the current document.</summary>
        void Refresh();

        /// <summary>Halts the download of a document into the WebBrowser control.</summary>
        void Stop();

        /// <summary>Clears all the resources used by this WebBrowser instance.</summary>
        void Dispose();
    }
}
