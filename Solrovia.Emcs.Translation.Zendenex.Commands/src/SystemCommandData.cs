namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Layout of a system command's payload: the <see cref="SystemCommandType"/> byte, then the
    /// command's own data.
    /// </summary>
    public static class SystemCommandData
    {
        public const int CommandTypeOffset = 0;
        public const int FirstDataOffset = CommandTypeOffset + 1;
    }
}
