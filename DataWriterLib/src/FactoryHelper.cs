using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataWriter.Crypto;
using DataWriter.DbLayer;
using DataWriterLib.Chip;
using DataWriterLib.ConfigurationStorage;
using DataWriterLib.DataSource;
using DataWriterLib.EncodeHook;
using DataWriterLib.Service;
using DataWriterLib.TaskLog;
using DataWriterReaderLib;

namespace DataWriterLib
{
    /// <summary>
    /// Loads every kind of plugin, and finds the editor control of a plugin object.
    /// </summary>
    public static class FactoryHelper
    {
        /// <summary>
        /// Loads the plugins of every folder under the base directory (the program's folder when null), then reads
        /// the configuration, which picks the database plugin.
        /// </summary>
        public static void LoadAllPlugins(string baseDirectory = null)
        {
            DbLayerFactory.LoadPlugins(baseDirectory);
            CryptoOperationFactory.LoadPlugins(baseDirectory);
            ChipDriverFactory.LoadPlugins(baseDirectory);
            ChipFactory.LoadPlugins(baseDirectory);
            JSONEncodingFactory.LoadPlugins(baseDirectory);
            JSONDataSourceFactory.LoadPlugins(baseDirectory);
            ConfigurationStorageFactory.LoadPlugins(baseDirectory);
            TaskLogFactory.LoadPlugins(baseDirectory);
            EncodeHookFactory.LoadPlugins(baseDirectory);
            ServiceFactory.LoadPlugins(baseDirectory);
            foreach (ServiceFactory factory in ServiceFactory.GetFactories())
            {
                factory.LoadServiceChipPlugins(factory.Name, baseDirectory);
            }
            DWConfiguration.GetSingletonInstance();
        }

        /// <summary>
        /// Loads the skin assemblies of the Skins folder beside the program, so their skins can be chosen.
        /// </summary>
        public static void LoadCustomSkins()
        {
            string skinsPath = Path.Combine(PluginHelper.GetRootDWPath(), "Skins");
            if (Directory.Exists(skinsPath))
            {
                foreach (string file in Directory.GetFiles(skinsPath, "*.dll"))
                {
                    Assembly.LoadFrom(file);
                }
            }
        }

        /// <summary>
        /// A new editor of type T for objects of the given type: the control marked [ControlView] for that type, or
        /// for its nearest base type that has one. Null when there is none.
        /// </summary>
        public static T GetControlViewForType<T>(Type objectType) where T : Control
        {
            var controls = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a =>
                {
                    try { return a.GetTypes(); }
                    catch (ReflectionTypeLoadException ex) { return ex.Types.Where(t => t != null).ToArray(); }
                })
                .Where(t => typeof(T).IsAssignableFrom(t) && !t.IsAbstract)
                .ToList();

            for (Type type = objectType; type != null; type = type.BaseType)
            {
                Type control = controls.FirstOrDefault(c => c.GetCustomAttributes(typeof(ControlViewAttribute), false)
                    .Cast<ControlViewAttribute>().Any(a => a.AssociateObjectType == type));
                if (control != null)
                {
                    return (T)Activator.CreateInstance(control);
                }
            }
            return null;
        }
    }
}
