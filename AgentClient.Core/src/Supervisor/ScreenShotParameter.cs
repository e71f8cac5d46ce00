namespace AgentClient.Core.Supervisor;

/// <summary>
/// Thumbnail size in pixels, 400 wide and 180 high.
/// </summary>
public static class ScreenShotParameter
{
    /// <summary>
    /// Image width and height
    /// </summary>
    public const int SmallPictureHeight = 180;
    public const int SmallPictureWidth = 400;
}
