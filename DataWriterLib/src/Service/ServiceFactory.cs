/*
 * Base class for service factories that also hold a list of chip personalizer plugins.
 * LoadServiceChipPlugins fills that list from a subfolder under "Services". It must run before
 * GetServiceChipTypes or GetServiceChipPersonalizer, which assert that the list is loaded.
 */
using System;
using System.Collections.Generic;
using DataWriterReaderLib;
using System.Diagnostics;

namespace DataWriterLib.Service
{
    public abstract class ServiceFactory : PluginFactory<ServiceFactory, ChipService>
    {
        protected List<ServiceChipPersonalizer> serviceChipPersonalizers;

        public abstract System.Drawing.Image GetServiceImage();
        public abstract Type GetChipServiceFieldType();

        /// <summary>
        /// Defaults to true. The selection control lists only factories that return true here.
        /// </summary>
        public virtual bool CanBeManuallyCreated
        {
            get { return true; }
        }

        public void LoadServiceChipPlugins(string subDirectory, string baseDirectory = null)
        {
            serviceChipPersonalizers = PluginHelper<ServiceChipPersonalizer>.GetAll(string.Format(@"Services\{0}", subDirectory), baseDirectory);

        }

        public string[] GetServiceChipTypes()
        {
            Trace.Assert(serviceChipPersonalizers != null, "Please load plugins first.");
            string[] types = new string[serviceChipPersonalizers.Count];
            for (int i = 0; i < serviceChipPersonalizers.Count; i++)
            {
                types[i] = serviceChipPersonalizers[i].Type;
            }
            return types;
        }

        public ServiceChipPersonalizer GetServiceChipPersonalizer(string type)
        {
            Trace.Assert(serviceChipPersonalizers != null, "Please load plugins first.");
            ServiceChipPersonalizer serviceChipPersonalizer = null;
            foreach (var csp in serviceChipPersonalizers)
            {
                // The first match wins, and a "Mifare" personalizer also serves "Mifare1K" and
                // "Mifare4K". With personalizers ["Mifare", "Mifare1K"], a request for "Mifare1K"
                // returns the "Mifare" one. The method returns null when nothing matches.
                if (csp.Type == type || (csp.Type == "Mifare" && (type == "Mifare1K" || type == "Mifare4K")))
                {
                    serviceChipPersonalizer = csp;
                    break;
                }
            }
            return serviceChipPersonalizer;
        }
    }
}
