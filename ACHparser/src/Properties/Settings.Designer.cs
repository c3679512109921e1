namespace ACHparser.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.frbservices.org/EPaymentsDirectory/FedACHdir.txt")]
        public string ACHParticipantsDownloadLink
        {
            get
            {
                return ((string)(this["ACHParticipantsDownloadLink"]));
            }
            set
            {
                this["ACHParticipantsDownloadLink"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime DateParticipantsDatabaseLastUpdated
        {
            get
            {
                return ((global::System.DateTime)(this["DateParticipantsDatabaseLastUpdated"]));
            }
            set
            {
                this["DateParticipantsDatabaseLastUpdated"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5200                                              PPD                         1000000000000001")]
        public string DefaultBatchHeader
        {
            get
            {
                return ((string)(this["DefaultBatchHeader"]));
            }
            set
            {
                this["DefaultBatchHeader"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableSSL
        {
            get
            {
                return ((bool)(this["EnableSSL"]));
            }
            set
            {
                this["EnableSSL"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FromEmail
        {
            get
            {
                return ((string)(this["FromEmail"]));
            }
            set
            {
                this["FromEmail"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SaveSetting
        {
            get
            {
                return ((bool)(this["SaveSetting"]));
            }
            set
            {
                this["SaveSetting"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsParticipantsDatabaseInitialized
        {
            get
            {
                return ((bool)(this["IsParticipantsDatabaseInitialized"]));
            }
            set
            {
                this["IsParticipantsDatabaseInitialized"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime LastTraceNumberReadDate
        {
            get
            {
                return ((global::System.DateTime)(this["LastTraceNumberReadDate"]));
            }
            set
            {
                this["LastTraceNumberReadDate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LastTraceNumberUsed
        {
            get
            {
                return ((int)(this["LastTraceNumberUsed"]));
            }
            set
            {
                this["LastTraceNumberUsed"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("85")]
        public decimal OfacScoreThreashold
        {
            get
            {
                return ((decimal)(this["OfacScoreThreashold"]));
            }
            set
            {
                this["OfacScoreThreashold"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Once a week")]
        public string ParticipantsUpdateReminderInterval
        {
            get
            {
                return ((string)(this["ParticipantsUpdateReminderInterval"]));
            }
            set
            {
                this["ParticipantsUpdateReminderInterval"] = value;
            }
        }
    }
}
