namespace BRARINIA.ZENRELIA.SSD
{
    /// <summary>
    /// A configuration image ("SSD") of one unit as the SSD writers build it and the downloaders
    /// send it: the marshalled bytes of the image struct, and the checksum stored in it.
    /// </summary>
    public interface ISSD
    {
        ushort Checksum { get; }

        byte[] ToBytes();
    }
}
