using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A macro of the open controllers: conditions and actions written as expressions, run on the
    /// sites listed in SiteIds. It is addressed as MacroConfiguration, like the panel's macro node.
    /// The expressions are stored as XML (ConditionsString, ActionsString), which is also how the
    /// data access finds equal macros.
    /// </summary>
    [Serializable]
    [DefaultProperty("LogicalId")]
    [TypeConverter(typeof(PropertySorter))]
    public class OpenMacro : AlveVik
    {
        [NonSerialized]
        private static XmlSerializer expressionSerializer;

        private List<OpenMacroExpression> conditions = new List<OpenMacroExpression>();
        private List<OpenMacroExpression> actions = new List<OpenMacroExpression>();
        private List<long> siteIds = new List<long>();

        public OpenMacro()
            : base(OpenAlveVikType.MacroConfiguration)
        {
            IsEnabled = true;
        }

        [LocDisplayName("Macro_Display_Enabled")]
        [LocCategory("AlveVik_Category_General")]
        [PropertyOrder(10)]
        [MainProperty(true)]
        public bool IsEnabled { get; set; }

        [Browsable(false)]
        public List<OpenMacroExpression> Conditions
        {
            get { return conditions; }
        }

        [Browsable(false)]
        public List<OpenMacroExpression> Actions
        {
            get { return actions; }
        }

        [Browsable(false)]
        public List<long> SiteIds
        {
            get { return siteIds; }
        }

        [Browsable(false)]
        public override string Areas
        {
            get { return null; }
        }

        [Browsable(false)]
        public string ConditionsString
        {
            get { return serialize(conditions); }
            set { conditions = deserialize(value); }
        }

        [Browsable(false)]
        public string ActionsString
        {
            get { return serialize(actions); }
            set { actions = deserialize(value); }
        }

        /// <summary>
        /// The sites as comma separated ids, the form in which they are saved.
        /// </summary>
        [Browsable(false)]
        public string SiteIdsString
        {
            get { return string.Join(",", siteIds.Select(id => id.ToString(CultureInfo.InvariantCulture))); }
            set
            {
                siteIds = string.IsNullOrEmpty(value)
                    ? new List<long>()
                    : value.Split(',').Select(id => long.Parse(id, CultureInfo.InvariantCulture)).ToList();
            }
        }

        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            if (addClassProperty)
            {
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            }

            base.GetPropertiesToSave(propertiesToFill, false);
            AddPropertyValue(propertiesToFill, string.Empty, "IsEnabled", IsEnabled);
            AddPropertyValue(propertiesToFill, string.Empty, "SiteIdsString", SiteIdsString);
            AddPropertyValue(propertiesToFill, string.Empty, "ConditionsString", ConditionsString);
            AddPropertyValue(propertiesToFill, string.Empty, "ActionsString", ActionsString);
            GetCustomPropertiesToSave(propertiesToFill);
        }

        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = Id;
            nodeType = null;
            nodeId = null;
            name = ObjectName;
            idOfParent = ParentId > 0 ? ParentId : (long?)null;
            id = LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Every condition and action must validate; the text of the first fault is left in
        /// ErrorMessage.
        /// </summary>
        public override bool ValidateData()
        {
            ErrorMessage = string.Empty;
            foreach (OpenMacroExpression expression in conditions.Concat(actions))
            {
                expression.Macro = this;
                if (!expression.Validate())
                {
                    ErrorMessage = ResourceManager.GetString(expression.ErrorMessage);
                    return false;
                }
            }

            return true;
        }

        public override bool ValidateData(string propName, object newValue)
        {
            ErrorMessage = string.Empty;
            return true;
        }

        private static XmlSerializer serializer()
        {
            if (expressionSerializer == null)
            {
                Type[] expressionTypes = typeof(OpenMacroExpression).Assembly.GetTypes()
                    .Where(t => t.IsSubclassOf(typeof(OpenMacroExpression)) && !t.IsAbstract)
                    .OrderBy(t => t.FullName, StringComparer.Ordinal)
                    .ToArray();
                expressionSerializer = new XmlSerializer(typeof(List<OpenMacroExpression>), expressionTypes);
            }

            return expressionSerializer;
        }

        private static string serialize(List<OpenMacroExpression> expressions)
        {
            using (var writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                serializer().Serialize(writer, expressions);
                return writer.ToString();
            }
        }

        private List<OpenMacroExpression> deserialize(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return new List<OpenMacroExpression>();
            }

            using (var reader = new StringReader(xml))
            {
                var expressions = (List<OpenMacroExpression>)serializer().Deserialize(reader);
                foreach (OpenMacroExpression expression in expressions)
                {
                    expression.Macro = this;
                }

                return expressions;
            }
        }
    }
}
