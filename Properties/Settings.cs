/*
 * Adds an empty constructor and empty setting-changing and saving handlers to Settings; nothing
 * here attaches them.
 */
namespace Tube_Downloader.Properties {
    
    internal sealed partial class Settings {
        
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
