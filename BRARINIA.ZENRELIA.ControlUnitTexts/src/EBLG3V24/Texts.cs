namespace BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3V24
{
    /// <summary>
    /// The EBLG3 texts of firmware version 2.4 that the G3 messages read (NMAST loop faults and the
    /// fire fan control reset). The texts are in Texts.resx, embedded as
    /// BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3V24.Texts.resources; the language follows the
    /// calling thread's CurrentUICulture.
    /// </summary>
    public class Texts
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3V24.Texts", typeof(Texts).Assembly);
                return resourceMan;
            }
        }

        public static string FuseNMASTLoopFaultPattern { get { return ResourceManager.GetString("FuseNMASTLoopFaultPattern"); } }

        public static string HighCurrentNMASTLoopFaultPattern { get { return ResourceManager.GetString("HighCurrentNMASTLoopFaultPattern"); } }

        public static string InternalShortCircuitLoopFaultPattern { get { return ResourceManager.GetString("InternalShortCircuitLoopFaultPattern"); } }

        public static string LCNMASTLoopFaultPattern { get { return ResourceManager.GetString("LCNMASTLoopFaultPattern"); } }

        public static string MultipleLoopFaultsPattern { get { return ResourceManager.GetString("MultipleLoopFaultsPattern"); } }

        public static string OC_0_1FaultPattern { get { return ResourceManager.GetString("OC_0_1FaultPattern"); } }

        public static string ResetFireFanControlSystemCommandEventString { get { return ResourceManager.GetString("ResetFireFanControlSystemCommandEventString"); } }

        public static string SC_0_1FaultPattern { get { return ResourceManager.GetString("SC_0_1FaultPattern"); } }
    }
}
