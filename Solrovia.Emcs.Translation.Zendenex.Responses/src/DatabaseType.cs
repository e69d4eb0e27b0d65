/*
 * Kinds of database layout: Single is 0, Duplicated 1 and DialOnly 2.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    public enum DatabaseType
    {
        Single, 
        Duplicated, 
        DialOnly, 
    }
}
