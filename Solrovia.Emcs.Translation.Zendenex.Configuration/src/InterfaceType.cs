namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Reader interface codes; 0x0E to 0x12 have no member, so those bytes cast to unnamed values.
    /// </summary>
    public enum InterfaceType
    {
        Undefined = 0x00,
        LocalProximity = 0x01, // Reader
        LocalMotorola = 0x02, // Reader
        LocalFingerScan = 0x03, // Reader Port 1 ,  LocalFV32
        Solrovia1061 = 0x04, // Reader
        Solrovia1065 = 0x05, // CPC2.9
        Solrovia1062Cri = 0x06, // Reader
        Solrovia1064Cri = 0x07, // Reader
        Solrovia1062Keypad = 0x08, // Reader
        Solrovia1067Or1076CriA = 0x09, // Reader
        Solrovia1067Or1076CriB = 0x0A, // Reader
        Wyreless = 0x0B, // Reader
        TimeconTtc = 0x0C, // Reader
        VirtualDoor = 0x0D, // Reader
        // 0x0E - 0x12
        Aperio = 0x13, // Reader 
        AlarmAreas = 0x14, // Reader
        EyelockIris = 0x15, //  Reader Port 2, This reader port does not have any event
        AperioInsideDoor = 0x16, // Reader
        /// <summary>
        /// The 8601 and 8501 CRI types each take two codes, one for side A and one for side B.
        /// </summary>
        Solrovia8601CriA = 0x17,
        Solrovia8601CriB = 0x18,
        Likon = 0x19,
        Solrovia8501CriA = 0x1A,
        Solrovia8501CriB = 0x1B,
        // Names the translation configuration (066) uses.
        NotDefined = 28,
        Timecon = 29,
        Solrovia1062 = 30,
        Solrovia8361 = 31,
        Solrovia1067Reader = 32,
        Solrovia1067ReaderSecondary = 33,
        Wyrelss = 34,
        DigitalAperio = 35,
        DigitalAperioSecondary = 36,
        SBV = 37,
        EyeLock = 38,
        Solrovia8601Reader = 39,
        Solrovia8601ReaderSecondary = 40,
        SOLROVIALikon = 41,
        Solrovia8501Reader = 42,
        Solrovia8501ReaderSecondary = 43,
    }
}
