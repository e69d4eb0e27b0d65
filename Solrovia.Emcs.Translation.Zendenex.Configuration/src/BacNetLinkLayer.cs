namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Undefined (0) is the value of a zeroed field.
    /// </summary>
    public enum BacNetLinkLayer
    {
        Undefined = 0x00,
        BacNetIP = 0x01,
        // Names the translation configuration (066) uses.
        ISO8802_3 = 2,
        UDP = 3,
    }
}
