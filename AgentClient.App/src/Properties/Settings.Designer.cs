namespace AgentClient.App.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;

    [CompilerGenerated]
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("WhiteSmoke")]
        public Color FormBackColor
        {
            get
            {
                return ((Color)(this["FormBackColor"]));
            }
            set
            {
                this["FormBackColor"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("Silver")]
        public Color GridViewGridColor
        {
            get
            {
                return ((Color)(this["GridViewGridColor"]));
            }
            set
            {
                this["GridViewGridColor"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("White")]
        public Color RowCellStyleBackColor
        {
            get
            {
                return ((Color)(this["RowCellStyleBackColor"]));
            }
            set
            {
                this["RowCellStyleBackColor"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("Black")]
        public Color RowCellStyleForeColor
        {
            get
            {
                return ((Color)(this["RowCellStyleForeColor"]));
            }
            set
            {
                this["RowCellStyleForeColor"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("255, 255, 130")]
        public Color RowCellStyleSelectionBackColor
        {
            get
            {
                return ((Color)(this["RowCellStyleSelectionBackColor"]));
            }
            set
            {
                this["RowCellStyleSelectionBackColor"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("Black")]
        public Color RowCellStyleSelectionForeColor
        {
            get
            {
                return ((Color)(this["RowCellStyleSelectionForeColor"]));
            }
            set
            {
                this["RowCellStyleSelectionForeColor"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("255, 255, 210")]
        public Color AlternatingRowCellStyleBackColor
        {
            get
            {
                return ((Color)(this["AlternatingRowCellStyleBackColor"]));
            }
            set
            {
                this["AlternatingRowCellStyleBackColor"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("Black")]
        public Color AlternatingRowCellStyleForeColor
        {
            get
            {
                return ((Color)(this["AlternatingRowCellStyleForeColor"]));
            }
            set
            {
                this["AlternatingRowCellStyleForeColor"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("255, 255, 130")]
        public Color AlternatingRowCellStyleSelectionBackColor
        {
            get
            {
                return ((Color)(this["AlternatingRowCellStyleSelectionBackColor"]));
            }
            set
            {
                this["AlternatingRowCellStyleSelectionBackColor"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("Black")]
        public Color AlternatingRowCellStyleSelectionForeColor
        {
            get
            {
                return ((Color)(this["AlternatingRowCellStyleSelectionForeColor"]));
            }
            set
            {
                this["AlternatingRowCellStyleSelectionForeColor"] = value;
            }
        }
    }
}
