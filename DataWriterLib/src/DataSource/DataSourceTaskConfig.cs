using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using DevExpress.XtraEditors;

namespace DataWriterLib.DataSource
{
    /// <summary>
    /// Settings of a data source for one task (which rows, which file...), as the source's plugin defines them.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class DataSourceTaskConfig : ICloneable
    {
        [NonSerialized]
        private long identifier;

        [Key, XmlIgnore]
        public long Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }

        public virtual EncodingTask Task { get; set; }

        public virtual DataSource DataSource { get; set; }

        public abstract object Clone();
    }

    /// <summary>
    /// Editor of a data source's per-task settings.
    /// </summary>
    public class DataSourceTaskConfigControl : XtraUserControl
    {
        public virtual void SetDataSourceTaskConfig(DataSourceTaskConfig config)
        {
        }

        public virtual void GetDataSourceTaskConfig(DataSourceTaskConfig config)
        {
        }
    }
}
