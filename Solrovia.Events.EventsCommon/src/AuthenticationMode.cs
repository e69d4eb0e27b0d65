/*
 * Lists the ways a user can authenticate: none, a master code or a password.
 */
namespace Solrovia.Events.EventsCommon
{
    public enum AuthenticationMode
    {
        None = 0,
        MasterCode = 1,
        Password = 2
    }
}
