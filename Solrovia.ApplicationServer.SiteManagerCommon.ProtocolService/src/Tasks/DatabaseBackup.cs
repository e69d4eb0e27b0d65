using System;
using System.Globalization;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.Serialization;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.Common.Interfaces;
using Solrovia.ApplicationServer.Common.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Tasks
{
    /// <summary>
    /// Database backup command parameter source
    /// </summary>
    [Serializable]
    public class DatabaseBackup : IParameterSource, IPropertyObject
    {
        /// <summary>
        /// Not part of the serialized state; after deserialization it stays null until the owner
        /// sets DisplayProvider.
        /// </summary>
        [NonSerialized]
        private IDisplayError displayProvider;

        #region Properties

        /// <summary>
        /// Flag, indicating a transaction only backup
        /// </summary>
        [LocDisplayName("DatabaseTask_Display_TransactionLogOnly"),
        LocCategory("DatabaseTask_Display_CommonConfig"),
        PropertyOrder(1), MainProperty(true),
        LocDescription("DatabaseTask_Description_TransactionLogOnly")]
        public bool TransactionLogOnly { get; set; }

        /// <summary>
        /// Backup destination
        /// </summary>
        [LocDisplayName("DatabaseTask_Display_Destination"),
        LocCategory("DatabaseTask_Display_CommonConfig"),
        PropertyOrder(2), MainProperty(true),
        LocDescription("DatabaseTask_Description_Destination")]
        public string Destination { get; set; }

        /// <summary>
        /// Fully qualified type name
        /// </summary>
        [Browsable(false)]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value")]
        public string FullTypeName
        {
            get
            {
                // The full type name, a comma, then the simple assembly name, with no version,
                // culture or key.
                Type type = this.GetType();
                return type.FullName + "," + type.Assembly.GetName().Name;
            }
            // XmlSerializer writes only public properties that have a setter, so this empty setter
            // lets the type name appear in the XML. A value read back is discarded and recomputed
            // from the runtime type.
            set
            { /*intentionally blank to hide the property from the property grid*/ }
        }

        /// <summary>
        /// Flag to generate a new database backup every time the database backup operation is run
        /// </summary>
        [LocDisplayName("DatabaseTask_Display_OverwriteExisting"),
        LocCategory("DatabaseTask_Display_CommonConfig"),
        PropertyOrder(3), MainProperty(true),
        LocDescription("DatabaseTask_Description_OverwriteExisting")]
        public bool OverwriteExisting { get; set; }

        /// <summary>
        /// User name to access the database (optional, must have enough rights to do database backup)
        /// </summary>
        [LocDisplayName("DatabaseTask_Display_UserName"),
        LocCategory("DatabaseTask_Display_CommonConfig"),
        PropertyOrder(4), MainProperty(true),
        LocDescription("DatabaseTask_Description_UserName")]
        public string UserName { get; set; }

        /// <summary>
        /// Database user password (needs to be supplied if a user name is provided)
        /// </summary>
        [LocDisplayName("DatabaseTask_Display_Password"),
        LocCategory("DatabaseTask_Display_CommonConfig"),
        PropertyOrder(5), MainProperty(true),
        PasswordPropertyText(true),
        LocDescription("DatabaseTask_Description_Password")]
        public string Password { get; set; }

        /// <summary>
        /// Xml serialized object data
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public string SerializedParameters
        {
            get
            {
                // Writes every public read/write property without XmlIgnore, including
                // FullTypeName; XmlIgnore keeps this property out of its own output. The
                // StringWriter reports UTF-16, so the XML declaration names that encoding.
                StringBuilder sb = new StringBuilder();
                StringWriter writer = new StringWriter(sb, CultureInfo.InvariantCulture);
                // Built from the runtime type, so a derived class also serializes its own members.
                XmlSerializer serializer = new XmlSerializer(this.GetType());
                serializer.Serialize(writer, this);
                return sb.ToString();
            }
        }

        /// <summary>
        /// User defined data table
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public DataTable UserDefined
        {
            get;
            set;
        }

        /// <summary>
        /// Flag, defining sorting order in property grid
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool SortByImportance
        {
            get;
            set;
        }

        /// <summary>
        /// Display error provider
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public IDisplayError DisplayProvider
        {
            get { return this.displayProvider; }
            set { this.displayProvider = value; }
        }

        /// <summary>
        /// The error message created in the last call to ValidateData
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public string ErrorMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Version of the object
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public int Version
        {
            get
            {
                // Always 0 for this type.
                return 0;
            }
        }

        /// <summary>
        /// Flag, indicating whether PropertyGridController or PropertyGridControl should be used in TaskParameters.cs
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool UseCustomPropertyGrid { get; set; }

        #endregion

        /// <summary>
        /// Save
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // Always returns true; nothing is stored by this method.
            return true;
        }

        /// <summary>
        /// Checks that a destination has been entered in the destination parameter
        /// </summary>
        /// <returns></returns>
        public bool ValidateData()
        {
            // Cleared first so that a passing check does not leave an earlier message behind.
            this.ErrorMessage = string.Empty;
            // Only a null or empty destination fails; a destination of spaces passes.
            if (string.IsNullOrEmpty(this.Destination))
            {
                this.ErrorMessage = ResourceManager.GetString("DatabaseTask_DatabaseBackupError_Destination");
                return false;
            }
            return true;

        }

        /// <summary>
        /// Validates the new value of a single property
        /// </summary>
        /// <param name="propName">Name of the property being validated</param>
        /// <param name="newValue">New value of the property</param>
        /// <returns></returns>
        public bool ValidateData(string propName, object newValue)
        {
            // Every single-property change is accepted; the destination is checked only by
            // ValidateData().
            return true;
        }
    }
}
