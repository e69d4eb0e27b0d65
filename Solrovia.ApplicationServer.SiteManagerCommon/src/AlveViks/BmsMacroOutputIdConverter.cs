/*
 * Builds the dropdown list of output objects for a macro in a property grid. The macro is read
 * from the grid context, and its output type is mapped to an object category. That category and
 * the site id are binary-serialized and sent through the macro's controller. The returned
 * DataTable is turned into display-name/id pairs in the inherited List, which also backs the
 * returned collection.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Attributes;
    using Solrovia.Messaging;
    using Solrovia.Serialization;

    internal class BmsMacroOutputIdConverter : BaseDatabaseIdConverter
    {
        /// <summary>
        /// Retrieves a collection of names and integers.
        /// </summary>
        /// <param name="context">Provides the macro whose outputs are listed.</param>
        /// <returns>A descriptive name-integer collection.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            BmsMacro bmsMacro = null;

            if (context != null)
            {
                bmsMacro = context.Instance as BmsMacro;
            }

            if (bmsMacro != null)
            {
                try
                {
                    // Any ActivationType with no case below keeps this GeneralPurposeOutput
                    // default.
                    OpenAlveVikType outputType = OpenAlveVikType.GeneralPurposeOutput;

                    switch (bmsMacro.OutputType)
                    {
                        case ActivationType.GeneralPurposeOutput:
                            outputType = OpenAlveVikType.GeneralPurposeOutput;
                            break;

                        case ActivationType.Trigger:
                            outputType = OpenAlveVikType.Trigger;
                            break;

                        case ActivationType.Cctv:
                            outputType = OpenAlveVikType.Camera;
                            break;
                    }

                    object[] parameter = new object[]
                                             {
                                                 outputType, bmsMacro.SiteId
                                             };

                    // The request is the two-element array, category then site id, serialized with
                    // the binary formatter. The reply is a serialized DataTable.
                    byte[] data = bmsMacro.Controller.GetAlveVikCollectionNodeContentDetail(
                        SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameter));

                    DataTable objectSet = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(data).Copy();
                    // The list is cleared only after the reply has been deserialized, so a failed
                    // call leaves the earlier entries in place.
                    List.Clear();

                    foreach (DataRow row in objectSet.Rows)
                    {
                        // Each cast needs the column to hold exactly int, string or long.
                        // Otherwise the cast throws, and the catch below shows the error.
                        string name = CommonUtilities.FormatObjectName(
                            (int)row["LogicalId"],
                            (string)row["ObjectName"]);
                        List.Add(name, (long)row["Id"]);
                    }
                }
                catch (Exception e)
                {
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
                    }
                }
            }

            // With no BmsMacro in the context, whatever List already holds is returned unchanged.
            return new TypeConverter.StandardValuesCollection(List.Values);
        }
    }
}
