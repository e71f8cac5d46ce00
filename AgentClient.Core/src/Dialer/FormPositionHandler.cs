/*
 * Holds a window's position, state and size and converts them to and from
 * "x;y;state;width;height", with state coded 0 minimized, 1 normal, 2 maximized. The parsing
 * constructor starts from defaults and overwrites them, and a static helper builds a map of
 * handlers keyed by integer from an "@"-separated cache.
 */
using AgentClient.CrossCutting.Logger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    /// Verwaltet die Positionen der Fenster als eigener Typ
    /// </summary>
    public class FormPositionHandler
    {
        public Point LastWindowPosition { get; set; }
        /// <summary>
        /// Letzter bekannter Status des Windows (MAximized, Minimized, Normal)
        /// </summary>
        public FormWindowState LastWindowState { get; set; }
        /// <summary>
        /// Zuletzt genutzte Fenstergröße
        /// </summary>
        public Size WindowsSize { get; set; }

        public FormPositionHandler()
        {
            LastWindowPosition = Point.Empty;
            LastWindowState = FormWindowState.Normal;
            // Default size kept when no string is given or parsing stops before the size is read.
            WindowsSize = new Size(930, 600);
        }

        public FormPositionHandler(string postion)
            : this()
        {
            if (string.IsNullOrEmpty(postion)) return;
            try
            {
                string[] data = postion.Split(';');
                // Anything but exactly five fields keeps all defaults; a bad number throws inside
                // the try and is logged, keeping whatever was already set, e.g. a parsed position
                // with the default state.
                if (data.Length != 5) return;
                LastWindowPosition = new Point(Convert.ToInt32(data[0]), Convert.ToInt32(data[1]));
                switch (Convert.ToInt32(data[2]))
                {
                    case 0:
                        LastWindowState = FormWindowState.Minimized;
                        break;
                    case 2:
                        LastWindowState = FormWindowState.Maximized;
                        break;
                    default:
                        LastWindowState = FormWindowState.Normal;
                        break;
                }
                // Size is only read for normal windows, so "10;20;2;800;500" keeps the default
                // 930x600.
                if (LastWindowState == FormWindowState.Normal)
                {
                    WindowsSize = new Size(Convert.ToInt32(data[3]), Convert.ToInt32(data[4]));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        public override string ToString()
        {
            int state = LastWindowState == FormWindowState.Minimized ? 0 : (LastWindowState == FormWindowState.Maximized ? 2 : 1);
            return LastWindowPosition.X + ";"
                   + LastWindowPosition.Y + ";"
                   + state + ";" +
                   WindowsSize.Width + ";" +
                   WindowsSize.Height;
        }

        public static Dictionary<int, FormPositionHandler> MakeListFromClientCache(string cache)
        {
            Dictionary<int, FormPositionHandler> retList = new Dictionary<int, FormPositionHandler>();
            string[] temp = cache.Split('@');
            // Pieces must alternate key and position, e.g. "1@10;20;1;800;500"; an odd count
            // returns an empty map. Repeated keys keep the last entry, and a non-numeric key
            // throws.
            if ((temp.Length % 2) != 0) return retList;
            for (int idx = 0; idx < temp.Length; idx += 2)
                retList[Convert.ToInt32(temp[idx])] = new FormPositionHandler(temp[idx + 1]);
            return retList;
        }
    }

}
