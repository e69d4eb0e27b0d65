using System.Collections;
using System.ComponentModel;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// This return North/South for lat and East/West for Long
    /// </summary>
    public class GeographicalDirectionConverter : StringConverter
    {
        // Summary:
        //     Returns whether this object supports a standard set of values that can be
        //     picked from a list.
        //
        // Returns:
        //     true if System.ComponentModel.TypeConverter.GetStandardValues() should be called
        //     to find a common set of values the object supports; otherwise, false.
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Always true, so the grid shows a drop-down built by GetStandardValues.
            return true;
        }

        //
        // Summary:
        //     Returns a collection of standard values valid for the given context. The
        //     default implementation returns null.
        //
        // Parameters:
        //   context:
        //     An System.ComponentModel.ITypeDescriptorContext that provides a format context.
        //
        // Returns:
        //     A System.ComponentModel.TypeConverter.StandardValuesCollection that holds
        //     a standard set of valid values, or null if the data type does not support
        //     a standard set of values.

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Offers two resource strings: North and South when the edited GeographicalLocation is
            // used as a latitude, East and West otherwise.
            StandardValuesCollection retval = null;
            try
            {
                ArrayList standardValues = new ArrayList();
                // With no context, or an instance that is not a GeographicalLocation, the result
                // is an empty collection rather than null.
                if (context != null)
                {
                    GeographicalLocation loc = context.Instance as GeographicalLocation;
                    if (loc != null)
                    {
                        if (loc.UseAsLatitude)
                        {
                            standardValues.Add(ResourceManager.GetString("Site_String_North"));
                            standardValues.Add(ResourceManager.GetString("Site_String_South"));
                        }
                        else
                        {
                            standardValues.Add(ResourceManager.GetString("Site_String_East"));
                            standardValues.Add(ResourceManager.GetString("Site_String_West"));
                        }
                    }
                }

                // get the collections
                retval = new StandardValuesCollection((string[])standardValues.ToArray(typeof(string)));
            }
            catch (System.Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retval;
        }

        //
        // Summary:
        //     Determines if the list of standard values returned from System.ComponentModel.TypeConverter.GetStandardValues()
        //     is an exclusive list. If the list is exclusive, no other values are valid,
        //     such as in an enum data type. If the list is not exclusive, the list represents
        //     a recommended set of values.
        //
        // Parameters:
        //   context:
        //     An System.ComponentModel.ITypeDescriptorContext that provides a format context.
        //
        // Returns:
        //     true if the System.ComponentModel.TypeConverter.StandardValuesCollection
        //     returned from System.ComponentModel.TypeConverter.GetStandardValues() is
        //     an exhaustive list of possible values; false if other values are possible.
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive, so the user can pick only one of the two directions and cannot type
            // another value.
            return true;
        }
    }
}
