namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Same names as PhysicalProtocol1 but with gapped codes, so translating between them must go
    /// by name, not by number.
    /// </summary>
    public enum PhysicalProtocol2
    {
        None = 0,
        RS232 = 2,
        RS422 = 4,
        RS485 = 5,
        V36 = 6,
        V2Answer = 8,
        V2Originate = 9,
        RS449 = 12,
        RS530 = 13,
        RS530A = 15
    }
}
