using System.Collections.Generic;

namespace DataWriterReaderLib
{    
    /// <summary>
    /// Factory to create encoding plugin.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class PluginFactory<T> : PluginFactory<PluginFactory<T>, T>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        protected PluginFactory()
        {
        }
    }

    /// <summary>
    /// Abstract plugin factory.
    /// </summary>
    /// <typeparam name="F"></typeparam>
    /// <typeparam name="T"></typeparam>
    public abstract class PluginFactory<F, T> : PluginFactory<F, T, T> where F : PluginFactory<F, T, T>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected PluginFactory()
        {
        }
    }

    /// <summary>
    /// Abstract plugin factory.
    /// </summary>
    /// <typeparam name="F"></typeparam>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="C"></typeparam>
    public abstract class PluginFactory<F, T, C> where F : PluginFactory<F, T, C>
    {
        /// <summary>
        /// Get plugin name.
        /// </summary>
        public abstract string Name
        {
            get;
        }

        /// <summary>
        /// Get plugin type.
        /// </summary>
        /// <returns></returns>
        public abstract System.Type GetPluginType();

        /// <summary>
        /// Create a plugin.
        /// </summary>
        /// <returns></returns>
        public abstract T CreatePlugin();

        /// <summary>
        /// Create a plugin control.
        /// </summary>
        /// <returns></returns>
        public abstract PluginControl<C> CreatePluginControl();

        /// <summary>
        /// Factories
        /// </summary>
        internal static List<F> factories;

        /// <summary>
        /// Flag to determine if plugins have been loaded.
        /// </summary>
        public static bool IsLoaded
        {
            get
            {
                return factories != null;
            }
        }

        /// <summary>
        /// Load plugins.
        /// </summary>
        /// <param name="baseDirectory"></param>
        public static void LoadPlugins(string baseDirectory=null)
        {
            // A factory of the one-parameter form is known here only as PluginFactory<T>: its
            // folder is named for its plugin type T (a FooFactory of Foo plugins looks in Foos).
            factories = PluginHelper<F>.GetAll((typeof(F) == typeof(PluginFactory<T>) ? typeof(T) : typeof(F)).Name.Replace("Factory", "") + "s", baseDirectory);
        }

        /// <summary>
        /// Get Factories.
        /// </summary>
        /// <returns></returns>
        public static List<F> GetFactories()
        {
            System.Diagnostics.Trace.Assert(factories != null, "Please load plugins first.");
            return factories;
        }

        /// <summary>
        /// Get factory from name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static F GetPluginFactoryFromName(string name)
        {
            System.Diagnostics.Trace.Assert(factories != null, "Please load plugins first.");
            F factory = null;

            foreach(F f in factories)
            {
                if(f.Name == name)
                {
                    factory = f;
                    break;
                }
            }

            return factory;
        }

        /// <summary>
        /// To string override
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Name;
        }
    }

}
