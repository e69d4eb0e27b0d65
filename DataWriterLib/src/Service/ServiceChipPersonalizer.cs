using DataWriterLib.Chip;
using DataWriterLib;
namespace DataWriterLib.Service
{
    /// <summary>
    /// One personalizer per chip type. ServiceFactory.GetServiceChipPersonalizer picks it by
    /// matching Type.
    /// </summary>
    public abstract class ServiceChipPersonalizer
    {
        public abstract string Type { get; }
        public abstract ChipAction CreateChipActions(EncodingTemplate template, ChipService serviceInstance);

        /// <summary>
        /// Creates the chip actions from wizard.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <returns></returns>
        public abstract ChipAction CreateChipActionsFromWizard(EncodingTemplate template, ChipService serviceInstance);
    }
}
