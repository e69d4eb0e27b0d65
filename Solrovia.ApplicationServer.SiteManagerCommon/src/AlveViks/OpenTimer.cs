/*
 * Serializable timer object whose type is fixed to Timer by its constructor. It writes its
 * property rows into a DataTable, optionally headed by its class name, reports fixed save
 * parameters and treats all data as valid.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Timer Object
    /// </summary>
    [Serializable]
    [DefaultProperty("ObjectName")]
    [TypeConverter(typeof(PropertySorter))]
    public class OpenTimer : AlveVik
    {
        #region Constructors
        /// <summary>
        /// Constructor - Initialise an object of ObjectType = Timer
        /// </summary>
        public OpenTimer() :base(OpenAlveVikType.Timer)
        {
           
        }
        #endregion

        #region Public Methods

        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null) throw new ArgumentNullException("propertiesToFill");
            // The __ClassName row holds the runtime type's full name and is written only when the
            // caller asks for it.
            if (addClassProperty)
            {
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            }
            // The base call passes false so any class-name row comes from this override; custom
            // properties follow the base rows.
            base.GetPropertiesToSave(propertiesToFill, false);
            GetCustomPropertiesToSave(propertiesToFill);

        }

        #endregion

        /// <summary>
        /// Only the two ids vary: alveVikId comes from Id and id from LogicalId, while node type,
        /// node id, name, parent and region are constants.
        /// </summary>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = base.Id;
            nodeType = "None";
            nodeId = 0;
            name = "Timer";
            idOfParent = null;
            id = LogicalId;
            regionId = null;
        }
        public override bool ValidateData()
        {
            var isValid = true;
            // Clears any earlier message, since nothing is checked and the result is always true.
            ErrorMessage = string.Empty;
            return isValid;
        }

        /// <summary>
        /// Every property change is accepted.
        /// </summary>
        public override bool ValidateData(string propName, object newValue)
        {
            return true;
        }
    }
}
