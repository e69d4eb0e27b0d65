/*
 * Memory module sizes, with None as 0 and the three sizes numbered 1 to 3.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    public enum MemoryModuleType
    {
        None,
        Memory4Megabyte,
        Memory16Megabyte,
        Memory32Megabyte
    }
}
