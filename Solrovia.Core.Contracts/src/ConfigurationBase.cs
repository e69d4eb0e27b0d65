/*
 * Root of all configuration objects: each carries an Id and a revision id, and can reset its
 * public writable properties from attribute metadata. SetDefaults copies each property's
 * DefaultValueAttribute value. SetComplianceLevelDefaults does the same with the
 * ComplianceLevelDefaultValueAttribute whose level matches its argument. Both read the runtime
 * type's properties, so properties declared in subclasses are covered. Both turn TimeSpan defaults
 * from an integer millisecond count into a TimeSpan.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Solrovia.Core.Attributes;



namespace Solrovia.Core.Contracts
{
    public abstract class ConfigurationBase : IConfiguration
    {
        /// <summary>
        /// Defaults to 1 and is limited to 1–32767 by its range attribute. Subclasses narrow this
        /// by overriding the property with their own attributes.
        /// </summary>
        [DefaultValue(1)]
        [Range(1, 32767)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.General, 1)]
        [UnisonDisplay(UnisonDisplayCategory.Basic, UnisonDisplaySubCategory.Id, Order = 1, IsIdentifier = true)]
        public virtual int Id { get; set; }

        [DefaultValue(0)]
        [HideProperty(true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.System)]
        public long RevisionId { get; set; }

        public virtual void SetDefaults()
        {
            // Read-only properties are skipped, as are properties without a DefaultValueAttribute,
            // which keep their current value.
            foreach (PropertyInfo property in this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (property.CanWrite)
                {
                    DefaultValueAttribute defaultValueAttribute =
                        (DefaultValueAttribute)property.GetCustomAttributes(typeof(DefaultValueAttribute), false).FirstOrDefault();

                    if (defaultValueAttribute != null)
                    {
                        // A TimeSpan property takes its default as an int count of milliseconds,
                        // so DefaultValue(1500) becomes 1.5 seconds. The cast needs the attribute
                        // value to be an int.
                        if (property.PropertyType == typeof(TimeSpan))
                        {
                            property.SetValue(this, new TimeSpan(0, 0, 0, 0, (int)defaultValueAttribute.Value), null);
                        }
                        else
                        {
                            // Any other value is set as it is, so the attribute value must already
                            // match the property's type; DefaultValue(null), for example, sets a
                            // string to null.
                            property.SetValue(this, defaultValueAttribute.Value, null);
                        }
                    }
                }
            }
        }

        public virtual void SetComplianceLevelDefaults(ComplianceLevel level)
        {
            foreach (PropertyInfo property in this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (property.CanWrite)
                {
                    // Only the first attribute whose Level equals the requested level is used.
                    // Properties with no attribute for that level keep whatever value they already
                    // had.
                    var attribute = property.GetCustomAttributes(typeof(ComplianceLevelDefaultValueAttribute), false).
                        Cast<ComplianceLevelDefaultValueAttribute>().
                        Where(f => f.Level == level).
                        FirstOrDefault();

                    if (attribute != null)
                    {
                        // Same millisecond-to-TimeSpan conversion as in SetDefaults.
                        if (property.PropertyType == typeof(TimeSpan))
                        {
                            property.SetValue(this, new TimeSpan(0, 0, 0, 0, (int)attribute.Value), null);
                        }
                        else
                        {
                            property.SetValue(this, attribute.Value, null);
                        }
                    }
                }
            }
        }
    }
}
