namespace DataWriterReaderLib
{
    /// <summary>
    /// Which picture of a card is sent: drawn on this station, a preview, or the one to print. Long-based like the
    /// other enums of the station contracts, whose numbers come over the WebSocket as Int64.
    /// </summary>
    public enum CardPictureType : long
    {
        Local,
        Preview,
        Definitive
    }
}
