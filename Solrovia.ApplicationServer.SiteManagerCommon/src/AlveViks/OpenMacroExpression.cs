using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// One condition or action of an open macro. Selected names the property or method of the
    /// expression that was chosen; ObjectIds and Filter say which objects it is about. The macro
    /// keeps its expressions as XML, so only public read/write members are stored.
    /// </summary>
    [Serializable]
    public abstract class OpenMacroExpression
    {
        private readonly OpenAlveVikType objectType;
        private readonly bool conditionExpression;
        [NonSerialized]
        private OpenMacro macro;
        private List<long> objectIds = new List<long>();

        protected OpenMacroExpression(OpenAlveVikType objectType, bool conditionExpression, OpenMacro macro)
        {
            this.objectType = objectType;
            this.conditionExpression = conditionExpression;
            this.macro = macro;
            Selected = string.Empty;
            ErrorMessage = string.Empty;
        }

        /// <summary>
        /// Which objects an expression is about.
        /// </summary>
        public enum FilterType
        {
            All = 0,
            Objects = 1,
            ObjectsWithIoIndexFilter = 2,
            FilterByInList = 3,
            FilterByInSite = 4,
            Controller = 5,
        }

        [XmlIgnore]
        public OpenAlveVikType ObjectType
        {
            get { return objectType; }
        }

        [XmlIgnore]
        public bool ConditionExpression
        {
            get { return conditionExpression; }
        }

        [XmlIgnore]
        public OpenMacro Macro
        {
            get { return macro; }
            set { macro = value; }
        }

        public string Selected { get; set; }

        public FilterType Filter { get; set; }

        public long ControllerId { get; set; }

        public virtual List<long> ObjectIds
        {
            get { return objectIds; }
        }

        [XmlIgnore]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// An expression needs a chosen member, and an object list when its filter names objects.
        /// The resource key of the first fault is left in ErrorMessage.
        /// </summary>
        public virtual bool Validate()
        {
            if (string.IsNullOrEmpty(Selected))
            {
                ErrorMessage = "OpenMacroExpression_Selected_Empty";
                return false;
            }

            if ((Filter == FilterType.Objects || Filter == FilterType.ObjectsWithIoIndexFilter) && ObjectIds.Count == 0)
            {
                ErrorMessage = "OpenMacroExpression_Objects_Empty";
                return false;
            }

            ErrorMessage = string.Empty;
            return true;
        }
    }

    /// <summary>
    /// Marks an expression class with the object type it works on and whether it is a condition.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class AlveVikTypeExpressionAttribute : Attribute
    {
        public AlveVikTypeExpressionAttribute(OpenAlveVikType objectType)
        {
            ObjectType = objectType;
        }

        public OpenAlveVikType ObjectType { get; private set; }

        public bool ConditionExpression { get; set; }
    }

    /// <summary>
    /// Marks a member of an expression that the macro editor offers; the key names its text.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class DisplayExpressionAttribute : Attribute
    {
        public DisplayExpressionAttribute()
        {
        }

        public DisplayExpressionAttribute(string resourceKey)
        {
            ResourceKey = resourceKey;
        }

        public string ResourceKey { get; private set; }

        /// <summary>
        /// The values the editor offers for the member, when not all of its type.
        /// </summary>
        public object[] AllowedValues { get; set; }
    }

    /// <summary>
    /// The values an expression property offers, out of those of its type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AllowedListOfValuesAttribute : Attribute
    {
        public object[] AllowedValues { get; set; }
    }
}
