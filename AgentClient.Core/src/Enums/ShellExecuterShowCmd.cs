/*
 * Window show commands numbered 0 to 11; Maximize and ShowMaximized share 3, so ToString on 3 may
 * print either name.
 */
namespace AgentClient.Core.Enums;

public enum ShellExecuterShowCmd
{
    Hide = 0,
    ShowNormal = 1,
    ShowMinimized = 2,
    Maximize = 3,
    ShowMaximized = 3,
    ShowNoActivate = 4,
    Show = 5,
    Minimize = 6,
    ShowMinNoActive = 7,
    ShowNotActivated = 8,
    Restore = 9,
    ShowDefault = 10,
    ForceMinimize = 11
}
