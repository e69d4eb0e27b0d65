// Stand-in for VisualHint SmartPropertyGrid's attributes: sorted category and property, looks and feels, height
// multiplier, validator, disable flag, text-box visibility and allowed values. The plain WinForms PropertyGrid reads
// the category through System.ComponentModel.CategoryAttribute; PropertyGrid (Grid.cs) runs the validators.
using System;
using System.ComponentModel;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>A category with its place among the categories.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public class SortedCategoryAttribute : CategoryAttribute
    {
        public SortedCategoryAttribute(string category, int sortedIndex) : base(category)
        {
            SortedIndex = sortedIndex;
        }

        public int SortedIndex { get; private set; }
    }

    /// <summary>The place of a property inside its category.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class SortedPropertyAttribute : Attribute
    {
        public SortedPropertyAttribute(int sortedIndex)
        {
            SortedIndex = sortedIndex;
        }

        public int SortedIndex { get; private set; }
    }

    /// <summary>How the value of a property is drawn (a PropertyLook type).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PropertyLookAttribute : Attribute
    {
        public PropertyLookAttribute(Type lookType)
        {
            LookType = lookType;
        }

        public Type LookType { get; private set; }
    }

    /// <summary>How the value of a property is edited ("radiobutton", "multilineedit" ...).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PropertyFeelAttribute : Attribute
    {
        public PropertyFeelAttribute(string feelName)
        {
            FeelName = feelName;
        }

        public string FeelName { get; private set; }
    }

    /// <summary>The row height of a property in lines.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PropertyHeightMultiplierAttribute : Attribute
    {
        public PropertyHeightMultiplierAttribute(int heightMultiplier)
        {
            HeightMultiplier = heightMultiplier;
        }

        public int HeightMultiplier { get; private set; }
    }

    /// <summary>Shows a property greyed out.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PropertyDisableAttribute : Attribute
    {
    }

    /// <summary>Whether the text box stays visible next to a property's UITypeEditor.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class UITypeEditorTextBoxVisibilityAttribute : Attribute
    {
        public UITypeEditorTextBoxVisibilityAttribute(bool visible)
        {
            Visible = visible;
        }

        public bool Visible { get; private set; }
    }

    /// <summary>The validator run when a property's value is changed; the arguments go to its constructor.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PropertyValidatorAttribute : Attribute
    {
        public PropertyValidatorAttribute(Type validatorType, params object[] constructorArguments)
        {
            ValidatorType = validatorType;
            ConstructorArguments = constructorArguments;
        }

        public Type ValidatorType { get; private set; }

        public object[] ConstructorArguments { get; private set; }

        public PropertyValidatorBase CreateValidator()
        {
            return (PropertyValidatorBase)Activator.CreateInstance(ValidatorType, ConstructorArguments);
        }
    }

    /// <summary>Looks a PropertyLookAttribute names.</summary>
    public abstract class PropertyLook
    {
    }

    public class PropertyRadioButtonLook : PropertyLook
    {
    }

    public class PropertyMultilineEditLook : PropertyLook
    {
    }
}
