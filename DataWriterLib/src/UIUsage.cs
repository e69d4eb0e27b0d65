/*
 * Holds the process-wide UI type in a static property, which the static constructor sets to
 * WinForms before first use.
 */
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace DataWriterLib
{
    public abstract class UIUsage
    {
        protected UIUsage()
        {
        }

        static UIUsage()
        {
            CurrentUIType = UIType.WinForms;
        }

        public static UIType CurrentUIType { get; set; }
    }
}
