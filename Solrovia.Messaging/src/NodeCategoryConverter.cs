/*
 * Converts between NodeCategory and OpenAlveVikType by casting each to the other's numeric value,
 * and maps hardware types to an object type.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Messaging
{
    public static class NodeCategoryConverter
    {
        public static OpenAlveVikType ConvertCategory(NodeCategory category)
        {
            // There is no range check, so a value with no matching member passes through as its
            // raw number.
            return (OpenAlveVikType)category;
        }
        public static NodeCategory ConvertCategory(OpenAlveVikType objectType)
        {
            return (NodeCategory)objectType;
        }
        public static OpenAlveVikType ConvertHardwareType(HardwareType hardwareType)
        {
            switch (hardwareType)
            {
                    // The five cabinet controller variants all map to Cabinet; any other hardware
                    // type gives Unknown.
                    case HardwareType.CabinetController:
                    case HardwareType.CabinetControllerHardware:
                    case HardwareType.CabinetControllerPim900:
                    case HardwareType.CabinetControllerPim400:
                    case HardwareType.CabinetControllerPim700:
                    return OpenAlveVikType.Cabinet;
                default:
                    return OpenAlveVikType.Unknown;
            }
        }
    }
}
