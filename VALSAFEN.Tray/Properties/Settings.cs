/*
 * Exposes the application's read-only, application-scoped settings through one shared Default
 * instance: the snippet folder and the fonts and colours of the input and output text. Each getter
 * looks up its value by name in ApplicationSettingsBase, which takes it from the configuration
 * file or else from the DefaultSettingValue text converted to the property's type.
 */
using System.Configuration;
using System.Drawing;

namespace VALSAFEN.Tray.Properties
{
    // The application settings of App.config (applicationSettings/VALSAFEN.Tray.Properties.Settings).
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads from several threads are serialized.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string Directory_MyValsafen
        {
            get { return (string)this["Directory_MyValsafen"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Courier New, 9pt")]
        public Font Input_Font
        {
            // The text "Courier New, 9pt" becomes a Font through its type converter, as "Black"
            // and "White" become Color values below.
            get { return (Font)this["Input_Font"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Black")]
        public Color Input_ForeColor
        {
            get { return (Color)this["Input_ForeColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("White")]
        public Color Input_BackColor
        {
            get { return (Color)this["Input_BackColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Courier New, 9pt")]
        public Font Output_Font
        {
            get { return (Font)this["Output_Font"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Black")]
        public Color Output_ForeColor
        {
            get { return (Color)this["Output_ForeColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("White")]
        public Color Output_BackColor
        {
            get { return (Color)this["Output_BackColor"]; }
        }
    }
}
