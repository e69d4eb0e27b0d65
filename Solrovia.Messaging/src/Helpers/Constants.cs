namespace Solrovia.Core.Helpers
{
    /// <summary>
    /// Separators of the default descriptions, e.g. "Type: State ;Object 5 - Name;Latched".
    /// </summary>
    public static class Constants
    {
        public const string COLON = ":";
        public const string SPACE = " ";
        public const string SEMI_COLON = ";";
        public const string SPACEDASHSPACE = " - ";
    }
}
