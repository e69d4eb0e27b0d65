/*
 * Class-level attribute that a class may carry more than once, each recording an associated object
 * Type; the constructor sets that type and the AssociateObjectType property can replace it.
 */
using System;
namespace DataWriterLib
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ControlViewAttribute : Attribute
    {
        protected Type associateObjectType;

        public ControlViewAttribute(Type associateObjectType)
        {
            this.associateObjectType = associateObjectType;
        }

        public Type AssociateObjectType
        {
            get
            {
                return this.associateObjectType;
            }
            set
            {
                this.associateObjectType = value;
            }
        }
    }
}
