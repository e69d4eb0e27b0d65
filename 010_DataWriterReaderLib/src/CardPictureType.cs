namespace DataWriterReaderLib
{
    /// <summary>Which picture of a card is sent: drawn on this station, a preview, or the one to print.</summary>
    public enum CardPictureType
    {
        Local,
        Preview,
        Definitive
    }
}
