using System.Configuration;

namespace SceneEditor
{
    /// <summary>
    /// The editor's user settings (camera, grid, project directory), kept between runs in the
    /// user's settings file.
    /// </summary>
    public sealed class Preferences : ApplicationSettingsBase
    {
        static Preferences defaultInstance = (Preferences)Synchronized(new Preferences());

        public static Preferences Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Saves the settings. Mono's settings provider writes a setting still at its default as an
        /// empty value, which reloads as "" for ProjectDirectory, so each is marked as set first.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsPropertyValue value in PropertyValues)
            {
                value.PropertyValue = value.PropertyValue;
            }
            base.Save();
        }

        /// <summary>True for the Maya-style camera, false for the first-person one.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool MouseControls
        {
            get { return (bool)this["MouseControls"]; }
            set { this["MouseControls"] = value; }
        }

        /// <summary>Starting speed of either camera (the Maya-style camera's own default is 10).</summary>
        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public float CameraSpeed
        {
            get { return (float)this["CameraSpeed"]; }
            set { this["CameraSpeed"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("50")]
        public int GridLineCount
        {
            get { return (int)this["GridLineCount"]; }
            set { this["GridLineCount"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("100")]
        public int GridSpacing
        {
            get { return (int)this["GridSpacing"]; }
            set { this["GridSpacing"] = value; }
        }

        /// <summary>Stored as text through the XNA colour's type converter ("R, G, B, A").</summary>
        [UserScopedSetting]
        [DefaultSettingValue("128, 128, 128, 255")]
        public Microsoft.Xna.Framework.Color GridColor
        {
            get { return (Microsoft.Xna.Framework.Color)this["GridColor"]; }
            set { this["GridColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool GridVisible
        {
            get { return (bool)this["GridVisible"]; }
            set { this["GridVisible"] = value; }
        }

        /// <summary>The folder the splash lists game projects from; the default value means none chosen yet.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("DefaultProjectDirectory")]
        public string ProjectDirectory
        {
            get { return (string)this["ProjectDirectory"]; }
            set { this["ProjectDirectory"] = value; }
        }
    }
}
