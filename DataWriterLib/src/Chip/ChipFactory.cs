/*
 * Registry of chip plugins: each factory reports a type string, lists the actions and conditions
 * it offers and creates key entries. LoadPlugins fills the shared static list through PluginHelper
 * under the "Chips" key. It must run before GetTypes or GetPlugin, which assert that it has.
 * GetPlugin returns the first factory whose Type matches exactly, or null when none does. The two
 * control lookups pick a view from the runtime type of the given action or condition.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DataWriter.Crypto.KeyStore;
using DataWriterReaderLib;

namespace DataWriterLib.Chip
{
    public abstract class ChipFactory
    {
        /// <summary>
        /// Null until LoadPlugins runs; each call replaces the whole list.
        /// </summary>
        internal static List<ChipFactory> chipFactories;

        public abstract string Type { get; }

        public abstract List<ChipAction> GetAllActions();
        public abstract List<ChipCondition> GetAllConditions();

        public abstract KeyEntry CreateKeyEntry();

        //Plugins
        public static void LoadPlugins(string baseDirectory = null)
        {
            chipFactories = PluginHelper<ChipFactory>.GetAll("Chips", baseDirectory);
        }

        public static string[] GetTypes()
        {
            Trace.Assert(chipFactories != null, "Please load plugins first.");
            string[] liste = new string[chipFactories.Count]; int i = 0;
            foreach (ChipFactory plugin in chipFactories)
            {
                liste[i++] = plugin.Type;
            }

            return liste;
        }

        public static ChipFactory GetPlugin(string type)
        {
            Trace.Assert(chipFactories != null, "Please load plugins first.");
            ChipFactory plugin = null;

            foreach (ChipFactory c in chipFactories)
            {
                if (c.Type == type)
                {
                    plugin = c;
                    break;
                }
            }

            return plugin;
        }

        public static ChipActionControl GetActionControl(ChipAction action)
        {
            return FactoryHelper.GetControlViewForType<ChipActionControl>(action.GetType());
        }

        public static ChipConditionControl GetConditionControl(ChipCondition condition)
        {
            return FactoryHelper.GetControlViewForType<ChipConditionControl>(condition.GetType());
        }
    }
}
