/*
 * Holds the settings of a Windows command task: command line, arguments, run-as user and password,
 * all edited in a property grid. As a parameter source it serializes itself to XML through
 * SerializedParameters. Every IPropertyObject member is XmlIgnore, so the XML holds only the four
 * settings and FullTypeName. FullTypeName gives the type name plus the assembly name in a form
 * Type.GetType can resolve. Save stores nothing, and ValidateData only requires a command line.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;

using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.Exceptions;
using System.Xml.Serialization;

using Solrovia.ApplicationServer.Common.Interfaces;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Tasks
{
    [Serializable]
    public class WindowsCommand : IParameterSource, IPropertyObject
    {
        [NonSerialized]
        private IDisplayError displayProvider;

        /// <summary>
        /// The setter lets XmlSerializer include this property, since it only writes public
        /// properties that have both get and set.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value")]
        [Browsable(false)]
        public string FullTypeName
        {
            get
            {
                Type thisType = this.GetType();
                // Type full name plus assembly simple name, e.g.
                // "Solrovia...Tasks.WindowsCommand,Solrovia.ApplicationServer.SiteManagerCommon",
                // a form Type.GetType can resolve.
                return thisType.FullName + "," + thisType.Assembly.GetName().Name;
            }

            // Discards the value, so after XML deserialization the name is still computed from the
            // runtime type.
            set
            {
                // nothing
            }
        }

        [LocDisplayName("WindowsCommand_Display_CommandLine")]
        [LocCategory("WindowsCommand_Display_CommonConfig")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("WindowsCommand_Description_CommandLine")]
        public string CommandLine { get; set; }

        [LocDisplayName("WindowsCommand_Display_Arguments")]
        [LocCategory("WindowsCommand_Display_CommonConfig")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("WindowsCommand_Description_Arguments")]
        public string Arguments { get; set; }


        [LocDisplayName("WindowsCommand_Display_RunAsUser")]
        [LocCategory("WindowsCommand_Display_CommonConfig")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("WindowsCommand_Description_RunAsUser")]
        public string RunAsUser { get; set; }

        [LocDisplayName("WindowsCommand_Display_Password")]
        [LocCategory("WindowsCommand_Display_CommonConfig")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [PasswordPropertyText(true)]
        [LocDescription("WindowsCommand_Description_Password")]
        public string Password { get; set; }

        #region --- IParameterSource ---
        [Browsable(false)]
        [XmlIgnore]
        public string SerializedParameters
        {
            get
            {
                // A new XmlSerializer for the runtime type serializes a derived type as itself.
                // The StringWriter reports UTF-16, so the XML declaration says utf-16.
                StringBuilder    text       = new StringBuilder();
                StringWriter     writer     = new StringWriter(text, CultureInfo.InvariantCulture);
                XmlSerializer    serializer = new XmlSerializer(this.GetType());
                serializer.Serialize(writer, this);
                return text.ToString();
            }
        }

        #endregion


        #region --- IPropertyObject ---
        [Browsable(false)]
        [XmlIgnore]
        public DataTable UserDefined { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public bool SortByImportance { get; set; }


        [Browsable(false)]
        [XmlIgnore]
        public IDisplayError DisplayProvider
        {
            get { return displayProvider; }
            set { displayProvider = value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Always 0; there is no setter, so nothing can change it.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public int  Version
        {
            get { return 0; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public bool UseCustomPropertyGrid { get; set; }


        /// <summary>
        /// Persists nothing and always reports success.
        /// </summary>
        public  bool Save()
        {
            return true;
        }

        /// <summary>
        /// Fails only when CommandLine is null or empty; a command line made only of whitespace
        /// passes.
        /// </summary>
        public  bool ValidateData()
        {
            ErrorMessage = String.Empty;
            if (String.IsNullOrEmpty(CommandLine))
            {
                ErrorMessage = ResourceManager.GetString("WindowsTaskTask_WindowsCommandError_CommandLine");
                return false;
            }
            return true;
          
        }

        /// <summary>
        /// Per-property validation accepts every change.
        /// </summary>
        public bool ValidateData(string propName, object newValue)
        {
            return true;
        }
        #endregion
    }
}
