using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.ApplicationServer.Common;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Type converter for "BACnet Device Id" attribute
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
    public class BACnetDeviceIdConverter : BaseDatabaseIdConverter
    {
        /// <summary>
        /// Gets a collection that contains a set of standard values
        /// for the data type this validator is designed for.
        /// </summary>
        /// <param name="context"><see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides pertinent information - contextual information.</param>
        /// <returns>
        /// A <see cref="T:System.ComponentModel.TypeConverter.StandardValuesCollection"/> that holds a standard set of valid values,
        /// or null if the data type does not support a standard set of values.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            BmsAction action = null;
            if (context != null)
                action = context.Instance as BmsAction;

            if (action != null)
            {
                try
                {
                    // Call Controller.GetAlveVikCollectionNodeContentDetail, which returns a byte array object that which deserializes to a DataTable
                    object[] array = new object[] { OpenAlveVikType.BmsDevice, action.SiteId };
                    byte[] collectionDataArray = action.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(array));
                    DataTable typeList = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(collectionDataArray).Copy();
                    this.List.Clear();

                    foreach (DataRow row in typeList.AsEnumerable().Where(f => f.Field<string>("BmsType") == BmsType.BACnet.ToString()))
                    {
                        string AppObjectName = CommonUtilities.FormatObjectName((int)row["LogicalId"], (string)row["ObjectName"]);
                        if (!this.List.ContainsKey(AppObjectName)) this.List.Add(AppObjectName, (long)row["Id"]);
                    }
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                    }
                }
            }
            StandardValuesCollection idList = new StandardValuesCollection(this.List.Values);
            return idList;
        }
    }
}
