namespace AgentClient.Core.Enums;

/// <summary>
/// Contains all availible queue types
/// in the ACD-system. For CISCO devices 
/// </summary>
public enum LineOwnerType
{
    Nothing = 0,
    Group = 1,
    Agent = 2,
    Announcement = 3,
    Mailbox = 4,
    Prefix = 5,
    Time = 6,
    Menu = 7,
    PrefixV2 = 8,
    Percent = 9,
    MailboxReplay = 10,
    ConfAnnouncement = 11,
    CallNumber = 12,
    RoutingChain = 13,

    ApplRead = 14,
    ApplConnect = 15,
    GetUserInput = 17,
        
    Condition = 18,
    HeadNumber = 19
}
