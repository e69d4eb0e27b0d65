/*
 * Keeps one lazily created DWMacroEngine built on MacroEngine.MacroEngine, reached through
 * GetInstance because the constructor is protected.
 */
using MacroEngine;

namespace DataWriterLib
{
    public class DWMacroEngine:MacroEngine.MacroEngine
    {
        /// <summary>
        /// Stays null until the first GetInstance call, then holds the object every later call
        /// returns.
        /// </summary>
        protected static DWMacroEngine instance = null;
        protected DWMacroEngine():base()
        {

        }
        public static DWMacroEngine GetInstance()
        {
            if (instance == null)
            {
                instance = new DWMacroEngine();
            }
            return instance; 
        }
    }
}
