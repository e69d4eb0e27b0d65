namespace Solrovia.Emcs.MessageBus {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14" +
        ".0.0.0")]
    internal sealed partial class MessageBusSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static MessageBusSettings defaultInstance = ((MessageBusSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MessageBusSettings())));
        
        public MessageBusSettings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        public static MessageBusSettings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
