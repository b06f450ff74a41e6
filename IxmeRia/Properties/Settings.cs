/*
 * Exposes the per-user preferences as typed properties over ApplicationSettingsBase's store, where
 * each value is kept under a key equal to its property name. Each getter unboxes the stored value,
 * and each setter writes it back through the indexer, which raises PropertyChanged with that key.
 * BoomEqualizer watches IsAdvanced this way, and EqualizerDropDown watches EqualizerSelectedIndex.
 * Changes stay in memory until Save, which App calls when the program exits.
 */
namespace IxmeRia.Properties
{
    /// <summary>
    /// The user's settings, kept per user by ApplicationSettingsBase. The program saves them on exit.
    /// </summary>
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// One shared instance, wrapped by Synchronized for use from several threads. Every reader
        /// through Default sees the same values and the same PropertyChanged event.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// UserScopedSetting makes the value writable and saved per user. The DefaultSettingValue
        /// text is converted to the property's type whenever no saved value exists. IsFirstRun
        /// starts true, so Chrome opens the welcome tour until some code sets it false and it is
        /// saved.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool IsFirstRun
        {
            // The key string must match the property name exactly, because listeners compare the
            // changed name with nameof and a mismatch would make them miss the change. The cast
            // unboxes, so the stored object must be a bool.
            get { return (bool)this["IsFirstRun"]; }
            set { this["IsFirstRun"] = value; }
        }

        /// <summary>
        /// HotkeyIndicator reads this to word the 9001 notice as On or Off.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool IsBoomAudioOn
        {
            get { return (bool)this["IsBoomAudioOn"]; }
            set { this["IsBoomAudioOn"] = value; }
        }

        /// <summary>
        /// HotkeyIndicator reads this for the 9002 notice.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool Is3DSurroundOn
        {
            get { return (bool)this["Is3DSurroundOn"]; }
            set { this["Is3DSurroundOn"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsFidelityOn
        {
            get { return (bool)this["IsFidelityOn"]; }
            set { this["IsFidelityOn"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsSpatialOn
        {
            get { return (bool)this["IsSpatialOn"]; }
            set { this["IsSpatialOn"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsNightModeOn
        {
            get { return (bool)this["IsNightModeOn"]; }
            set { this["IsNightModeOn"] = value; }
        }

        /// <summary>
        /// HotkeyIndicator reads this for the 9003 notice.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsEqualizerOn
        {
            get { return (bool)this["IsEqualizerOn"]; }
            set { this["IsEqualizerOn"] = value; }
        }

        /// <summary>
        /// False shows the equalizer's 10 basic bands and true shows all 31. BoomEqualizer lays the
        /// bands out again as soon as this changes while it is loaded.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsAdvanced
        {
            get { return (bool)this["IsAdvanced"]; }
            set { this["IsAdvanced"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool IsAudioFeedbackOn
        {
            get { return (bool)this["IsAudioFeedbackOn"]; }
            set { this["IsAudioFeedbackOn"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool IsTweeterOn
        {
            get { return (bool)this["IsTweeterOn"]; }
            set { this["IsTweeterOn"] = value; }
        }

        /// <summary>
        /// Of the four hint flags, the first three start true and EditEqHintVisibility starts
        /// false.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool SpeakerTypeHintVisibility
        {
            get { return (bool)this["SpeakerTypeHintVisibility"]; }
            set { this["SpeakerTypeHintVisibility"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool SurroundHintVisibility
        {
            get { return (bool)this["SurroundHintVisibility"]; }
            set { this["SurroundHintVisibility"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool SurroundScreenHintVisibility
        {
            get { return (bool)this["SurroundScreenHintVisibility"]; }
            set { this["SurroundScreenHintVisibility"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool EditEqHintVisibility
        {
            get { return (bool)this["EditEqHintVisibility"]; }
            set { this["EditEqHintVisibility"] = value; }
        }

        /// <summary>
        /// The default text "0.5" is parsed as the property's double type. The three values after
        /// this one share that default.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0.5")]
        public double SurroundValue
        {
            get { return (double)this["SurroundValue"]; }
            set { this["SurroundValue"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0.5")]
        public double FidelityValue
        {
            get { return (double)this["FidelityValue"]; }
            set { this["FidelityValue"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0.5")]
        public double SpatialValue
        {
            get { return (double)this["SpatialValue"]; }
            set { this["SpatialValue"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0.5")]
        public double NightModeValue
        {
            get { return (double)this["NightModeValue"]; }
            set { this["NightModeValue"] = value; }
        }

        /// <summary>
        /// This is stored as a float, so the getter's unboxing cast needs a float. The setter's
        /// float parameter keeps it that way, and "50" becomes 50f.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("50")]
        public float SystemVolume
        {
            get { return (float)this["SystemVolume"]; }
            set { this["SystemVolume"] = value; }
        }

        /// <summary>
        /// EqualizerDropDown writes only non-negative indexes here when a preset is picked, and it
        /// moves its list's selection when this changes.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int EqualizerSelectedIndex
        {
            get { return (int)this["EqualizerSelectedIndex"]; }
            set { this["EqualizerSelectedIndex"] = value; }
        }

        /// <summary>
        /// This is parsed from its default text into a DateTime when nothing is saved. Like every
        /// setting, it persists only after Save.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("2026-08-01")]
        public global::System.DateTime ExpiryCounter
        {
            get { return (global::System.DateTime)this["ExpiryCounter"]; }
            set { this["ExpiryCounter"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("2026-08-31")]
        public global::System.DateTime ExpiryDate
        {
            get { return (global::System.DateTime)this["ExpiryDate"]; }
            set { this["ExpiryDate"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string Hotkeys
        {
            get { return (string)this["Hotkeys"]; }
            set { this["Hotkeys"] = value; }
        }
    }
}
