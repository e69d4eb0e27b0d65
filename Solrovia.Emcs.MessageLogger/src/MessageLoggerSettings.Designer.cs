namespace Solrovia.Emcs.MessageLogger
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class MessageLoggerSettings : global::System.Configuration.ApplicationSettingsBase
    {
        private static MessageLoggerSettings defaultInstance = ((MessageLoggerSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MessageLoggerSettings())));

        public MessageLoggerSettings()
        {
        }

        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e)
        {
        }

        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
        }

        public static MessageLoggerSettings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
