/*
 * Supplies the pieces a property grid uses to show IPropertyObject instances. PropertySorter
 * builds each object's property list, ordering declared properties either by category,
 * PropertyOrderAttribute value and name, or by display name, and adds one UserDefinedDescriptor
 * for each row of the object's UserDefined table. Those descriptors read and write the row's Value
 * cell by row position, so the table must keep its rows in place while the list is in use. Three
 * TimeSpanConverter subclasses turn colon-separated text into TimeSpan values and back, showing a
 * message through the object's DisplayProvider and substituting a fixed default when the text
 * cannot be parsed. In the sorter and the converters, errors are reported through context.Instance
 * cast to IPropertyObject, so that instance is expected to implement it and to have a
 * DisplayProvider set.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Security.Permissions;
using System.Text;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Converter that expands an object into sub-properties and decides their order, adding the
    /// object's user-defined rows as extra properties.
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        public PropertySorter()
        {
        }

        /// <summary>
        /// Returning true tells callers such as the property grid that GetProperties can be used
        /// for any value handed to this converter.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// Builds the property list for value: the object's SortByImportance flag picks the
        /// ordering, and its UserDefined table supplies the extra rows. Any exception is passed to
        /// the DisplayProvider of context.Instance, and null is returned instead of a collection.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Stays null unless one of the sort helpers completes, which is what the method
            // returns after an error.
            PropertyDescriptorCollection col = null;
            try
            {
                // Defaults for values that are not IPropertyObject: importance ordering and no
                // user-defined rows.
                bool sortByImportance = true;
                DataTable userDefined = null;

                if (value is IPropertyObject)
                {
                    IPropertyObject customValue = value as IPropertyObject;
                    userDefined = customValue.UserDefined;
                    sortByImportance = customValue.SortByImportance;
                }
                
                // Only declared properties pass through the caller's attribute filter; the
                // user-defined rows added by the helpers are not filtered by it.
                PropertyDescriptorCollection originalCollection = TypeDescriptor.GetProperties(value, attributes);

                if (sortByImportance)
                {
                    col = sortPropertyByImportance(originalCollection, userDefined);
                }
                else
                {
                    col = sortPropertyAlphabetically(originalCollection, userDefined);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return col;
        }


        /// <summary>
        /// Sorts declared properties by category, then by PropertyOrderAttribute value, then by
        /// name, and appends the user-defined rows afterwards. For example, A (category General,
        /// order 2), B (General, order 1) and C (Advanced, no attribute, so order 0) come out as C,
        /// B, A, because Advanced sorts before General and 1 sorts before 2.
        /// </summary>
        static PropertyDescriptorCollection sortPropertyByImportance(PropertyDescriptorCollection originalCollection, DataTable customProperties)
        {
            // orderedNames holds the sort keys; orderedProperties keeps the descriptors in their
            // original order until the collection is rebuilt.
            ArrayList orderedNames = new ArrayList();
            ArrayList orderedProperties = new ArrayList();
            foreach (PropertyDescriptor prop in originalCollection)
            {
                orderedProperties.Add(prop);
                Attribute attr = prop.Attributes[typeof(PropertyOrderAttribute)];
                // The category comes from LocCategoryAttribute's display string. A property
                // without that attribute gets an empty category, which sorts before any named one.
                LocCategoryAttribute locCategoryAttr = (LocCategoryAttribute)prop.Attributes[typeof(LocCategoryAttribute)];
                string category = String.Empty;
                if (locCategoryAttr != null)
                {
                    category = locCategoryAttr.DisplayString;
                }
                if (attr != null)
                {
                    PropertyOrderAttribute poAttr = (PropertyOrderAttribute)attr;
                    orderedNames.Add(new PropertyOrderPair(prop.Name, category, poAttr.Order));
                }

                else
                {
                    // Properties without an order attribute rank as 0, so they sort before
                    // positive orders and after negative ones within the same category.
                    orderedNames.Add(new PropertyOrderPair(prop.Name, category, 0));
                }
            }
            // ArrayList.Sort relies on PropertyOrderPair's IComparable implementation for the
            // category, order and name comparison.
            orderedNames.Sort();


            ArrayList namedOrder = new ArrayList();
            foreach (PropertyOrderPair pair in orderedNames)
            {
                namedOrder.Add(pair.Name);
            }
            // The collection is built from the unsorted descriptors; the name array on the next
            // lines supplies the order.
            PropertyDescriptor[] properties = (PropertyDescriptor[])orderedProperties.ToArray(typeof(PropertyDescriptor));
            PropertyDescriptorCollection orderedCollection = new PropertyDescriptorCollection(properties);
            // Sort returns a new collection rather than reordering in place, so the result has to
            // be assigned back.
            orderedCollection = orderedCollection.Sort((string[])namedOrder.ToArray(typeof(string)));

            // User-defined rows are added after sorting, so they follow every declared property in
            // row order. Each descriptor keeps its row index i, which is how it finds its Value
            // cell later.
            if (customProperties != null)
            {
                for (int i = 0; i < customProperties.Rows.Count; i++)
                {
                    // Name, Category and Type cells are cast to string, so a DBNull or other
                    // non-string cell throws and ends up in the catch block of GetProperties.
                    orderedCollection.Add(new UserDefinedDescriptor((string)customProperties.Rows[i]["Name"], (string)customProperties.Rows[i]["Category"], (string)customProperties.Rows[i]["Type"], i));
                }
            }

            return orderedCollection;
        }
        /// <summary>
        /// Orders declared and user-defined properties together by display name. SortedList keeps
        /// its keys ordered, and its values (the property names) become the order passed to the
        /// collection's Sort.
        /// </summary>
        static PropertyDescriptorCollection sortPropertyAlphabetically(PropertyDescriptorCollection originalCollection, DataTable customProperties)
        {
            ArrayList orderedProperties = new ArrayList();
            SortedList namedOrder = new SortedList();
            foreach (PropertyDescriptor prop in originalCollection)
            {
                orderedProperties.Add(prop);
                // SortedList.Add throws on a duplicate key, so only the first property with a
                // given display name is entered. A skipped property is still in the collection and
                // is placed after the named ones by the collection's default sort.
                if (!namedOrder.ContainsKey(prop.DisplayName))
                {
                    namedOrder.Add(prop.DisplayName, prop.Name);
                }                
           }
            // In this mode user-defined rows join the alphabetical ordering instead of being
            // appended at the end.
            if (customProperties != null)
            {
                for (int i = 0; i < customProperties.Rows.Count; i++)
                {
                    UserDefinedDescriptor userDefinedDescriptor = new UserDefinedDescriptor((string)customProperties.Rows[i]["Name"], (string)customProperties.Rows[i]["Category"], (string)customProperties.Rows[i]["Type"], i);
                    orderedProperties.Add(userDefinedDescriptor);
                    if (!namedOrder.ContainsKey(userDefinedDescriptor.DisplayName))
                    {
                        namedOrder.Add(userDefinedDescriptor.DisplayName, userDefinedDescriptor.Name);
                    }
                }
            }
            PropertyDescriptor[] properties = (PropertyDescriptor[])orderedProperties.ToArray(typeof(PropertyDescriptor));
            PropertyDescriptorCollection orderedDescriptors = new PropertyDescriptorCollection(properties);

            ArrayList namedOrderArrayList = new ArrayList();
            // GetValueList returns the property names in display-name order. For example, display
            // names Zone→ZoneId and Address→Addr yield Addr, ZoneId. They are copied into an
            // ArrayList so ToArray can produce a string array.
            IList namedOrderArray = namedOrder.GetValueList();
            for (int i = 0; i < namedOrderArray.Count; i++)
            {
                namedOrderArrayList.Add(namedOrderArray[i]);
            }

            return orderedDescriptors.Sort((string[])namedOrderArrayList.ToArray(typeof(string)));
        }
    }

    /// <summary>
    /// Marks a property's position inside its category for the importance sort; the value is
    /// compared numerically, with name as the tie-breaker.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PropertyOrderAttribute : Attribute
    {
        private int order;

        public PropertyOrderAttribute(int order)
        {
            this.order = order;
        }

        public int Order
        {
            get { return this.order; }
        }
    }

    /// <summary>
    /// Sort key for one property. Ordering, equality and hashing all go through CompareTo, so two
    /// pairs are equal when category and name match ignoring case (current culture) and the orders
    /// are equal.
    /// </summary>
    public class PropertyOrderPair : IComparable<PropertyOrderPair>, IComparable, IEquatable<PropertyOrderPair>
    {
        private string name;
        public String Name
        {
            get { return this.name; }
        }

        private string category;
        public String Category
        {
            get { return this.category; }
        }


        private int order;
        public int Order
        {
            get { return this.order; }
        }

        public PropertyOrderPair(string name, string category, int order)
        {
            this.order = order;
            this.name = name;
            this.category = category;
        }
        public int CompareTo(PropertyOrderPair other)
        {
            // Null ranks below any instance, which the < and > operators below rely on.
            if ((object)other == null)
            {
                return 1;
            }
            // Category is the primary key and is compared with the current culture, so the
            // ordering can differ between UI cultures.
            int result = String.Compare(Category, other.Category, StringComparison.CurrentCultureIgnoreCase);
            if (result == 0)
            {
                result = Order.CompareTo(other.Order);
                if (result == 0)
                {
                    result = String.Compare(Name, other.Name, StringComparison.CurrentCultureIgnoreCase);
                }
            }
            return result;
        }
        
        public int CompareTo(Object obj)
        {
            // A non-pair argument throws InvalidCastException; null passes the cast and yields 1.
            PropertyOrderPair other = (PropertyOrderPair)obj;
            return ((IComparable<PropertyOrderPair>)this).CompareTo(other);
        }
        public bool Equals(PropertyOrderPair other)
        {
            return ((IComparable<PropertyOrderPair>)this).CompareTo(other) == 0;
        }
        public override bool Equals(object obj)
        {
            PropertyOrderPair other = obj as PropertyOrderPair;
            if ((object)other == null)
            {
                return false;
            }
            return ((IComparable<PropertyOrderPair>)this).CompareTo(other) == 0;
        }
        public override int GetHashCode()
        {
            // Upper-casing with the current culture lines the hash up with the case-insensitive
            // comparison. The three parts are combined with XOR.
            int hashCode = (Category == null) ? 0 : Category.ToUpper(CultureInfo.CurrentCulture).GetHashCode();
            hashCode ^= Order;
            hashCode ^= (Name == null) ? 0 : Name.ToUpper(CultureInfo.CurrentCulture).GetHashCode();
            return hashCode;
        }
        public static bool operator ==(PropertyOrderPair left, PropertyOrderPair right)
        {
            // Two nulls are equal, and null is never equal to an instance.
            if ((object)left == null)
                return ((object)right == null);
            return ((IComparable<PropertyOrderPair>)left).CompareTo(right) == 0;
        }

        public static bool operator !=(PropertyOrderPair left, PropertyOrderPair right)
        {
            return !(left == right);
        }

        public static bool operator <(PropertyOrderPair left, PropertyOrderPair right)
        {
            // Null is less than any non-null pair, matching CompareTo's treatment of null.
            if ((object)left == null)
                return ((object)right != null);
            return ((IComparable<PropertyOrderPair>)left).CompareTo(right) < 0;
        }

        public static bool operator >(PropertyOrderPair left, PropertyOrderPair right)
        {
            // Null is never greater than anything, including another null.
            if ((object)left == null)
                return false;
            return ((IComparable<PropertyOrderPair>)left).CompareTo(right) > 0;
        }


    }

    /// <summary>
    /// Exposes one row of an IPropertyObject's UserDefined table as a grid property, named and
    /// categorised from that row and typed from its Type string.
    /// </summary>
    public class UserDefinedDescriptor : PropertyDescriptor
    {
        string type;
        int index;

        /// <summary>
        /// The only attribute is a CategoryAttribute from the row, so DisplayName falls back to the
        /// field name. That is the key the alphabetical sort uses for these rows.
        /// </summary>
        public UserDefinedDescriptor(string fieldName, string category, string type, int index) : base(fieldName, new Attribute[] { new CategoryAttribute(category) })
        {
            this.type = type;
            this.index = index;
        }

        /// <summary>
        /// Resolved from the stored name on every access; Type.GetType returns null for a name it
        /// cannot resolve. Component type and property type are the same type here.
        /// </summary>
        public override Type ComponentType
        {
            get
            {
                // Return the type of the component
                return (Type.GetType(this.type));
            }
        }

        /// <summary>
        /// Rows are always editable through the grid; writes go to the table through SetValue.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return (false); }
        }

        public override Type PropertyType
        {
            get
            {
                // Return the property type
                return (Type.GetType(this.type));
            }
        }

        /// <summary>
        /// Reads the Value cell of the row at the stored index. This relies on the table keeping
        /// the same rows in the same positions since GetProperties built the descriptor. A
        /// component that is not an IPropertyObject gives null. Errors are sent to its
        /// DisplayProvider, and null is returned.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object GetValue(object component)
        {
            object value = null;
            if (component != null)
            {
                IPropertyObject customComponent = component as IPropertyObject;
                if (customComponent != null)
                {
                    try
                    {
                        value = customComponent.UserDefined.Rows[this.index]["Value"];
                    }
                    catch (Exception ex)
                    {
                        customComponent.DisplayProvider.DisplayError(ex);
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// Writes value into the Value cell of the stored row. Components that are not
        /// IPropertyObject are ignored, and any exception, for example from a missing row or a
        /// value the column rejects, goes to the component's DisplayProvider.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override void SetValue(object component, object value)
        {
            if (component != null)
            {
                IPropertyObject customComponent = component as IPropertyObject;
                if (customComponent != null)
                {
                    try
                    {
                        customComponent.UserDefined.Rows[this.index]["Value"] = value;
                    }
                    catch (Exception ex)
                    {
                        customComponent.DisplayProvider.DisplayError(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Has no body; with CanResetValue returning false, callers are told that a reset is not
        /// available.
        /// </summary>
        public override void ResetValue(object component)
        {
            //nothing to do
        }

        public override bool CanResetValue(object component)
        {
            return (false);
        }

        /// <summary>
        /// Returning false tells callers that these values never need persisting through the
        /// descriptor.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return (false);
        }
    }

    /// <summary>
    /// Represents an attribute that allows property formatting
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PropertyViewFormatAttribute : CategoryAttribute
    {
        /// <summary>
        /// A private member to hold the propery name like StartTime, GgpAdress etc.
        /// </summary>
        private string propName;

        /// <summary>
        /// A private member to hold the view type attribute.
        /// </summary>
        private PropertyViewAttributes viewType;

        /// <summary>
        /// A private member to hold the property max length.
        /// </summary>
        private int maxLength;

        /// <summary>
        /// Initializes a new instance of the PropertyViewFormatAttribute class
        /// </summary>
        /// <param name="viewType">View Type attributes associated.</param>
        public PropertyViewFormatAttribute(PropertyViewAttributes viewType)
        {
            // The base CategoryAttribute is built with its parameterless constructor, so the raw
            // category stays the base default unless propName replaces it.
            this.viewType = viewType;
        }

        /// <summary>
        /// propName becomes the category this attribute reports, through GetLocalizedString below.
        /// </summary>
        public PropertyViewFormatAttribute(PropertyViewAttributes viewType, string propName)
        {
            this.viewType = viewType;
            this.propName = propName;
        }

        /// <summary>
        /// propName stays null here, so Category falls back to the base default.
        /// </summary>
        public PropertyViewFormatAttribute(PropertyViewAttributes viewType, int maxLength)
        {
            this.viewType = viewType;
            this.maxLength = maxLength;
        }

        /// <summary>
        /// Gets the property name.
        /// </summary>
        public string PropName
        {
            get
            {
                return this.propName;
            }
        }

        /// <summary>
        /// Gets the View Type attribute.
        /// </summary>
        public PropertyViewAttributes ViewType
        {
            get
            {
                return this.viewType;
            }
        }

        /// <summary>
        /// Gets the max length.
        /// </summary>
        public int MaxLength
        {
            // Zero when the constructor taking maxLength was not used.
            get
            {
                return this.maxLength;
            }
        }

        /// <summary>
        /// Overrides GetLocalizedString method
        /// </summary>
        /// <param name="value">Name of the localized string</param>
        /// <returns>Returns the localized string</returns>
        protected override string GetLocalizedString(string value)
        {
            // CategoryAttribute.Category calls GetLocalizedString once and uses its result when
            // that is not null. So the category reads as propName when one was given, and the base
            // default otherwise.
            return this.propName;
        }
    }

    /// <summary>
    /// Shows a TimeSpan as minutes and seconds, "mm:ss", and parses the same form back.
    /// </summary>
    public class MinSecConverter
        : TimeSpanConverter
    {	//This is to reduce performance hit of code path that takes us to UpdateAllDependentControlStatus()
        //method in ObjectInspectorView which exists to handle controls in case user messes up a value
        private bool ignoreConvertRequest = false;

        public MinSecConverter() : base()
        {
        }

        /// <summary>
        /// Any string is accepted here regardless of its content; whether it parses is only checked
        /// in ConvertFrom.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvertFrom = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    canConvertFrom = true;
                }
                else
                {
                    canConvertFrom = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return canConvertFrom;
        }

        /// <summary>
        /// Reports TimeSpan as a target even though ConvertTo only formats to string itself and
        /// passes other targets to the base.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvertTo = false;
            try
            {
                if (destinationType == typeof(TimeSpan))
                {
                    canConvertTo = true;
                }
                else
                {
                    canConvertTo = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return canConvertTo;
        }

        /// <summary>
        /// Parses "m:s" text, so "05:30" becomes 5 minutes 30 seconds. Text that fails, including
        /// text without a colon, shows an information message and returns TimeSpan.Zero rather than
        /// throwing. Failures from the base conversion of non-string values are handled the same
        /// way.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object convertedValue = null;
            try
            {
                string strValueFromSet = value as string;
                if (strValueFromSet != null)
                {
                    // int.Parse with culture as format provider uses the integer style, so a sign
                    // and surrounding spaces are allowed. Parts after the second colon are
                    // ignored, so "5:30:99" gives 5:30.
                    int minutes = int.Parse(strValueFromSet.Split(':')[0], culture);
                    int seconds = int.Parse(strValueFromSet.Split(':')[1], culture);

                    // The TimeSpan constructor carries overflow into larger units, so "90:75"
                    // becomes 1 hour 31 minutes 15 seconds.
                    convertedValue = new TimeSpan(0, minutes, seconds);
                }
                else
                {
                    convertedValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception)
            {
                if (!this.ignoreConvertRequest)
                {
                    // The flag is raised while the message is shown, so a conversion reached again
                    // on this converter during DisplayInfo skips a second message.
                    this.ignoreConvertRequest = true;
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo("Invalid_Format_MinuteSecond", "MessageBoxInfoCaption");
                    this.ignoreConvertRequest = false;
                }
            }
            if (convertedValue == null)
            {
                // Any failure leaves convertedValue null, so the caller always gets a TimeSpan
                // back, here zero.
                convertedValue = new TimeSpan(0, 0, 0);
            }
            return convertedValue;
        }

        /// <summary>
        /// Formats the Minutes and Seconds components only, each padded to two digits. Hours and
        /// days are dropped, so 1:05:07 shows as "05:07".
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
            Type destinationType)
        {
            string result = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is TimeSpan)
                {
                    StringBuilder time = new StringBuilder();
                    time.Append(((TimeSpan)value).Minutes <= 9 ? "0" + ((TimeSpan)value).Minutes.ToString(CultureInfo.InvariantCulture) : ((TimeSpan)value).Minutes.ToString(CultureInfo.InvariantCulture));
                    time.Append(":");
                    time.Append(((TimeSpan)value).Seconds <= 9 ? "0" + ((TimeSpan)value).Seconds.ToString(CultureInfo.InvariantCulture) : ((TimeSpan)value).Seconds.ToString(CultureInfo.InvariantCulture));
                    result = time.ToString();
                }
                else
                {
                    // Other target types go to the base converter, and its result is cast to
                    // string.
                    result = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                // On failure the property's current value is returned through the context's
                // descriptor instead of a formatted string.
                return context.PropertyDescriptor.GetValue(context.Instance);
            }
            return result;
        }
    }

    /// <summary>
    /// Summary description for HourMinConverter.
    /// </summary>
    public class HourMinConverter
        : TimeSpanConverter
    {
        //This is to reduce performance hit of code path that takes us to UpdateAllDependentControlStatus()
        //method in ObjectInspectorView which exists to handle controls in case user messes up a value
        private bool ignoreConvertRequest = false;

        public HourMinConverter()
            : base()
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvertFrom = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    canConvertFrom = true;
                }
                else
                {
                    canConvertFrom = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return canConvertFrom;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvertTo = false;
            try
            {
                if (destinationType == typeof(TimeSpan))
                {
                    canConvertTo = true;
                }
                else
                {
                    canConvertTo = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return canConvertTo;
        }
        /// <summary>
        /// Parses "h:m" text, so "8:15" becomes 8 hours 15 minutes and "25:00" becomes 1 day 1
        /// hour. Only the string path is inside the try; exceptions from the base conversion of
        /// other values propagate. Unparseable text gives 12:00:00.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object convertedValue = null;
            string strValueFromSet = value as string;

            if (strValueFromSet != null)
            {
                try
                {
                    // NumberStyles.Any accepts extra number decorations such as spaces, signs and
                    // group separators around each part; a missing colon throws
                    // IndexOutOfRangeException and lands in the catch.
                    int hours = int.Parse(strValueFromSet.Split(':')[0], NumberStyles.Any, culture);
                    int minutes = int.Parse(strValueFromSet.Split(':')[1], NumberStyles.Any, culture);
                    convertedValue = new TimeSpan(hours, minutes, 0);
                }
                catch (Exception)
                {
                    // This check is required as many other controls are set when this set value
                    // is called.
                    if (!this.ignoreConvertRequest && context.Instance is IPropertyObject)
                    {
                        // The message is shown only when the instance is an IPropertyObject and no
                        // message from this converter is already in progress.
                        this.ignoreConvertRequest = true;
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo("Invalid_Format_HourMinute", "MessageBoxInfoCaption");
                        this.ignoreConvertRequest = false;
                    }
                }
            }
            else
            {
                convertedValue = base.ConvertFrom(context, culture, value);
            }
            if (convertedValue == null)
            {
                // Noon is the fallback for any failed or null conversion.
                convertedValue = new TimeSpan(12, 0, 0);
            }
            return convertedValue;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
            Type destinationType)
        {
            string result = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is TimeSpan)
                {
                    StringBuilder time = new StringBuilder();
                    // Hours are shown from TotalHours, so values of a day or more are not wrapped.
                    // 26 hours 5 minutes shows as "26:05", and 8 hours 15 minutes (TotalHours
                    // 8.25) shows as "08:15".
                    time.Append(((TimeSpan)value).TotalHours <= 9 ? "0" + ((TimeSpan)value).Hours.ToString(CultureInfo.InvariantCulture) : ((int)(((TimeSpan)value).TotalHours)).ToString(CultureInfo.InvariantCulture));
                    time.Append(":");
                    time.Append(((TimeSpan)value).Minutes <= 9 ? "0" + ((TimeSpan)value).Minutes.ToString(CultureInfo.InvariantCulture) : ((TimeSpan)value).Minutes.ToString(CultureInfo.InvariantCulture));
                    result = time.ToString();
                }
                else
                {
                    result = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                return context.PropertyDescriptor.GetValue(context.Instance);
            }
            return result;
        }
    }

    /// <summary>
    /// Summary description for HourMinSecConverter.
    /// </summary>
    public class HourMinSecConverter
        : TimeSpanConverter
    {
        //This is to reduce performance hit of code path that takes us to UpdateAllDependentControlStatus()
        //method in ObjectInspectorView which exists to handle controls in case user messes up a value
        private bool ignoreConvertRequest = false;

        public HourMinSecConverter() : base()
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvertFrom = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    canConvertFrom = true;
                }
                else
                {
                    canConvertFrom = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return canConvertFrom;
        }
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvertTo = false;
            try
            {
                if (destinationType == typeof(TimeSpan))
                {
                    canConvertTo = true;
                }
                else
                {
                    canConvertTo = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return canConvertTo;
        }

        /// <summary>
        /// Parses "h:m:s" text; all three parts are required. "14:5:9" becomes 14:05:09, while
        /// "1:2" throws on the missing third part, shows the message and returns 12:00:00. Failures
        /// of the base conversion are caught the same way.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture,
            object value)
        {
            object convertedValue = null;

            try
            {
                string strValueFromSet = value as string;
                if (strValueFromSet != null)
                {
                    int hours = int.Parse(strValueFromSet.Split(':')[0], culture);
                    int minutes = int.Parse(strValueFromSet.Split(':')[1], culture);
                    int seconds = int.Parse(strValueFromSet.Split(':')[2], culture);
                    // Overflowing parts carry into larger units, as in the other converters.
                    convertedValue = new TimeSpan(hours, minutes, seconds);
                }
                else
                {
                    convertedValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception)
            {
                if (!this.ignoreConvertRequest)
                {
                    this.ignoreConvertRequest = true;
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo("Invalid_Format_HourMinuteSecond", "MessageBoxInfoCaption");
                    this.ignoreConvertRequest = false;
                }
            }
            if (convertedValue == null)
            {
                convertedValue = new TimeSpan(12, 0, 0);
            }
            return convertedValue;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
            Type destinationType)
        {
            string result = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is TimeSpan)
                {
                    StringBuilder time = new StringBuilder();
                    // Uses the Hours component (0 to 23), so whole days are dropped: 1 day 2 hours
                    // shows as "02:00:00".
                    time.Append(((TimeSpan)value).Hours <= 9 ? "0" + ((TimeSpan)value).Hours.ToString(CultureInfo.InvariantCulture) : ((TimeSpan)value).Hours.ToString(CultureInfo.InvariantCulture));
                    time.Append(":");
                    time.Append(((TimeSpan)value).Minutes <= 9 ? "0" + ((TimeSpan)value).Minutes.ToString(CultureInfo.InvariantCulture) : ((TimeSpan)value).Minutes.ToString(CultureInfo.InvariantCulture));
                    time.Append(":");
                    time.Append(((TimeSpan)value).Seconds <= 9 ? "0" + ((TimeSpan)value).Seconds.ToString(CultureInfo.InvariantCulture) : ((TimeSpan)value).Seconds.ToString(CultureInfo.InvariantCulture));
                    result = time.ToString();
                }
                else
                {
                    result = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                // As in the other converters, a failed conversion returns the property's current
                // value.
                return context.PropertyDescriptor.GetValue(context.Instance);
            }
            return result;
        }
    }

    /// <summary>
    /// Attribute used to disable dependent controls in the online adminsitrator app
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DisableDependentControlsAttribute : Attribute
    {
        /// <summary>
        /// Both settings are kept as given; no splitting or validation of the control list happens
        /// in this attribute.
        /// </summary>
        private string valueWhichDisablesDependentControls;
        private string dependentControls;

        public DisableDependentControlsAttribute(string valueWhichDisablesDependentControls, string dependentControls)
        {
            this.valueWhichDisablesDependentControls = valueWhichDisablesDependentControls;
            this.dependentControls = dependentControls;
        }

        /// <summary>
        /// Gets the string value which will disable the controls specified in the DependentControls string.
        /// </summary>
        public string ValueWhichDisablesDependentControls
        {
            // Compared as a string, so the expected value has to be written in the form the
            // property's value takes as text.
            get
            {
                return this.valueWhichDisablesDependentControls;
            }
        }

        /// <summary>
        /// Gets the dependent controls which will be disbled once ValueWhichDisablesDependentControls value is matched.
        /// </summary>
        /// <Notes>
        /// ListSeparator is ',' and MemberSeparator is '.'
        /// Control hierarchy cannot exceed 1 level. Eg:  PropertyName.Month
        /// In the above example, Month control within PropertyName will be disabled.
        /// </Notes>
        public string DependentControls
        {
            get
            {
                return this.dependentControls;
            }
        }
    }

    /// <summary>
    /// Attribute used to define Object explorer View type for presenter to determine how to present the view or data.
    /// </summary>    
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ObjectExplorerViewModeAttribute : Attribute
    {        
        /// <summary>
        /// No constructor defined or implemented, just need to have this just to identify the properties. 
        /// So no implementation at this point time.
        /// </summary>
        public ObjectExplorerViewModeAttribute()
        {
        }
    }
}
