/*
 * Links a data template field to a data source field, together with settings for using that link:
 * a mode, a live stage and step, an AfterService reference and an optional data format. The
 * constructor defaults to read mode, the before-record-production stage, the swipe step and the
 * format "%0" with formatting off. Clone copies every setting into the target. The linked fields
 * and the service are shared references, not duplicated.
 */
using DataWriter.DbLayer;
using System.Runtime.Serialization;
using DataWriterLib.Service;
using DataWriterReaderLib;
using DataWriterLib.DataSource;
using MacroEngine;

namespace DataWriterLib
{
    [DataContract]
    public class DataTemplateSourceFieldLink : DWObject<DataTemplateSourceFieldLink>
    {
        public DataTemplateSourceFieldLink():
            base()
        {
            Mode = DataTemplateFieldMode.Read;
            LiveStage = DataSourceStage.BeforeRecordProduction;
            LiveStep = StepType.Swipe;
            UseDataFormat = false;
            // "%0" is set even while UseDataFormat is false, so a format is already present when
            // formatting is turned on.
            DataFormat = "%0";
        }

        [DataMember]
        public virtual DataTemplateField DataTemplateField { get; set; }
        [DataMember]
        public virtual DataSourceField DataSourceField { get; set; }
        [DataMember]
        public virtual ChipService AfterService { get; set; }

        [DataMember]
        public DataTemplateFieldMode Mode { get; set; }

        [DataMember]
        public DataSourceStage LiveStage { get; set; }
        [DataMember]
        public StepType LiveStep { get; set; }

        [DataMember]
        public bool UseDataFormat { get; set; }
        [DataMember]
        public string DataFormat { get; set; }

        public override object Clone()
        {
            var result = new DataTemplateSourceFieldLink();
            Clone(result);
            return result;
        }

        /// <summary>
        /// The target must be a DataTemplateSourceFieldLink, or the first cast yields null and
        /// throws. No base Clone is called, so only the properties listed here are copied.
        /// </summary>
        public override void Clone(object copy)
        {
            (copy as DataTemplateSourceFieldLink).DataTemplateField = DataTemplateField;
            (copy as DataTemplateSourceFieldLink).DataSourceField = DataSourceField;
            (copy as DataTemplateSourceFieldLink).AfterService = AfterService;
            (copy as DataTemplateSourceFieldLink).Mode = Mode;
            (copy as DataTemplateSourceFieldLink).LiveStage = LiveStage;
            (copy as DataTemplateSourceFieldLink).LiveStep = LiveStep;
            (copy as DataTemplateSourceFieldLink).UseDataFormat = UseDataFormat;
            (copy as DataTemplateSourceFieldLink).DataFormat = DataFormat;

        }

        public override string ToString()
        {
            // Returns the same resource string for every link, whatever fields it joins.
            return Properties.Resources.Link;
        }
    }
}
