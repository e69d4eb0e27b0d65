namespace Solrovia.Emcs.Translation.Zendenex.Configuration 
{
    /// <summary>
    /// Only the first two members are explicit, so every later value depends on its position; a new
    /// member must go at the end or all later codes shift. For example, EyelockIrisFormat is 40.
    /// </summary>
    public enum ReaderModelType
    {
        Undefined = 0,
        LocalProximity = 1,
        LocalMotorola,
        LocalFingerScan,
        Wiegand26Bit,
        Wiegand27Bit,
        MagStripeTrack1,
        MagStripeTrack2,
        MagStripeTrack3,
        MoslerMagTrack1,
        MoslerMagTrack2,
        MoslerMagTrack3,
        Wiegand26BitKeypad,
        BinaryKeypad,
        WiegandMagStripeTrack2,
        Wiegand26BitInsert,
        GenericWiegand,
        GenericWiegandInsert,
        GenericWiegandRawData,
        GenericWiegandInsertRawData,
        Wiegand26Keypad,
        WiegandKeypad,
        WiegandKeypadRawData,
        Wigand26BitKeyReader,
        MatrixKeypad,
        Keri,
        Securitas,
        GenericWiegandKeypad,
        Microprox,
        MercuryWiegand,
        MercuryMagStripe,
        GenericWiegandParity,
        GenericWiegandKeypadParity,
        GenericWiegandKeypad26Bit,
        GenericWiegandKeypad26BitParity,
        Rco,
        MulticardFormat,
        Barcode,
        GenericWiegand255Bit,
        ReversedFormat,
        EyelockIrisFormat,
    }
}
