// Stand-in for CefSharp.WinForms.ChromiumWebBrowser, the control that shows a page in the
// embedded Chromium engine. It renders nothing: it keeps the address it is given and raises the
// load events for it, so its host follows the same path as with a real page.
using System;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        public ChromiumWebBrowser(string address = "")
        {
            Address = address ?? string.Empty;
        }

        public event EventHandler<FrameLoadStartEventArgs> FrameLoadStart;

        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        public string Address { get; private set; }

        public bool IsLoading { get; private set; }

        public void Load(string url)
        {
            Address = url ?? string.Empty;
            IsLoading = true;
            FrameLoadStart?.Invoke(this, new FrameLoadStartEventArgs(Address));
            IsLoading = false;
            FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(Address));
        }

        public void Reload()
        {
            Load(Address);
        }

        public void Stop()
        {
            IsLoading = false;
        }
    }
}
