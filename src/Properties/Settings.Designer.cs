namespace RALVIRIX.ME1.Properties {
    
    
    /// <summary>
    ///   印刷設定とボイスメモの作業ファイルを保持するユーザー設定です。
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NodePath {
            get {
                return ((string)(this["NodePath"]));
            }
            set {
                this["NodePath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int PrintImageNum {
            get {
                return ((int)(this["PrintImageNum"]));
            }
            set {
                this["PrintImageNum"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsPrintFrame {
            get {
                return ((bool)(this["IsPrintFrame"]));
            }
            set {
                this["IsPrintFrame"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsPrintMakeDate {
            get {
                return ((bool)(this["IsPrintMakeDate"]));
            }
            set {
                this["IsPrintMakeDate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsPrintToday {
            get {
                return ((bool)(this["IsPrintToday"]));
            }
            set {
                this["IsPrintToday"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsPrintPageNo {
            get {
                return ((bool)(this["IsPrintPageNo"]));
            }
            set {
                this["IsPrintPageNo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsPrintFileName {
            get {
                return ((bool)(this["IsPrintFileName"]));
            }
            set {
                this["IsPrintFileName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsPrintMemo {
            get {
                return ((bool)(this["IsPrintMemo"]));
            }
            set {
                this["IsPrintMemo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsTransparent {
            get {
                return ((bool)(this["IsTransparent"]));
            }
            set {
                this["IsTransparent"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsPrintMemoFrame {
            get {
                return ((bool)(this["IsPrintMemoFrame"]));
            }
            set {
                this["IsPrintMemoFrame"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color MemoTextColor {
            get {
                return ((global::System.Drawing.Color)(this["MemoTextColor"]));
            }
            set {
                this["MemoTextColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color MemoBackColor {
            get {
                return ((global::System.Drawing.Color)(this["MemoBackColor"]));
            }
            set {
                this["MemoBackColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color MemoFrameColor {
            get {
                return ((global::System.Drawing.Color)(this["MemoFrameColor"]));
            }
            set {
                this["MemoFrameColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsPrintTitle {
            get {
                return ((bool)(this["IsPrintTitle"]));
            }
            set {
                this["IsPrintTitle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TitleName {
            get {
                return ((string)(this["TitleName"]));
            }
            set {
                this["TitleName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Drawing.Font TitleFont {
            get {
                return ((global::System.Drawing.Font)(this["TitleFont"]));
            }
            set {
                this["TitleFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsDirTitle {
            get {
                return ((bool)(this["IsDirTitle"]));
            }
            set {
                this["IsDirTitle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/tmp/ME1")]
        public string TmpDirPath {
            get {
                return ((string)(this["TmpDirPath"]));
            }
            set {
                this["TmpDirPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ME1_voice")]
        public string WaveFileName {
            get {
                return ((string)(this["WaveFileName"]));
            }
            set {
                this["WaveFileName"] = value;
            }
        }
    }
}
