using System;
using System.Collections.Generic;
using DataWriterReaderLib;

namespace DataWriterLib.EncodeHook
{
    /// <summary>
    /// A plugin (EncodeHooks folder) told when a creation step of a record ends, e.g. to report it elsewhere.
    /// </summary>
    public abstract class EncodeHookFactory
    {
        private static List<EncodeHookFactory> hooks;

        public abstract void EndRecordCreationStep(TaskRecord record, StepType step, StepState state, Exception ex);

        public static void LoadPlugins(string baseDirectory = null)
        {
            hooks = PluginHelper<EncodeHookFactory>.GetAll("EncodeHooks", baseDirectory);
        }

        /// <summary>
        /// Tells every loaded hook; the exception is the one of a failed step, else null.
        /// </summary>
        public static void NotifyEndRecordCreationStep(TaskRecord record, StepType step, StepState state, Exception ex)
        {
            if (hooks == null)
                return;
            foreach (EncodeHookFactory hook in hooks)
            {
                hook.EndRecordCreationStep(record, step, state, ex);
            }
        }
    }
}
