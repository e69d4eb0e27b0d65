#region using directives
using System;
using Solrovia.Attributes;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
#endregion using directives

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A custom <see cref="TypeConverter"/> used in the propertygrid to display a dropdown of valid first device address options.
    /// </summary>
    public class GenericFirstDeviceAddressConverter : BaseGenericLogicalIdConverter
    {
        /// <summary>
        /// If the destination type is integer, then we can convert
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Design requirement- display user-friendly message instead of exception.")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool bResult = false;
            try
            {
                // Int32 is accepted here; every other destination type is left to the base
                // converter.
                if (destinationType == typeof(int))
                {
                    bResult = true;
                }
                else
                {
                    bResult = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                AlveVikGeneric parent = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                parent.DisplayProvider.DisplayError(ex);
            }
            return bResult;
        }

        /// <summary>
        /// Retrieves all acceptable first device address values for Port 8003
        /// </summary>
        /// <returns>List of standard values supported</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Design requirement- display user-friendly message instead of exception.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            try
            {
                // List.Add throws on a duplicate key, so the list must be cleared before the three
                // entries are added again.
                List.Clear();
                // Each entry names a block of 32 addresses and stores the block's first address,
                // e.g. "33 - 64" has the value 33.
                List.Add("1 - 32", 1);
                List.Add("33 - 64", 33);
                List.Add("65 - 96", 65);
            }
            catch (Exception ex)
            {
                // A failure is shown to the user, and the collection holds whatever was added
                // before it.
                AlveVikGeneric parent = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                parent.DisplayProvider.DisplayError(ex);
            }
            return new StandardValuesCollection(List.Values);
        }
    }
}
