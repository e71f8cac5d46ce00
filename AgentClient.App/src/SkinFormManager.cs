/*
 * Saves the default DevExpress look and feel (skin name, style and Windows XP theme flag) as XML
 * through LookAndFeelSettings, and restores it from that file.
 */
using DevExpress.LookAndFeel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System;

namespace AgentClient.App
{
    public class SkinFormManager
    {
        public static void Save(string fileName)
        {
            LookAndFeelSettings lafs = new LookAndFeelSettings();

            lafs.SkinName = UserLookAndFeel.Default.SkinName;
            lafs.Style = UserLookAndFeel.Default.Style;
            lafs.UseWindowsXPTheme = UserLookAndFeel.Default.UseWindowsXPTheme;

            // FileMode.Create replaces any existing file at that path.
            using ( FileStream fs = new FileStream( fileName, FileMode.Create ) )
            {
                XmlSerializer serializer = new XmlSerializer( typeof( LookAndFeelSettings ) );
                serializer.Serialize( fs, lafs );
            }
        }

        public static void Load(string fileName)
        {
            // A missing file leaves the current look and feel untouched.
            if ( !File.Exists( fileName ) )
                return;

            using ( FileStream fs = new FileStream( fileName, FileMode.Open ) )
            {
                // With DTDs prohibited, a file that contains one fails with XmlException, which is
                // ignored below like other malformed content.
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                try
                {
                    using ( XmlReader reader = XmlReader.Create( fs, readerSettings ) )
                    {
                        XmlSerializer serializer = new XmlSerializer( typeof( LookAndFeelSettings ) );
                        // Settings apply only when the root deserializes to LookAndFeelSettings.
                        // The skin name is assigned last, after the style.
                        if ( serializer.Deserialize( reader ) is LookAndFeelSettings lafs )
                        {
                            UserLookAndFeel.Default.UseWindowsXPTheme = lafs.UseWindowsXPTheme;
                            UserLookAndFeel.Default.Style = lafs.Style;
                            UserLookAndFeel.Default.SkinName = lafs.SkinName;
                        }
                    }
                }
                catch ( InvalidOperationException )
                {
                }
                catch ( XmlException )
                {
                }
            }
        }
    }

    [Serializable]
    public class LookAndFeelSettings
    {
        /// <summary>
        /// These are public fields because XmlSerializer writes and reads the public fields and
        /// properties of the type.
        /// </summary>
        public string SkinName;
        public LookAndFeelStyle Style;
        public bool UseWindowsXPTheme;
    }
}
