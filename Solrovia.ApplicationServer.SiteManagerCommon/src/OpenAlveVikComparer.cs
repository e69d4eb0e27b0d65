/*
 * Decides whether two object graphs are equal by walking, through reflection, only the public
 * readable properties marked with RtuConfigurationBlockAttribute or
 * RtuConfigurationRelatedAttribute, and can record one text line per difference. The two public
 * Compare overloads each start an empty property-path dictionary and call the recursive compare:
 * one keeps going and records every difference, the other stops at the first. compare descends
 * into class-typed properties and into enumerable elements position by position. Three pieces of
 * state are shared across the recursion: the caller's dictionary of objects currently being
 * compared, which cuts circular references short; the path dictionary that labels diff lines; and
 * the diff list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;

    /// <summary>
    /// AlveVik Comparer.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object")]
    public static class OpenAlveVikComparer
    {
        /// <summary>
        /// compare reads only properties that carry this attribute or the related one below, and
        /// only if it is declared on the property itself, because GetCustomAttributes is called
        /// with inherit false.
        /// </summary>
        private static readonly Type translationAttribute = typeof(RtuConfigurationBlockAttribute);

        /// <summary>
        /// Second marker attribute; a property with either of the two attributes is compared.
        /// </summary>
        private static readonly Type translationRelatedAttribute = typeof(RtuConfigurationRelatedAttribute);
        
        /// <summary>
        /// Function to compare.
        /// </summary>
        /// <param name="originalObjectType">The original Type of the object.</param>
        /// <param name="parentPropertyInfoDict">The property info for the current position in the parent object tree (NULL else).</param>
        /// <param name="fromAlveVik">From object.</param>
        /// <param name="toAlveVik">To object.</param>
        /// <param name="dictionary">Dictionary with objects.</param>
        /// <param name="listOfDiffs">List with diffs.</param>
        /// <param name="collectListOfDiffs">Whether the diffs are collected.</param>
        /// <returns>True (when equal) else false.</returns>
        private static bool compare(
            Type originalObjectType,
            IDictionary<PropertyInfo, object> parentPropertyInfoDict,
            object fromAlveVik,
            object toAlveVik, 
            IDictionary<object, object> dictionary, 
            ICollection<string> listOfDiffs,
            bool collectListOfDiffs)
        {
            bool areEqual;

            // Path of the current position, used only to label diff lines; for example, a root
            // type named Site with Config and Channels on the path gives "{Site} -> Config ->
            // Channels".
            string path = GetObjectPath(originalObjectType, parentPropertyInfoDict, -1);

            // Two nulls count as equal; exactly one null is a difference and is recorded with the
            // texts null and not null.
            if (fromAlveVik == null && toAlveVik == null)
            {
                areEqual = true;
            }
            else if (fromAlveVik == null)
            {
                if (collectListOfDiffs)
                {
                    listOfDiffs.Add(string.Format(CultureInfo.InvariantCulture, "OBJECT PROPERTY PATH = {0}, FROM OBJECT = {1}, TO OBJECT = {2}", path, "null", "not null").ToString(CultureInfo.InvariantCulture));
                }

                areEqual = false;
            }
            else if (fromAlveVik != null && toAlveVik == null)
            {
                if (collectListOfDiffs)
                {
                    listOfDiffs.Add(string.Format(CultureInfo.InvariantCulture, "OBJECT PROPERTY PATH = {0}, FROM OBJECT = {1}, TO OBJECT = {2}", path, "not null", "null"));
                }

                areEqual = false;
            }
            else if (fromAlveVik.Equals(toAlveVik))
            {
                areEqual = true;
            }
            else if (dictionary.ContainsKey(fromAlveVik) || dictionary.ContainsKey(toAlveVik))
            {
                areEqual = true;
            }
            else
            {
                // Both objects stay registered only while their properties are walked and are
                // removed at the end of this branch, so the dictionary holds the objects on the
                // current recursion path, not every object compared so far.
                areEqual = true;

                dictionary.Add(fromAlveVik, new object());

                try
                {
                    // Add throws ArgumentException when the dictionary's key comparison finds
                    // toAlveVik equal to a key already present, such as fromAlveVik; the message
                    // is recorded even in stop-at-first mode, and the walk goes on.
                    dictionary.Add(toAlveVik, new object());
                }
                catch (ArgumentException argumentException)
                {
                    listOfDiffs.Add(string.Format(CultureInfo.InvariantCulture, "OBJECT PROPERTY PATH = {0}, TARGET EXCEPTION = {1}", path, argumentException.Message));
                }

                // Properties come only from the runtime type of fromAlveVik, so a marked property
                // that exists only on toAlveVik's type is never examined.
                IEnumerable<PropertyInfo> propInfos =
                    from PropertyInfo p in fromAlveVik.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    where p.CanRead && (p.GetCustomAttributes(
                    OpenAlveVikComparer.translationAttribute, false).Length > 0 ||
                    p.GetCustomAttributes(OpenAlveVikComparer.translationRelatedAttribute, false).Length > 0)
                    select p;
                
                // Each property not already on the path is added to parentPropertyInfoDict for the
                // path text and removed at the end of its iteration.
                PropertyInfo addedPropInfo = null;
                foreach (PropertyInfo propInfo in propInfos)
                {
                    if (!parentPropertyInfoDict.ContainsKey(propInfo))
                    {
                        parentPropertyInfoDict.Add(propInfo, new object());
                        addedPropInfo = propInfo;
                    }

                    // The path now ends with the current property name and labels this iteration's
                    // diff lines.
                    path = GetObjectPath(originalObjectType, parentPropertyInfoDict, -1);

                    object fromValue = propInfo.GetValue(fromAlveVik, null);
                    object toValue = null;
                    try
                    {
                        // Reading a property of fromAlveVik's type from an object that is not of
                        // that type throws TargetException; toValue then stays null, so a set
                        // fromValue is also reported below as a null mismatch.
                        toValue = propInfo.GetValue(toAlveVik, null);
                    }
                    catch (TargetException targetException)
                    {
                        listOfDiffs.Add(string.Format(CultureInfo.InvariantCulture, "OBJECT PROPERTY PATH = {0}, FROM VALUE TYPE = {1}, TARGET EXCEPTION = {2}", path, propInfo.PropertyType.Name, targetException.Message));
                    }
                    
                    // Leaf values such as strings, primitives, enums and other structs are
                    // compared directly instead of walked; string is IComparable, so it lands here
                    // and never reaches the IEnumerable branch.
                    if ((typeof(IComparable).IsAssignableFrom(propInfo.PropertyType) || propInfo.PropertyType.IsPrimitive) ||
                        propInfo.PropertyType.IsValueType)
                    {
                        var obj = fromValue as IComparable;
                        // A null on exactly one side is a difference; when both values are null,
                        // all three tests below pass and the values count as equal.
                        if ((fromValue == null && toValue != null) ||
                            (fromValue != null && toValue == null))
                        {
                            areEqual = false;
                            if (collectListOfDiffs)
                            {
                                listOfDiffs.Add(string.Format(CultureInfo.InvariantCulture, "OBJECT PROPERTY PATH = {0}, FROM VALUE = {1}, TO VALUE = {2}", path, fromValue == null ? "null" : "not null", toValue == null ? "null" : "not null"));
                            }
                            else
                            {
                                // In stop-at-first mode the loop ends at the first difference; the
                                // cleanup after the loop then takes the property off the path.
                                break;
                            }
                        }
                        else if (obj != null && obj.CompareTo(toValue) != 0)
                        {
                            areEqual = false;
                            if (collectListOfDiffs)
                            {
                                listOfDiffs.Add(string.Format(CultureInfo.InvariantCulture, "OBJECT PROPERTY PATH = {0}, FROM VALUE = {1}, TO VALUE = {2}", path, fromValue.ToString(), toValue.ToString()));
                            }
                            else
                            {
                                break;
                            }
                        }
                        else if (!object.Equals(fromValue, toValue))
                        {
                            areEqual = false;
                            if (collectListOfDiffs)
                            {
                                listOfDiffs.Add(string.Format(CultureInfo.InvariantCulture, "OBJECT PROPERTY PATH = {0}, FROM VALUE = {1}, TO VALUE = {2}", path, fromValue.ToString(), toValue.ToString()));
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    else if (typeof(IEnumerable).IsAssignableFrom(propInfo.PropertyType))
                    {
                        // For collections, a null on exactly one side is a difference; when both
                        // are null, nothing more is checked.
                        if ((fromValue == null && toValue != null) ||
                            (fromValue != null && toValue == null))
                        {
                            areEqual = false;
                            if (collectListOfDiffs)
                            {
                                listOfDiffs.Add(string.Format(CultureInfo.InvariantCulture, "OBJECT ENUMERABLE PROPERTY PATH = {0}, FROM VALUE = {1}, TO VALUE = {2}", path, fromValue == null ? "null" : "not null", toValue == null ? "null" : "not null"));
                            }
                            else
                            {
                                break;
                            }
                        }
                        else if (fromValue != null && toValue != null)
                        {
                            var fromEnumerable = ((IEnumerable)fromValue).Cast<object>();
                            var toEnumerable = ((IEnumerable)toValue).Cast<object>();

                            // The counts must match before any element is looked at; for example,
                            // 3 elements against 4 records both counts and skips the element pass.
                            if (fromEnumerable.Count() != toEnumerable.Count())
                            {
                                areEqual = false;
                                if (collectListOfDiffs)
                                {
                                    listOfDiffs.Add(
                                        string.Format(CultureInfo.InvariantCulture, 
                                        "OBJECT ENUMERABLE PROPERTY PATH = {0}, FROM VALUE COUNT() = {1}, TO VALUE COUNT()= {2}", path, fromEnumerable.Count().ToString(CultureInfo.InvariantCulture), toEnumerable.Count().ToString(CultureInfo.InvariantCulture)));
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                // Elements are paired by position, so the same items in a
                                // different order differ; each pair goes through compare with the
                                // same path, cycle dictionary and diff list.
                                for (int i = 0; i < fromEnumerable.Count(); i++)
                                {
                                    object fromElementIndex = fromEnumerable.ElementAt(i);
                                    object toElementIndex = toEnumerable.ElementAt(i);

                                    path = GetObjectPath(originalObjectType, parentPropertyInfoDict, i);

                                    if (!compare(originalObjectType, parentPropertyInfoDict, fromElementIndex, toElementIndex, dictionary, listOfDiffs, collectListOfDiffs))
                                    {
                                        areEqual = false;

                                        if (!collectListOfDiffs)
                                        {
                                            break;
                                        }
                                    }
                                }

                                // Restore the parent object path at this position in the tree.
                                path = GetObjectPath(originalObjectType, parentPropertyInfoDict, -1);
                            }
                        }
                    }
                    else if (propInfo.PropertyType.IsClass)
                    {
                        //// Recur inside subclass
                        if (!compare(originalObjectType, parentPropertyInfoDict, fromValue, toValue, dictionary, listOfDiffs, collectListOfDiffs))
                        {
                            areEqual = false;
                            if (!collectListOfDiffs)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // This branch is reached by property types that are neither value types,
                        // classes nor IEnumerable, such as an interface type that does not extend
                        // IEnumerable or IComparable; such a property counts as unequal, with a
                        // warning line.
                        areEqual = false;
                        if (collectListOfDiffs)
                        {
                            listOfDiffs.Add(string.Format(CultureInfo.InvariantCulture, "WARNING: OBJECT PROPERTY PATH = {0}, Result cannot be determined.", path));
                        }
                        else
                        {
                            break;
                        }
                    }

                    // The property comes back off the path so that the next sibling property is
                    // not labeled as nested under it.
                    if (addedPropInfo != null)
                    {
                        parentPropertyInfoDict.Remove(addedPropInfo);
                        addedPropInfo = null;
                    }

                    path = GetObjectPath(originalObjectType, parentPropertyInfoDict, -1);
                }

                // After a break the removal inside the loop was skipped, so the property added in
                // that last iteration is removed here, leaving parentPropertyInfoDict as the
                // caller passed it.
                if (addedPropInfo != null)
                {
                    parentPropertyInfoDict.Remove(addedPropInfo);
                }

                // Unregistering the pair means the same objects, met again in another branch of
                // the tree, are compared in full.
                dictionary.Remove(fromAlveVik);
                dictionary.Remove(toAlveVik);
            }
            return areEqual;
        }

        /// <summary>
        /// Joins the root type name with the property names in the dictionary's key enumeration
        /// order; an index above -1 appends a position, so Site with Config, Channels and index 2
        /// gives "{Site} -&gt; Config -&gt; Channels [2]".
        /// </summary>
        private static string GetObjectPath(Type originalObjectType, IDictionary<PropertyInfo, object> parentPropertyInfoDict, int index)
        {
            string path = "";
            path = path + "{" + originalObjectType.Name + "}";
            foreach (var key in parentPropertyInfoDict.Keys)
            {
                path = path + " -> " + key.Name;
            }

            if (index > -1)
            {
                path = path + " [" + index + "]";
            }

            return path;
        }

        /// <summary>
        /// Compares two Solrovia objects.
        /// </summary>
        /// <param name="fromAlveVik">From alvevik.</param>
        /// <param name="toAlveVik">To alvevik.</param>
        /// <param name="dictionary">A dictionary which holds references to already compared objects, to detect circular references.</param>
        /// <param name="listOfDiffs">The list of diffs.</param>
        /// <returns>True if equal else (false).</returns>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object")]
        public static bool Compare(object fromAlveVik, object toAlveVik, IDictionary<object, object> dictionary, ICollection<string> listOfDiffs)
        {
            // The root type for the path labels comes from whichever argument is non-null, so at
            // least one must be set, or GetType is called on a null reference.
            Type objType = fromAlveVik != null ? fromAlveVik.GetType() : toAlveVik.GetType();

            // Start new path tree;
            IDictionary<PropertyInfo, object> parentPropertyInfoDict = new Dictionary<PropertyInfo, object>();

            // Collect mode appends every difference to listOfDiffs and keeps walking after each
            // one.
            return compare(objType, parentPropertyInfoDict, fromAlveVik, toAlveVik, dictionary, listOfDiffs, true);
        }

        /// <summary>
        /// Compares two Solrovia objects.
        /// </summary>
        /// <param name="fromAlveVik">From alvevik.</param>
        /// <param name="toAlveVik">To alvevik.</param>
        /// <param name="dictionary">A dictionary which holds references to already compared objects, to detect circular references.</param>
        /// <returns>True if equal else (false).</returns>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object")]
        public static bool Compare(object fromAlveVik, object toAlveVik, IDictionary<object, object> dictionary)
        {
            Type objType = fromAlveVik != null ? fromAlveVik.GetType() : toAlveVik.GetType();

            // Start new path tree;
            IDictionary<PropertyInfo, object> parentPropertyInfoDict = new Dictionary<PropertyInfo, object>();

            // This local list only catches the exception messages that compare writes in either
            // mode; it is dropped, and the walk returns false at the first difference.
            ICollection<string> listOfDiffs = new List<string>();
            return compare(objType, parentPropertyInfoDict, fromAlveVik, toAlveVik, dictionary, listOfDiffs, false);
        }
    }
}
