namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Ordinals run 0 to 9 in sequence; PhysicalProtocol2 numbers the same names differently.
    /// </summary>
    public enum PhysicalProtocol1
    {
        None = 0,
        RS232 = 1,
        RS422 = 2,
        RS485 = 3,
        V36 = 4,
        RS449 = 5,
        RS530 = 6,
        RS530A = 7,
        V2Answer = 8,
        V2Originate = 9
    }
}
