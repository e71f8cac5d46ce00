// Stand-in for CefSharp's Cef class, the global state of the embedded Chromium engine. No engine
// is loaded here; Shutdown only marks it as shut down, as the real call ends it for the process.
namespace CefSharp
{
    public static class Cef
    {
        public static bool IsShutdown { get; private set; }

        public static void Shutdown()
        {
            IsShutdown = true;
        }
    }
}
