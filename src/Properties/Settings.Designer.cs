namespace glo2vbo.Properties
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
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GPSDevice
        {
            get
            {
                return ((string)(this["GPSDevice"]));
            }
            set
            {
                this["GPSDevice"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LogFileFolder
        {
            get
            {
                return ((string)(this["LogFileFolder"]));
            }
            set
            {
                this["LogFileFolder"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Email
        {
            get
            {
                return ((string)(this["Email"]));
            }
            set
            {
                this["Email"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string MinSpeed
        {
            get
            {
                return ((string)(this["MinSpeed"]));
            }
            set
            {
                this["MinSpeed"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("run")]
        public string VboFile
        {
            get
            {
                return ((string)(this["VboFile"]));
            }
            set
            {
                this["VboFile"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SpeedUnits
        {
            get
            {
                return ((int)(this["SpeedUnits"]));
            }
            set
            {
                this["SpeedUnits"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double KeepSpeed
        {
            get
            {
                return ((double)(this["KeepSpeed"]));
            }
            set
            {
                this["KeepSpeed"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double KeepAccel
        {
            get
            {
                return ((double)(this["KeepAccel"]));
            }
            set
            {
                this["KeepAccel"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Timing1Start
        {
            get
            {
                return ((double)(this["Timing1Start"]));
            }
            set
            {
                this["Timing1Start"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Timing1End
        {
            get
            {
                return ((double)(this["Timing1End"]));
            }
            set
            {
                this["Timing1End"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Timing2Start
        {
            get
            {
                return ((double)(this["Timing2Start"]));
            }
            set
            {
                this["Timing2Start"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Timing2End
        {
            get
            {
                return ((double)(this["Timing2End"]));
            }
            set
            {
                this["Timing2End"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Timing3Start
        {
            get
            {
                return ((double)(this["Timing3Start"]));
            }
            set
            {
                this["Timing3Start"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Timing3End
        {
            get
            {
                return ((double)(this["Timing3End"]));
            }
            set
            {
                this["Timing3End"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Timing4Start
        {
            get
            {
                return ((double)(this["Timing4Start"]));
            }
            set
            {
                this["Timing4Start"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Timing4End
        {
            get
            {
                return ((double)(this["Timing4End"]));
            }
            set
            {
                this["Timing4End"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoFile
        {
            get
            {
                return ((bool)(this["AutoFile"]));
            }
            set
            {
                this["AutoFile"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NMEA
        {
            get
            {
                return ((bool)(this["NMEA"]));
            }
            set
            {
                this["NMEA"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfAnyType xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.ArrayList FileList
        {
            get
            {
                return ((global::System.Collections.ArrayList)(this["FileList"]));
            }
            set
            {
                this["FileList"] = value;
            }
        }
    }
}
