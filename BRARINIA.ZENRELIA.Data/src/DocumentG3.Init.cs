using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class DocumentG3
    {
        /// <summary>
        /// Gives the document a new fire alarm system with the default name and the convention's
        /// defaults.
        /// </summary>
        public EBLSystem InitializeFireAlarmSystem()
        {
            FireAlarmSystem = new EBLSystem(this, Resources.DefaultNameSystem);
            FireAlarmSystem.SetDefault(Convention);
            return FireAlarmSystem;
        }

        /// <summary>
        /// The system the user interface shows is the document's own; it is created when the
        /// document has none yet.
        /// </summary>
        public EBLSystem InitializeUIEBLSystem()
        {
            if (FireAlarmSystem == null)
                return InitializeFireAlarmSystem();
            return FireAlarmSystem;
        }

        /// <summary>
        /// Rebuilds the algorithm table, whose entries are kept per loop unit type.
        /// </summary>
        public void InitializeLoopTypes()
        {
            CreateAlgorithms();
        }
    }
}
