namespace Velvovik.WinFormsUI.Properties
{
    /// <summary>User settings of the UI library: the chosen theme (HyMiretoConstant).</summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ThemeConfig
        {
            get { return ((int)(this["ThemeConfig"])); }
            set { this["ThemeConfig"] = value; }
        }
    }
}
