/*
 * String converter that reports its standard values as exclusive, so an editor offers no free-text
 * entry.
 */
namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    using System.ComponentModel;

    public class DisplayElevatorCollectionConverter : StringConverter
    {
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
