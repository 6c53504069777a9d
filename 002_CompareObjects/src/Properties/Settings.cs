namespace CompareObjects.Properties {
    
    
    /// <summary>
    /// The user's options and window placement, saved per user. A negative rounding value keeps
    /// DiaMain's default of 3 places.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TopMost {
            get {
                return ((bool)(this["TopMost"]));
            }
            set {
                this["TopMost"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideUdasNotAffectNumbering {
            get {
                return ((bool)(this["HideUdasNotAffectNumbering"]));
            }
            set {
                this["HideUdasNotAffectNumbering"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int AreaRoundPlaces {
            get {
                return ((int)(this["AreaRoundPlaces"]));
            }
            set {
                this["AreaRoundPlaces"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int WeightRoundPlaces {
            get {
                return ((int)(this["WeightRoundPlaces"]));
            }
            set {
                this["WeightRoundPlaces"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int VolumeRoundPlaces {
            get {
                return ((int)(this["VolumeRoundPlaces"]));
            }
            set {
                this["VolumeRoundPlaces"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int GeneralRoundPlaces {
            get {
                return ((int)(this["GeneralRoundPlaces"]));
            }
            set {
                this["GeneralRoundPlaces"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point formPosition {
            get {
                return ((global::System.Drawing.Point)(this["formPosition"]));
            }
            set {
                this["formPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("415, 444")]
        public global::System.Drawing.Size formSize {
            get {
                return ((global::System.Drawing.Size)(this["formSize"]));
            }
            set {
                this["formSize"] = value;
            }
        }
    }
}
