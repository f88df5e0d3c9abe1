namespace RALVIRIX.ME1.Properties {
    /// <summary>
    ///   厳密に型指定されたリソースなどを検索するためのリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder という
    // ツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、
    // /str オプションを指定して ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスが使用するキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RALVIRIX.ME1.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、
        ///   すべての resource lookup 操作の現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap clip_f {
            get {
                object obj = ResourceManager.GetObject("clip_f", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap clip_t {
            get {
                object obj = ResourceManager.GetObject("clip_t", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   文字列にASCII以外の文字列が含まれています。
        ///入力済みのテキストを確認してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ERR_ASCII_MSG {
            get {
                return ResourceManager.GetString("ERR_ASCII_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   文字列に変換できないコードが含まれています。
        ///入力済みのテキストを確認してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ERR_CANNOT_CHAR_MSG {
            get {
                return ResourceManager.GetString("ERR_CANNOT_CHAR_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ERR_MSG_TITLE {
            get {
                return ResourceManager.GetString("ERR_MSG_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生時にエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ERR_PLAY_MSG {
            get {
                return ResourceManager.GetString("ERR_PLAY_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   印刷するボタンで問題が起こりました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ERR_PRINT_MSG {
            get {
                return ResourceManager.GetString("ERR_PRINT_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存時にエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ERR_SAVE_MSG {
            get {
                return ResourceManager.GetString("ERR_SAVE_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   入力できる文字数の上限を超えました。入力済みのテキストを確認してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ERR_TEXT_LEN_MSG {
            get {
                return ResourceManager.GetString("ERR_TEXT_LEN_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   座標定義 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string GPS_CONTENTS {
            get {
                return ResourceManager.GetString("GPS_CONTENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   地図投影法 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string GPS_DATUM {
            get {
                return ResourceManager.GetString("GPS_DATUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   撮影日時 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string GPS_DAY {
            get {
                return ResourceManager.GetString("GPS_DAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap GPS_f {
            get {
                object obj = ResourceManager.GetObject("GPS_f", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   測定方式 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string GPS_ITEM {
            get {
                return ResourceManager.GetString("GPS_ITEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   場所 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string GPS_PLACE {
            get {
                return ResourceManager.GetString("GPS_PLACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap GPS_t {
            get {
                object obj = ResourceManager.GetObject("GPS_t", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   カメラ名 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string GPS_USER {
            get {
                return ResourceManager.GetString("GPS_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon ME1 {
            get {
                object obj = ResourceManager.GetObject("ME1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon memo_f {
            get {
                object obj = ResourceManager.GetObject("memo_f", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon memo_t {
            get {
                object obj = ResourceManager.GetObject("memo_t", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon sound_t {
            get {
                object obj = ResourceManager.GetObject("sound_t", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon space_f {
            get {
                object obj = ResourceManager.GetObject("space_f", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon unknown {
            get {
                object obj = ResourceManager.GetObject("unknown", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   音声再生 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string WAV_PLAY {
            get {
                return ResourceManager.GetString("WAV_PLAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   音声停止 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string WAV_STOP {
            get {
                return ResourceManager.GetString("WAV_STOP", resourceCulture);
            }
        }
    }
}
