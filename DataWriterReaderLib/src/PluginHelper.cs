/*
 * Finds and instantiates plugins. PluginHelper<T> scans one folder for DLLs, loads each one and
 * creates an object of every public non-abstract type assignable to T through its parameterless
 * constructor. It caches the results both per folder and per assembly path, so repeated calls
 * return the same list instances. The static constructor, which runs once for each T, hooks
 * assembly resolution. It answers a missing dependency by its simple name with any matching DLL
 * found anywhere under the root directory that the non-generic PluginHelper supplies.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Linq.Expressions;

namespace DataWriterReaderLib
{    
    /// <summary>
    /// Plugin helper.
    /// </summary>
    public static class PluginHelper
    {
        /// <summary>
        /// Get Root Directory.
        /// </summary>
        static public string RootDWPath
        {            
            // Write-only from outside. It must be set before any PluginHelper<T> is first used,
            // because that static constructor reads it once.
            set;
            private get;
        }

        /// <summary>
        /// Get root directory.
        /// </summary>
        /// <returns></returns>
        static public string GetRootDWPath()
        {
            if (!string.IsNullOrEmpty(RootDWPath))
            {                
                return RootDWPath;
            }
            else
            {                                
                return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }            
        }
    }

    /// <summary>
    /// Plugin helper.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PluginHelper<T>
    {
        /// <summary>
        /// Log.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(typeof(PluginHelper<T>));

        /// <summary>
        /// Plugin helper.
        /// </summary>
        static PluginHelper()
        {
            var dwpath = PluginHelper.GetRootDWPath();
            var directorycarddecoder = new DirectoryInfo(dwpath);
            // This snapshot of every DLL under the root, subfolders included, is taken once. DLLs
            // added later are not found by the resolve handler.
            var dllpaths = directorycarddecoder.GetFiles("*.dll", SearchOption.AllDirectories);
            
            cacheAllFromAssembly = new Dictionary<string, List<T>>();
            cacheAll = new Dictionary<string, List<T>>();

            // AssemblyResolve events
            cacheAssemblyResolve = new Dictionary<string, Assembly>();

            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                var namedll = args.Name.Split(new char[] { ',' })[0];

                if (cacheAssemblyResolve.ContainsKey(namedll))
                {
                    return cacheAssemblyResolve[namedll];
                }

                Assembly assembly = null;
                // Matches on file name alone; if several subfolders hold the same file name, the
                // first one enumerated is loaded.
                var fileinfo = dllpaths.FirstOrDefault(fi => fi.Name == namedll + ".dll");

                if (fileinfo != null)
                {
                    assembly = Assembly.LoadFrom(fileinfo.FullName);
                }
                
                // A null result is cached too, so an assembly that was not found is not searched
                // for again.
                cacheAssemblyResolve.Add(namedll, assembly);
                return assembly;
            };
        }

        /// <summary>
        /// Plugin files.
        /// </summary>
        protected static FileInfo[] allPluginFiles;

        /// <summary>
        /// Return objects of type T from the plugin folder.
        /// </summary>
        /// <param name="folder">Folder to browse for plugins.</param>
        /// <returns></returns>
        public static List<T> GetAll(string folder, string baseDirectory=null)
        {
            List<T> l = new List<T>();
            // Uses baseDirectory or the executing assembly's folder, not RootDWPath. For example,
            // folder "Foos" becomes "<that folder>\Foos".
            string dirPath = Path.Combine(!string.IsNullOrEmpty(baseDirectory) ? baseDirectory : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), folder);
            
            if (cacheAll.ContainsKey(dirPath))
            {
                return cacheAll[dirPath];
            }

            // A missing directory still caches and returns an empty list, so it is not checked
            // again.
            if (Directory.Exists(dirPath))
            {
                // Skips files whose names start with "DevExpress" followed by any character, since
                // the dot is not escaped.
                Regex reg = new Regex("^(?!DevExpress.).+");
                // This shared field is overwritten by each scan, so it reflects the last folder
                // scanned.
                allPluginFiles = (from f in new DirectoryInfo(dirPath).GetFiles("*.dll") where reg.IsMatch(f.Name) select f).ToArray();

                foreach (FileInfo f in allPluginFiles)
                {
                    try
                    {
                        l.AddRange(GetAllFromAssembly(f.FullName));
                    }
                    catch (Exception ex)
                    {
                        // A DLL that fails to load is logged and skipped, and the other files are
                        // still processed.
                        log.Warn("Error loading a plug-in file.", ex);                        
                    }
                }

            }

            cacheAll.Add(dirPath, l);
            return l;
        }

        /// <summary>
        /// Cache for Assemblies.
        /// </summary>
        private static readonly Dictionary<string, Assembly> cacheAssemblyResolve;

        /// <summary>
        /// Cache for plugins depends on folders.
        /// </summary>
        private static readonly Dictionary<string, List<T>> cacheAll;

        /// <summary>
        /// Cache for plugins depends on assemblies.
        /// </summary>
        private static readonly Dictionary<string, List<T>> cacheAllFromAssembly;

        /// <summary>
        /// Return objects of type T from assembly path.
        /// </summary>
        /// <param name="assemblyPath">Path of DLL.</param>
        /// <returns></returns>
        public static List<T> GetAllFromAssembly(string assemblyPath)
        {
            List<T> plugins = new List<T>();
            // The cache is keyed by the path string, so the same file reached through a
            // differently written path is loaded again.
            if (cacheAllFromAssembly.ContainsKey(assemblyPath))
            {
                return cacheAllFromAssembly[assemblyPath];
            }

            if (!string.IsNullOrEmpty(assemblyPath))
            {
                // Only public types are examined.
                Type[] types = Assembly.LoadFrom(assemblyPath).GetExportedTypes();
                Type interfaceType = typeof(T);
                foreach (Type type in types)
                {
                    if (interfaceType.IsAssignableFrom(type))
                    {
                        if (type.IsAbstract == false)
                        {
                            // Builds and runs a compiled "new type()" call, which needs a public
                            // parameterless constructor. If this throws, the exception leaves
                            // before the cache entry is added, so none of that file's plugins are
                            // kept and the file is tried again on a later call.
                            T plug = Expression.Lambda<Func<T>>(Expression.New(type)).Compile()();
                            plugins.Add(plug);
                        }

                    }
                }
            }

            cacheAllFromAssembly.Add(assemblyPath, plugins);
            return plugins;
        }
    }
}
