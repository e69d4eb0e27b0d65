using System;
using System.Text;
using System.ComponentModel;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// lists the modem types stored for the controller of a modem
    /// </summary>
    #region ModemTypeConverter
    public class ModemTypeConverter : BaseDatabaseIdConverter 
    {
        /// <summary>
        /// returns whether a list of modem types is offered; this is the case when modem string one or two is used
        /// </summary>
        /// <param name="context">Provides contextual information used to convert values</param>
        /// <returns>true if modem string one or two is used; otherwise, false</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // False is also returned when there is no context, the instance is not a Modem, or the
            // lookup fails.
            bool returnValue = false;
            try
            {
                if (context != null)
                {
                    Modem instance = context.Instance as Modem;
                    if (instance != null)
                    {
                        // Only modem strings One and Two choose a stored modem type; for None and
                        // Default the field takes no list.
                        if (instance.ModemStringToUse == ModemStringType.One
                            || instance.ModemStringToUse == ModemStringType.Two)
                            returnValue = true;
                    }
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return returnValue;
        }
        /// <summary>
        /// returns the modem types of the controller with a type id below 256
        /// </summary>
        /// <param name="context">Provides contextual information used to convert values</param>
        /// <returns>the collection of standard values</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            Modem instance = null;
            if (context != null)
                instance = context.Instance as Modem;

            if (instance != null && instance.Controller != null)
            {
                try
                {
                    // The List field comes from BaseDatabaseIdConverter; it is rebuilt here from
                    // the controller's stored modem strings.
                    DataTable modemListTable = instance.Controller.GetModemString();
                    // Clearing before filling stops repeated calls from adding duplicate keys.
                    List.Clear();
                    foreach (DataRow dr in modemListTable.Rows)
                    {
                        // The cell is unboxed as long, so a TypeId column of any other type
                        // throws, and the error is reported with whatever rows were added so far.
                        if ((long)dr["TypeId"] < 256)
                        {
                            StringBuilder sb = new StringBuilder();
                            // The display text is "TypeId. ModemType", for example "3. Generic",
                            // and it is mapped to the row Id.
                            sb.Append(dr["TypeId"].ToString());
                            sb.Append(". ");
                            sb.Append(dr["ModemType"].ToString());
                            List.Add(sb.ToString(), (long)dr["Id"]);
                        }
                    }

                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                    }
                }
                return new TypeConverter.StandardValuesCollection(List.Values);
            }
            // Without a Modem that has a controller, the list from the previous call is offered
            // unchanged.
            return new TypeConverter.StandardValuesCollection(List.Values);

        }
        /// <summary>
        /// indicates whether a value can be converted from the source type
        /// </summary>
        /// <param name="context">Provides contextual information used to convert values</param>
        /// <param name="sourceType">The source type</param>
        /// <returns>true if a list of modem types is offered; otherwise, false</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Text input is only accepted while the list is offered, which ties editing to modem
            // strings One and Two.
            return GetStandardValuesSupported(context);
        }
    }
    #endregion
}
