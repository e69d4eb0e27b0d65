namespace Solrovia.Emcs.Protocol.ProtocolDiagnostics.Serial
{
    /// <summary>
    /// Marks a traced cell of data: its direction, or a bookmark.
    /// </summary>
    public enum CellOptions
    {
        None = 0,
        DataReceived,
        DataSent,
        Bookmark1
    }
}
