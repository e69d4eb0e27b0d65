/*
 * Defines the abstract base of every macro condition and action rule, holding the subject object
 * id, the position in the macro and a back-reference to the owning macro. Subclasses supply the
 * type, the display text, the list prefix and validation. ToString joins the list prefix and the
 * unmarked rule text. ToXml and FromXml round-trip any subclass listed in the XmlInclude
 * attributes through one XmlSerializer over the base type. GetPropertyString formats a property
 * through its own TypeConverter, passing a minimal descriptor context that exposes the rule, so
 * display text matches the property grid.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using System.Globalization;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using VisualHint.SmartPropertyGrid;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// XmlSerializer over the base type can only write and read subclasses listed here; serializing
    /// an unlisted rule type throws InvalidOperationException.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(AreaAction))]
    [XmlInclude(typeof(AreaCondition))]
    [XmlInclude(typeof(ControllerCondition))]
    [XmlInclude(typeof(IODeviceCondition))]
    [XmlInclude(typeof(DeviceAction))]
    [XmlInclude(typeof(InputAction))]
    [XmlInclude(typeof(InputCondition))]
    [XmlInclude(typeof(KeypadAction))]
    [XmlInclude(typeof(KeypadCondition))]
    [XmlInclude(typeof(OutputAction))]
    [XmlInclude(typeof(OutputCondition))]
    [XmlInclude(typeof(ReaderAction))]
    [XmlInclude(typeof(ReaderCondition))]
    [XmlInclude(typeof(DoorControllerCondition))]
    [XmlInclude(typeof(TimerAction))]
    [XmlInclude(typeof(TimerCondition))]
    [XmlInclude(typeof(TimeScheduleCondition))]
    [XmlInclude(typeof(TriggerAction))]
    [XmlInclude(typeof(TriggerCondition))]
    [XmlInclude(typeof(AnalogueInputCondition))]
    [XmlInclude(typeof(PowerSupplyAction))]
    [XmlInclude(typeof(PowerSupplyCondition))]
    [XmlInclude(typeof(VaultAction))]
    [XmlInclude(typeof(VaultCondition))]
    [XmlInclude(typeof(DoorAction))]
    [XmlInclude(typeof(Counteraction))]
    [XmlInclude(typeof(CardTypeAction))]
    [XmlInclude(typeof(CameraAction))]
    [XmlInclude(typeof(PortCondition))]
    [XmlInclude(typeof(PortAction))]
    [XmlInclude(typeof(ControllerAction))]
    [XmlInclude(typeof(ElevatorAction))]
    public abstract class MacroRule : IAlveVikProvider
    {
        #region Fields
        private long objectId = 0;
        private Macro macro = null;
        private int order = 0;
        #endregion

        #region Properties

        #region Public Properties

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [SolroviaResourceEnum("OpenAlveVikType_{0}")]
        [SortedProperty(3)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public abstract OpenAlveVikType AlveVikType
        { get; }

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [SolroviaResourceEnum("MacroRule_{1}_{0}")]
        [SortedProperty(1)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public abstract RuleType RuleType
        { get; }

        #endregion

        #region Public Methods

        public abstract string GetRuleMarkup(string startMarkup, string endMarkup);

        public abstract string GetListPrefix();

        public abstract bool ValidateData(MacroRuleCollection rules);

        #endregion

        #region Protected Properties
        #endregion

        #region Private Properties
        #endregion

        #endregion

        #region Protected Methods

        /// <summary>
        /// Excluded from XML, so a rule created by FromXml has no owner until the caller sets one;
        /// members that read Macro need it set.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public Macro Macro
        {
            get { return this.macro; }
            set { this.macro = value; }
        }

        [LocDisplayName("AlveVik_Display_LogicalId")]
        [LocDescription("AlveVik_Description_LogicalId")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [SortedProperty(4)]
        [MainProperty(true)]
        public virtual long ObjectId
        {
            get
            {
                return this.objectId;
            }
            set
            {
                this.objectId = value;
            }
        }

        /// <summary>
        /// Follows the XmlSerializer "Specified" convention, so ObjectId is left out of the XML
        /// while it is zero.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public bool ObjectIdSpecified
        {
            get
            {
                return ObjectId != 0;
            }
        }

        /// <summary>
        /// Position of the rule within its macro; read-only in the grid. Other rules refer to it,
        /// as in the time-schedule and area pairing in AllowEventOnly.
        /// </summary>
        [LocDisplayName("MacroRule_Display_Order")]
        [LocDescription("MacroRule_Description_Order")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [SortedProperty(2)]
        [PropertyDisable()]
        public int Order
        {
            get
            {
                return this.order;
            }
            set
            {
                this.order = value;
            }
        }

        /// <summary>
        /// Shallow copy: the clone shares the same Macro reference and any reference-typed fields
        /// that subclasses add.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Returns null when the XML holds something other than a MacroRule; malformed XML makes
        /// Deserialize throw InvalidOperationException.
        /// </summary>
        public static MacroRule FromXml(string xml)
        {
            XmlSerializer xmlSerializer
                = new XmlSerializer(typeof(MacroRule));

            MacroRule rule = null;
            using (System.IO.StringReader sr = new System.IO.StringReader(xml))
            {
                rule = xmlSerializer.Deserialize(sr) as MacroRule;
            }

            return rule;
        }

        public override string ToString()
        {
            // Empty markup strings yield plain text; for example, a prefix P and text T give "P
            // T".
            return GetListPrefix() + " " + GetRuleMarkup("", "");
        }

        public string ToXml()
        {
            XmlSerializer xmlSerializer
                = new XmlSerializer(typeof(MacroRule));

            StringBuilder builder = new StringBuilder();
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            // Omitting the declaration leaves a bare element that can be embedded in other XML.
            writerSettings.OmitXmlDeclaration = true;
            using (XmlWriter xmlWriter
                = XmlWriter.Create(builder, writerSettings))
            {
                xmlSerializer.Serialize(xmlWriter, this);
            }

            string result = builder.ToString();
            return result;
        }


        #region IAlveVikProvider Members

        /// <summary>
        /// Returns the owning macro, which is null for a rule not yet attached.
        /// </summary>
        public AlveVik GetAlveVik()
        {
            AlveVik obj = macro;
            return obj;
        }

        /// <summary>
        /// The text comes from whatever converter the concrete class attaches to ObjectId, so the
        /// name shown matches the grid rather than the raw id.
        /// </summary>
        protected string GetObjectName()
        {
            string result = GetPropertyString("ObjectId");
            return result;
        }

        /// <summary>
        /// The name must match a public property, since the collection's indexer returns null for
        /// an unknown name and the next calls would then fail.
        /// </summary>
        protected string GetPropertyString(string name)
        {
            PropertyDescriptorCollection props
                = TypeDescriptor.GetProperties(this);
            PropertyDescriptor propertyDescriptor = props[name];
            // The context exposes this rule and the descriptor, so converters that need the edited
            // instance can reach it through context.Instance.
            RuleContext context = new RuleContext(this, propertyDescriptor);
            object value = propertyDescriptor.GetValue(this);
            TypeConverter converter = propertyDescriptor.Converter;

            string result = converter.ConvertTo(context,
                CultureInfo.InvariantCulture, value, typeof(string)) as string;
            return result;
        }

        /// <summary>
        /// Wraps each substitution before it is inserted; for example, markup "&lt;b&gt;" and
        /// "&lt;/b&gt;" with "Door 1" give "&lt;b&gt;Door 1&lt;/b&gt;". With no substitutions an
        /// empty array is passed.
        /// </summary>
        protected static string GetResourceStringWithMarkupParameters(string key, string startMarkup, string endMarkup, params string[] substitutions)
        {
            string[] parameters = new string[substitutions.Length];
            int i = 0;
            for (i = 0; i < substitutions.Length; i++)
            {
                parameters[i] = startMarkup + substitutions[i] + endMarkup;
            }

            string result = ResourceManager.GetString(key, parameters);
            return result;
        }

        #region RuleContext
        /// <summary>
        /// Minimal descriptor context for calling a converter outside the grid: it offers no
        /// container and no services, ignores change notifications, and always allows a change to
        /// begin.
        /// </summary>
        private class RuleContext : ITypeDescriptorContext
        {
            MacroRule instance;
            PropertyDescriptor propertyDescriptor;
            public RuleContext(MacroRule instance, PropertyDescriptor propertyDescriptor)
            {
                this.instance = instance;
                this.propertyDescriptor = propertyDescriptor;
            }

            #region ITypeDescriptorContext Members

            public IContainer Container
            {
                get { return null; }
            }

            public object Instance
            {
                get { return instance; }
            }

            public void OnComponentChanged()
            {

            }

            public bool OnComponentChanging()
            {
                return true;
            }

            public PropertyDescriptor PropertyDescriptor
            {
                get { return propertyDescriptor; }
            }

            #endregion

            #region IServiceProvider Members

            public object GetService(Type serviceType)
            {
                return null;
            }

            #endregion
        }
        #endregion

        #endregion

        #region Private Methods
        #endregion

        #endregion
    }
}
