namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    // Please inherit this class instead of implementing ICommand directly where possible.
    // That way, it's easier to add one more member to the ICommand interface if necessary

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Xml.Serialization;
    using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
    using Solrovia.ApplicationServer.Common.CommandManagement.Interfaces;
    using Solrovia.ApplicationServer.Common.Enums;
    using Solrovia.ApplicationServer.Common.Interfaces;
    using Solrovia.Attributes;
    using Solrovia.ResourceManagement;
    using System.Text;

    /// <summary>
    /// Description: Generic serializable command
    /// </summary>
    [Serializable]
    public abstract class AbstractCommand : ICommand, IParameterSource, IPropertyObject
    {
        [NonSerialized]
        private IDisplayError displayProvider;

        private int siteNumber = -1;

        private int objectId = -1;

        private ActivityRights requiredRights = ActivityRights.CommandMedium;

        #region Command Members
        [Browsable(false)]
        public virtual CommandWindowType WndType
        { get { return CommandWindowType.None; } }
        #endregion

        #region ICommand Members

        [TypeConverter(typeof(IdIntegerConverter))]
        [LocDisplayName("CommandManagement_AbstractCommand_SiteId_DisplayName")]
        [LocDescription("CommandManagement_AbstractCommand_SiteId_Description")]
        [LocCategory("CommandManagement_AbstractCommand_SiteId_Category")]
        public int SiteNumber
        {
            get { return this.siteNumber; }
            set { this.siteNumber = value; }
        }

        [TypeConverter(typeof(IdIntegerConverter))]
        [LocDisplayName("CommandManagement_AbstractCommand_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_AbstractCommand_ObjectId_Description")]
        [LocCategory("CommandManagement_AbstractCommand_ObjectId_Category")]
        public virtual int ObjectId
        {
            get { return this.objectId; }
            set { this.objectId = value; }
        }

        [Browsable(false)]
        virtual public int TimeToLive
        { get { return -1;} }

        [Browsable(false)]
        virtual public string Code
        { get { return string.Empty; } }

        [Browsable(false)]
        public string Name
        {
            get { return ResourceManager.GetString("CommandManagement_" + this.GetType().Name + "_Name"); }
        }

        [Browsable(false)]
        public ActivityRights RequiredRights
        {
            get
            {
                return this.requiredRights;
            }

            set
            {
                this.requiredRights = value;
            }
        }

        [Browsable(false)]
        public virtual string HelpString
        { get { return @"CommandingNodes.htm"; } }

       #if CODE_ANALYSIS
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value")]
        #endif
        [Browsable(false)]
        public string FullTypeName
        {
            get { return GetType().FullName + "," + GetType().Assembly.GetName().Name; }
            set { }
        }

        [Browsable(false)]
        [XmlIgnore]
        public string SerializedParameters
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                StringWriter stringWriter = new StringWriter(sb, CultureInfo.InvariantCulture);

                XmlSerializer serializer = new XmlSerializer(GetType());
                serializer.Serialize(stringWriter, this);
                
                return sb.ToString();
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public DataTable UserDefined { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public bool SortByImportance { get; set; }

        public bool Save()
        {
            return true;
         }

        [Browsable(false)]
        [XmlIgnore]
        public IDisplayError DisplayProvider
        {
            get { return this.displayProvider; }
            set { this.displayProvider = value; }
        }

        /// <summary>
        /// As the error is not present, empty string is set in this structure
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public string ErrorMessage
        {
            get { return string.Empty; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public int Version
        { get { return 0; } }

        [Browsable(false)]
        [XmlIgnore]
        public bool UseCustomPropertyGrid { get; set; }

        #endregion

        #region IParameterSource Interface

        public bool ValidateData()
        {
            return true;
        }

        public bool ValidateData(string propName, object newValue)
        {
            return true;
        }

        #endregion
    }
}
