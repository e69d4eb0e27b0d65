namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// Summary state of a cached object
    /// </summary>
    public enum AlveVikState
    {
        /// <summary>
        /// None (-1) sits below Unknown (0), so None and Unknown stay separate values.
        /// </summary>
        None = -1,
        Unknown = 0,
        /// <summary>
        /// The values rise with severity from Good to Error, with Blacklisted last.
        /// </summary>
        Good = 1,
        Information = 2,
        Warning = 3,
        Error = 4,
        Blacklisted = 5,
    }
}
