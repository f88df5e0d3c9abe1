/*
 * Partial Settings: the constructor subscribes to SettingsSaving, and before each save the handler
 * writes each setting property back with its own current value.
 */
namespace RALVIRIX.ME1.Properties {
    
    
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        /// <summary>
        ///   既定値のままの設定は空の値で保存される環境があるため、保存の前に各設定へ自身の値を設定します。
        /// </summary>
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
        }
    }
}
