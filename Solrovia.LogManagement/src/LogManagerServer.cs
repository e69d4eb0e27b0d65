using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;

namespace Solrovia.LogManagement
{
    /// <summary>Reads and sets the log level of this process (the root logger of its log4net repository).</summary>
    public static class LogManagerServer
    {
        public static Level GetLevel()
        {
            return ((Hierarchy)LogManager.GetRepository()).Root.Level;
        }

        public static void SetLevel(Level level)
        {
            var hierarchy = (Hierarchy)LogManager.GetRepository();
            hierarchy.Root.Level = level;
            hierarchy.RaiseConfigurationChanged(System.EventArgs.Empty);
        }
    }
}
