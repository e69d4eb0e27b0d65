// Stand-in for VisualHint SmartPropertyGrid's grid and validators, on the WinForms PropertyGrid: a changed value is
// checked by the PropertyValidatorAttribute of its property; a refused value is put back and the validator's
// message shown.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    public class PropertyGrid : System.Windows.Forms.PropertyGrid
    {
        protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
        {
            PropertyDescriptor descriptor = e.ChangedItem == null ? null : e.ChangedItem.PropertyDescriptor;
            var attribute = descriptor == null ? null : (PropertyValidatorAttribute)descriptor.Attributes[typeof(PropertyValidatorAttribute)];
            if (attribute != null)
            {
                object owner = ((ITypeDescriptorContext)e.ChangedItem).Instance;
                var validator = attribute.CreateValidator();
                validator.Enumerator = new PropertyEnumerator(new Property(this, new PropertyValue(owner, descriptor, e.OldValue)));
                PropertyValidatorBase.Message = null;
                if (!validator.Check(e.ChangedItem.Value, true))
                {
                    if (Equals(descriptor.GetValue(owner), e.ChangedItem.Value))
                        descriptor.SetValue(owner, e.OldValue);
                    Refresh();
                    if (!string.IsNullOrEmpty(PropertyValidatorBase.Message))
                        MessageBox.Show(this, PropertyValidatorBase.Message);
                    return;
                }
            }
            base.OnPropertyValueChanged(e);
        }
    }

    /// <summary>Checks a new value of a property; Message tells why a value was refused.</summary>
    public abstract class PropertyValidatorBase
    {
        public static string Message { get; set; }

        public PropertyEnumerator Enumerator { get; set; }

        public virtual bool Check(object value, bool modify)
        {
            return true;
        }
    }

    /// <summary>Points at the property being validated.</summary>
    public class PropertyEnumerator
    {
        public PropertyEnumerator(Property property)
        {
            Property = property;
        }

        public Property Property { get; private set; }
    }

    public class Property
    {
        public Property(PropertyGrid parentGrid, PropertyValue value)
        {
            ParentGrid = parentGrid;
            Value = value;
        }

        public PropertyGrid ParentGrid { get; private set; }

        public PropertyValue Value { get; private set; }
    }

    /// <summary>The value of a property: the one before the change, and a setter on the edited object.</summary>
    public class PropertyValue
    {
        private readonly object owner;
        private readonly PropertyDescriptor descriptor;

        public PropertyValue(object owner, PropertyDescriptor descriptor, object previousValue)
        {
            this.owner = owner;
            this.descriptor = descriptor;
            PreviousValue = previousValue;
        }

        public object PreviousValue { get; private set; }

        public void SetValue(object value)
        {
            descriptor.SetValue(owner, value);
        }
    }
}
