namespace Velvovik.WinFormsUI.Properties
{
    /// <summary>User settings of the UI library: the chosen theme (HyMiretoConstant).</summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        private static readonly object saveLock = new object();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>The theme is saved from the splash thread and the main thread alike: one writer at a time.</summary>
        public override void Save()
        {
            lock (saveLock)
            {
                base.Save();
            }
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
