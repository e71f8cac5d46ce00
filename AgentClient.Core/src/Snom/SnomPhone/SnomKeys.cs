/*
 * Holds the key names that CommandsSender.SendKey puts after command.htm?key=, so each value goes
 * into the URL exactly as written.
 */
namespace AgentClient.Core.Snom.SnomPhone
{
    /// <summary>
    /// Holds constants only; SnomPhone itself sends Hold, OnHook and OffHook.
    /// </summary>
    public class SnomKeys
    {
        public const string Cancel = "CANCEL";
        public const string Enter = "ENTER";
        public const string OffHook = "OFFHOOK";
        public const string OnHook = "ONHOOK";
        public const string Right = "RIGHT";
        public const string Left = "LEFT";
        public const string Up = "UP";
        public const string Down = "DOWN";
        public const string Menu  = "MENU";
        public const string Redial = "REDIAL";
        public const string Dnd = "DND";
        public const string F1 = "F1";
        public const string F2 = "F2";
        public const string F3 = "F3";
        public const string F4 = "F4";
        public const string Mute = "MUTE";
        public const string Speaker = "SPEAKER";
        public const string Transfer = "TRANSFER";
        public const string Hold = "HOLD";
        /// <summary>
        /// Digits and star are plain characters because they need no URL escaping.
        /// </summary>
        public const string Key0 = "0";
        public const string Key1 = "1";
        public const string Key2 = "2";
        public const string Key3 = "3";
        public const string Key4 = "4";
        public const string Key5 = "5";
        public const string Key6 = "6";
        public const string Key7 = "7";
        public const string Key8 = "8";
        public const string Key9 = "9";
        public const string KeyStar = "*";
        /// <summary>
        /// The sharp key is stored percent-encoded because a bare # would end the query and start a
        /// URL fragment, so the key would never reach the phone.
        /// </summary>
        public const string KeySharp = "%23";
        public const string ProgramKey1 = "P1";
        public const string ProgramKey2 = "P2";
        public const string ProgramKey3 = "P3";
        public const string ProgramKey4 = "P4";
        public const string ProgramKey5 = "P5";
        public const string ProgramKey6 = "P6";
        public const string ProgramKey7 = "P7";
        public const string ProgramKey8 = "P8";
        public const string ProgramKey9 = "P9";
        public const string ProgramKey10 = "P10";
        public const string ProgramKey11 = "P11";
        public const string ProgramKey12 = "P12";
        public const string Ek0 = "EK0";
        public const string Ek1 = "EK1";
        public const string Ek2 = "EK2";
        public const string Ek3 = "EK3";
        /// <summary>
        /// The Dtmf constants repeat the values of Key0 to Key9, star and sharp, so either set
        /// sends the same key name.
        /// </summary>
        public const string Dtmf0 = "0";
        public const string Dtmf1 = "1";
        public const string Dtmf2 = "2";
        public const string Dtmf3 = "3";
        public const string Dtmf4 = "4";
        public const string Dtmf5 = "5";
        public const string Dtmf6 = "6";
        public const string Dtmf7 = "7";
        public const string Dtmf8 = "8";
        public const string Dtmf9 = "9";
        public const string DtmfStar = "*";
        public const string DtmfSharp = "%23";
    }
}
