using System;
using System.Collections.Generic;
using DataWriterReaderLib;

namespace DataWriter.DbLayer
{
    /// <summary>
    /// Fabrikklasse für die Datenbankzugriffsschicht, die in eigenen Assemblies verpackt ist.
    /// </summary>
    public abstract class DbLayerFactory : PluginFactory<DbLayerFactory, DbLayerConfig>, ICloneable, IDisposable
    {
        /// <summary>
        /// Default-DbLayer
        /// </summary>
        private static DbLayerFactory instance;



        /// <summary>
        /// Erstellt eine Kopie dieser Factory
        /// </summary>
        /// <returns>Kopie</returns>
        public abstract object Clone();

        public abstract void Dispose();

        protected abstract void SetLazyLoading(bool lazyLoading);

        protected abstract object GetContext();

        public abstract IDbLayer<T> CreateDbLayer<T>() where T : DWObject<T>;
        /// <summary>
        /// Erstellt einen neuen Datenbankkontext
        /// </summary>
        public abstract void ResetContext();

        public abstract void InitializePlugin();

        public static DbLayerFactory GetSingletonInstance()
        {
            return instance;
        }

        /// <summary>
        /// Erstellt eine Kopie von diesem DbLayerFactory.
        /// </summary>
        public static DbLayerFactory GetInstance(bool lazyLoading = true)
        {
            // Stays null when no singleton was set, so callers must handle a null factory.
            DbLayerFactory result = null;
            if (instance != null)
            {
                // Each caller gets its own copy, so lazy-loading and context changes never touch
                // the shared default.
                result = instance.Clone() as DbLayerFactory;
                // The cast result is used unchecked; Clone must return a DbLayerFactory or this
                // throws.
                result.SetLazyLoading(lazyLoading);
            }
            return result;
        }
        /// <summary>
        /// Holt die DbLayerFactory aus dem Objekt falls vorhanden.
        /// </summary>
        public static DbLayerFactory GetInstance<T>(DWObject<T> obj = null) where T : DWObject<T>
        {
            DbLayerFactory result = null;
            // An object already bound to a factory keeps it, so related records share one context.
            if (obj?.DbLayer != null)
            {
                result = obj.DbLayer.GetFactory();
            }
            // Falls back to a lazy-loading copy of the default, which may itself be null.
            return result ?? GetInstance(true);
        }

        /// <summary>
        /// Läd alle Plugins und initialisiert diese.
        /// </summary>
        public new static void LoadPlugins(string baseDirectory = null)
        {
            // All plugins must be loaded before any is initialized, since initialization may
            // depend on other plugins.
            PluginFactory<DbLayerFactory, DbLayerConfig>.LoadPlugins(baseDirectory);
            //Initialize plugins after all have loaded.
            List<DbLayerFactory> factories = PluginFactory<DbLayerFactory, DbLayerConfig>.GetFactories();
            // GetFactories may return null when nothing was found; then no plugin is initialized.
            if (factories != null)
            {
                foreach (DbLayerFactory factory in factories)
                {
                    factory.InitializePlugin();
                }
            }
        }


        /// <summary>
        /// Replaces the shared default; later GetInstance calls clone this factory, existing copies
        /// keep theirs.
        /// </summary>
        public static void SetSingletonInstance(DbLayerFactory factory)
        {
            instance = factory;
        }
    }
}
