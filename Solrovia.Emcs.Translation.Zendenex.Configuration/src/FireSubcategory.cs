/*
 * Fire subcategories as sequential codes; None (0) is the default.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum FireSubcategory
    {
        None = 0,
        PreFire = 1,
        FireFault = 2,
        TestKey = 3,
    }
}
