namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Represents the AMD4300 Functionalities, which actually is composed of one
    /// AddrObj, one OR Obj and one Decision Object.
    /// </summary>
    public class ThreeFunctionalityAMD4300 : EBLObject
    {
        /// <summary>
        /// Constructor. Initialize the objects.
        /// </summary>
        public ThreeFunctionalityAMD4300()
            : base("", 0, null)
        {
            // Each of the three parts gets its own AMD4300, so changing one never affects the
            // other two.
            TwoAddr = new AMD4300();
            Or = new AMD4300();
            Decision = new AMD4300();
        }

        // The Addressable Object
        public AMD4300 TwoAddr;

        // The OR-Object
        public AMD4300 Or;

        // The Decision Obbject
        public AMD4300 Decision;
    }
}
