using CALRIVEX.Lib.RegistryAccess;
using Microsoft.Win32;

namespace n3rConverter
{
    /// <summary>
    /// Reads the language the controller (ASM970) stores in the registry: HKCU\
    /// SOFTWARE\Lorvolin\ASM970\System, value "Language" (0 custom, 1 English, 2 Chinese).
    /// </summary>
    public class RegAccessASM
    {
        public LogWriter regLogWriter;

        /// <summary>
        /// The language, or -1 when the registry holds none
        /// </summary>
        public int Language
        {
            get
            {
                try
                {
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ClsRegAccess.STR_REG + ClsRegAccess.STR_REG_SYSTEM))
                    {
                        object value = key != null ? key.GetValue(ClsRegAccess.STR_REG_LANGUAGE) : null;
                        if (value is int)
                        {
                            return (int)value;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    if (regLogWriter != null)
                    {
                        regLogWriter.output(ex.Message, ex.StackTrace);
                    }
                }
                return -1;
            }
        }
    }
}
