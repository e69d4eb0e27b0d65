namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Numbers do not run in sequence, so only the listed bytes are named; these codes differ from
	/// ZendenexDeviceType for the same models.
	/// </summary>
	public enum ZendenexDeviceLoopDeviceType 
    {
        Undefined = 0,
        Solrovia1061Keypad = 9,
        Solrovia1065 = 11,
        Solrovia1062Keypad = 12,
        Solrovia1064Cri = 14,
        Solrovia1064IO = 15,
        Solrovia1067Cri = 18,
        Solrovia1068IO = 21,
        Solrovia1076IO = 30,
        Solrovia8501 = 38,
        Solrovia8601Cri = 41,
        Solrovia8602Cri = 43,
        Solrovia8204I = 45,
        Solrovia8003 = 46,
        Sart = 48,
        Solrovia8502 = 50,
        // Names the translation configuration (066) uses.
        DualKeypad = 51,
        Keypad = 52,
        Input = 53,
        Input16Bit = 54,
        Reader = 55,
        EightOutput = 56,
        FourInput = 57,
        Exit = 58,
        _16X7SegmentDisplay = 59,
        DoorController = 60,
        VideoController = 61,
        RelayOutput = 62,
        None = 63,
    }
}
