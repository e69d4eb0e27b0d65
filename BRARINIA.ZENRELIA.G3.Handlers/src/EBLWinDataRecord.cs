/*
 * Holds one control unit's EBLWin reply bytes, which stay null until a reply arrives, and a
 * timeout flag.
 */
namespace BRARINIA.ZENRELIA.G3.Handlers
{
	public class EBLWinDataRecord
	{
        public EBLWinDataRecord(int cu)
        {
            ControlUnit = cu;
            TimedOut = false;
        }

        public int ControlUnit { get; set; }

        public byte[] Data { get; set; }

        public bool TimedOut { get; set; }
	}
}
