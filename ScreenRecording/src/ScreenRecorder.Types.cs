namespace ScreenRecording;

public delegate void ScreenRecorderReadyEventHandler(object sender, ScreenRecorderReadyEventArgs args);

public delegate void ScreenRecorderErrorEventHandler(object sender, ScreenRecorderErrorEventArgs args);

public enum ScreenshotModeValues
{
    /// <summary>
    /// Capture no screenshots
    /// </summary>
    None,

    /// <summary>
    /// Capture only the client window (with no window borders)
    /// </summary>
    ClientOnly,

    /// <summary>
    /// Capture from given regions list
    /// </summary>
    List,

    /// <summary>
    /// Capture only the client's own windows, all others hidden
    /// </summary>
    CaptureApplication
}

public enum ScreenRecorderOutputType
{
    Nothing,
    Video,
    Zip
}
