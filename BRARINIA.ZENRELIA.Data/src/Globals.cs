/*
 * Two process-wide string builders, both null until other code assigns them.
 */
using System.Text;

namespace BRARINIA.ZENRELIA.Data
{
    public static class Globals
    {
        public static System.Text.StringBuilder AllWrite;
        public static System.Text.StringBuilder AllRead;
        
    }
}
