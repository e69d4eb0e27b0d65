/*
 * Holds MaxZones (16) zone numbers, all 0 until assigned. The setter replaces the whole array and
 * does not check its length.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
	public class IOMatrixBoardZoneControl : EBLObject
	{
        public const int MaxZones = 16;

        private uint[] _Zones;

        public uint[] Zones
        {
            get { return _Zones; }
            set { _Zones = value; }
        }

		/// <summary>
		/// Constructor
		/// </summary>
        public IOMatrixBoardZoneControl() 
		{
            _Zones = new uint[MaxZones];
		}
	}
}
