/*
 * Abstract base for data template fields, holding shared settings, links to data source fields,
 * per-record values and display names. Subclasses supply the default name and default value, and
 * ToString returns that name so the field shows under it. Clone copies the settings and the
 * DataTemplate reference, and clones each source link and display name, but leaves
 * TaskRecordFields empty in the copy.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.Collections.Generic;
using DataWriter.DbLayer;
using DataWriterSelfUILib;

using log4net;

namespace DataWriterLib
{
    #region Classes


    [DataContract]
    public abstract class DataTemplateField : DWObject<DataTemplateField>
    {
        #region Fields

        protected DataTemplateField()
            : base(null)
        { }
        
        #endregion

        #region Associations

        [DataMember]
        public virtual DataTemplate DataTemplate { get; set; }

        [DataMember]
        public virtual bool AskToDefine { get; set; }

        /// <summary>
        /// Not mapped to storage. It is false unless a subclass overrides it, as the encoding field
        /// does by deferring to its template field.
        /// </summary>
        [NotMapped]
        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        [DataMember]
        public int IndexOrder { get; set; }

        [DataMember]
        public virtual bool DontSaveInDB { get; set; }

        [DataMember]
        public virtual bool DontDisplay { get; set; }

        [DataMember]
        public string UIEditor { get; set; }

        [DataMember]
        public bool AllowClientValueSync { get; set; }

        /// <summary>
        /// Initialized inline so that Clone and other callers can add items without a null check.
        /// </summary>
        [DataMember]
        public virtual List<DataTemplateSourceFieldLink> DataTemplateSourceFieldLinks { get; set; } = new List<DataTemplateSourceFieldLink>();

        /// <summary>
        /// Has no DataMember attribute, so record values are left out of data-contract
        /// serialization.
        /// </summary>
        public virtual List<TaskRecordField> TaskRecordFields { get; set; } = new List<TaskRecordField>();

        [DataMember]
        public virtual List<FieldDisplayName> FieldDisplayNames { get; set; } = new List<FieldDisplayName>();

        #endregion

        #region methods

        public abstract object GetDefaultFieldValue();

        public abstract string GetDefaultFieldName();

        /// <summary>
        /// The default is unbounded; subclasses can narrow it.
        /// </summary>
        public virtual ulong GetMaxValue()
        {
            return ulong.MaxValue;
        }

        public override void Clone(object copy)
        {
            // The copy must be a DataTemplateField.
            DataTemplateField copyDTF = copy as DataTemplateField;

            copyDTF.DataTemplate = DataTemplate;
            copyDTF.AskToDefine = AskToDefine;
            copyDTF.IndexOrder = IndexOrder;
            copyDTF.DontSaveInDB = DontSaveInDB;
            copyDTF.DontDisplay = DontDisplay;
            copyDTF.UIEditor = UIEditor;
            copyDTF.AllowClientValueSync = AllowClientValueSync;

            foreach (DataTemplateSourceFieldLink s in DataTemplateSourceFieldLinks)
            {
                DataTemplateSourceFieldLink ss = s.Clone() as DataTemplateSourceFieldLink;
                // Each cloned link is repointed to the copy so that it no longer refers to the
                // original field.
                ss.DataTemplateField = copyDTF;
                copyDTF.DataTemplateSourceFieldLinks.Add(ss);
            }

            foreach (FieldDisplayName displayName in FieldDisplayNames)
            {
                copyDTF.FieldDisplayNames.Add(displayName.Clone() as FieldDisplayName);
            }
        }

        public override string ToString()
        {
            return GetDefaultFieldName(); 
        }
        #endregion
    } // end public abstract class DataTemplateField : DWObject<DataTemplateField>

    #endregion

} // end namespace DataWriterLib
