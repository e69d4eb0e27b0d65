using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;

namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// Carries back to the caller the decision to swap a whole base value for its delta.
    /// </summary>
    internal class MergeResult
    {
        public bool IsReplaceBaseWithDelta { get; set; }
    }
	
	/// <summary>
	/// Merges a delta configuration object into a base object of the same runtime type, matching
	/// children by LogicalId.
	/// </summary>
	public class OpenSolroviaMergeExtension<T>
	{
        private static Type translationAttribute = typeof(RtuConfigurationBlockAttribute);
        private static Type translationRelatedAttribute = typeof(RtuConfigurationRelatedAttribute);

        private T alveVik;

		public OpenSolroviaMergeExtension(T alveVik)
		{
			this.alveVik = alveVik;
		}

        /// <summary>
        /// Merge two solrovia configuration blocks.
        /// </summary>
        /// <param name="delta">A different configuration block that wants to be merged.</param>
        /// <returns>The base configuration block <typeparamref name="T"/></returns>
        public T Merge(OpenSolroviaMergeExtension<T> delta)
        {
            return startMerge(this, delta);
        }

        private T startMerge(OpenSolroviaMergeExtension<T> openSolroviaMergerHelperBase, OpenSolroviaMergeExtension<T> openSolroviaMergerHelperDelta)
        {
            var baseObject = openSolroviaMergerHelperBase.alveVik;
            var deltaObject = openSolroviaMergerHelperDelta.alveVik;

            // Both objects must be non-null and of exactly the same runtime type, or an
            // ArgumentException is raised.
            if (baseObject == null || deltaObject == null)
                throw new ArgumentException("Null objects cannot be merged.");

            if (baseObject.GetType() != deltaObject.GetType())
                throw new ArgumentException("Objects with different types cannot be merged.");

            // Note that only setting SOLROVIA primary and lookup objects, but not transaction related
            object baseObj = baseObject; object deltaObj = deltaObject;
            // This set is keyed on base instances and stops cycles and shared references from
            // being merged twice.
            IDictionary propertiesProcessed = new Dictionary<object, object>();
            // The top level looks only at properties that carry the configuration attributes.
            doMerge(ref baseObj, ref deltaObj, ref propertiesProcessed, true);
            // The base object is updated in place and returned, not copied.
            return (T)(baseObj);
        }

        /// <summary>
        /// Merge two objects.  Recursively replacing properties in the base object with those of the delta.
        /// </summary>
        /// <param name="baseObject">The base object to which the delta object (if and) only updates properties to it.</param>
        /// <param name="deltaObject">The delta object that the base object uses to merge.</param>
        /// <returns>A merge test result whether the base object should be replaced as a whole by the delta object.</returns>
        private MergeResult doMerge(ref object baseObject, ref object deltaObject, ref IDictionary propertiesProcessed, bool RtuConfigBlockAttrOnly)
        {
            MergeResult result = new MergeResult();

            // If both are null there is nothing to merge.
            if ((baseObject == null) && (deltaObject == null))
            {
                return result;
            }
            else if ((baseObject == null) && (deltaObject != null))
            {
                // A missing base simply takes the delta instance itself; the caller writes it back
                // through the ref argument.
                baseObject = deltaObject;
                propertiesProcessed[baseObject] = null;
            }
            else if ((baseObject != null) && (deltaObject != null))
            {
                // The same instance, or one already visited, is left alone; this also ends
                // recursion through cycles.
                if (baseObject == deltaObject) return result;
                if (propertiesProcessed.Contains(baseObject)) return result;
                
                propertiesProcessed.Add(baseObject, null);

                // Types are compared by their full names; any mismatch replaces the whole value
                // rather than merging field by field.
                if (!(baseObject.GetType().ToString().Equals(deltaObject.GetType().ToString())))
                {
                    result.IsReplaceBaseWithDelta = true;
                    
                    // in this case much more prudent choice to replace whole base object with delta
                    // e.g. 1) base contains a single Task object but delta contains one or more Task objects
                    //      2) base has DIField being set while delta contains a DOField
                    // note that results in loss of data if previously IsReplaceMe not set and not intended to be replaced
                    return result;
                }

                var propertiesOfObject = RetrievePropertiesInfo(ref baseObject, ref deltaObject,
                    RtuConfigBlockAttrOnly);

                // A property the delta leaves null always keeps the base's value.
                foreach (var property in propertiesOfObject)
                {
                    var baseObjProp = property.GetValue(baseObject, null);

                    var deltaObjProp = property.GetValue(deltaObject, null);


                    if (deltaObjProp != null)
                    {
                        if (typeof(IDictionary).IsAssignableFrom(property.PropertyType))
                        {
                            if (baseObjProp != null)
                            {
                                var deltaList = (IDictionary)(deltaObjProp);
                                var baseList = (IDictionary)(baseObjProp);

                                foreach (DictionaryEntry deltaEntry in deltaList)
                                {
                                    var deltaKey = deltaEntry.Key;
                                    var deltaValue = deltaEntry.Value;

                                    // Only AlveVik subclass values under int or long keys
                                    // are merged; any other entries in the delta dictionary are
                                    // ignored.
                                    if (deltaValue != null && deltaValue.GetType().IsSubclassOf(typeof(AlveVik))
                                         && ((deltaKey is int) || (deltaKey is long)))
                                    {
                                        // this is part of configuration block
                                        // not part of the transaction block
                                        var deltaSubPoConfig = (AlveVik)(deltaValue);
                                        // Base entries are found by LogicalId, not by key, so the
                                        // same object may sit under different keys in the two
                                        // dictionaries.
                                        var entryFromBaseConfig = LookupOpenSolroviaEntryFromIDictionary(baseList, deltaSubPoConfig);
                                        if ((entryFromBaseConfig).Key != null)
                                        {
                                            // exist in base, merge
                                            object baseSubPoConfig = ((AlveVik)(entryFromBaseConfig.Value));
                                            // The merge is done in place with a remove and a
                                            // re-add, because a dictionary cannot be written to
                                            // while it is being enumerated.
                                            var resultMergeDict = doMerge(ref baseSubPoConfig, ref deltaValue, ref propertiesProcessed, true);

                                            // dictionary does not support replacing a value by a new one for key
                                            // while iterating, so remove/replace
                                            baseList.Remove(entryFromBaseConfig.Key);
                                            if (resultMergeDict.IsReplaceBaseWithDelta)
                                            {
                                                baseList.Add(entryFromBaseConfig.Key, deltaValue);
                                            }
                                            else
                                            {
                                                baseList.Add(entryFromBaseConfig.Key, baseSubPoConfig);
                                            }
                                        }
                                        else
                                        {
                                            // otherwise, need to replace base with delta config
                                            // Assumption: delta OpenSolrovia dictionary has a solrovia object with LogicalId index
                                            if (baseList.Contains(deltaKey))
                                            {
                                                // A delta object missing from the base but whose key
                                                // is already taken there is a conflict and stops the
                                                // whole merge.
                                                throw new ArgumentException("Conflict in dictionary key detected: " + baseObject.GetType().Name + " -> " + property.Name + ", key = " + deltaKey.ToString());
                                            }
                                            baseList.Add(deltaKey, deltaValue);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no base dictionary the delta dictionary is stored as the
                                // value.
                                doMerge(ref baseObjProp, ref deltaObjProp, ref propertiesProcessed, true);
                                property.SetValue(baseObject, deltaObjProp, null);

                                continue;
                            }

                            property.SetValue(baseObject, baseObjProp, null);
                        }
                        else if (typeof(IList).IsAssignableFrom(property.PropertyType))
                        {
                            bool replacedByNew = false;
                            if (baseObjProp != null)
                            {
                                var deltaList = (IList) (deltaObjProp);
                                var baseList = (IList) (baseObjProp);

                                for (int deltaListIdx = 0; deltaListIdx < deltaList.Count; deltaListIdx++)
                                {
                                    var deltaEntry = deltaList[deltaListIdx];
                                    // A single item that is not a AlveVik makes the delta
                                    // list replace the base list as a whole.
                                    if (deltaEntry.GetType().IsSubclassOf(typeof (AlveVik)))
                                    {
                                        // this is part of configuration block
                                        // not part of the transaction block
                                        var deltaSubPoConfig = (AlveVik)(deltaEntry);
                                        int indexRelatedBaseSolrovia = -1;
                                        // A match keeps its position in the base list; a delta
                                        // item with no match is added at the end.
                                        object entryFromBaseConfig = LookupOpenSolroviaEntryFromIList(baseList, deltaSubPoConfig, ref indexRelatedBaseSolrovia);
                                        if ((entryFromBaseConfig != null) && (indexRelatedBaseSolrovia > -1))
                                        {
                                            // exist, do merge
                                            var resultMergeList = doMerge(ref entryFromBaseConfig, ref deltaEntry, ref propertiesProcessed, true);

                                            baseList.RemoveAt(indexRelatedBaseSolrovia);
                                            if (resultMergeList.IsReplaceBaseWithDelta)
                                            {
                                                baseList.Insert(indexRelatedBaseSolrovia, deltaEntry);
                                            }
                                            else
                                            {
                                                baseList.Insert(indexRelatedBaseSolrovia, entryFromBaseConfig);
                                            }
                                        }
                                        else
                                        {
                                            // otherwise, need to update
                                            // a simple add OK
                                            baseList.Add(deltaEntry);
                                        }
                                    }
                                    else
                                    {
                                        // If a non-object item comes after object items, those
                                        // items have already been merged into the base list before
                                        // it is replaced.
                                        property.SetValue(baseObject, deltaObjProp, null);
                                        replacedByNew = true;
                                        break; // no point to do the rest of items in list
                                    }
                                }

                                if (!replacedByNew)
                                {
                                    property.SetValue(baseObject, baseObjProp, null);
                                }
                            }
                            else
                            {
                                var mergeResultList = doMerge(ref baseObjProp, ref deltaObjProp, ref propertiesProcessed, true);
                                if (mergeResultList.IsReplaceBaseWithDelta)
                                {
                                    property.SetValue(baseObject, deltaObjProp, null);
                                }
                                else
                                {
                                    property.SetValue(baseObject, baseObjProp, null);
                                }
                            }
                        }
                        else if (property.PropertyType == typeof(String))
                        {
                            property.SetValue(baseObject, deltaObjProp, null);
                        }
                        else if (property.PropertyType == typeof(DataTable))
                        {
                            property.SetValue(baseObject, deltaObjProp, null);
                        }
                        else if (property.PropertyType.IsClass)
                        {
                            // Other class values are merged recursively and replaced only when
                            // their runtime types differ. A class with no configuration
                            // attributes on its properties is merged on all its properties.
                            MergeResult mergeDictResult = doMerge(ref baseObjProp, ref deltaObjProp, ref propertiesProcessed, baseObjProp == null || RetrievePropertiesInfo(ref baseObjProp, ref deltaObjProp, true).Any());
                            if(mergeDictResult.IsReplaceBaseWithDelta)
                            {
                                property.SetValue(baseObject, deltaObjProp, null);
                            }
                            else
                            {
                                property.SetValue(baseObject, baseObjProp, null);
                            }
                        }
                        else
                        { 
                            // enums? all types that need no further merge
                            property.SetValue(baseObject, deltaObjProp, null);
                        }
                    }
                }
            }
                        
            return result;
        }

        private static AlveVik LookupOpenSolroviaEntryFromIList(IList currBaseList, AlveVik openSolroviaEntryForLookup, ref int indexRelatedBaseSolrovia)
        {
            // The index is overwritten for every AlveVik checked, so it is meaningful only
            // when an object is returned.
            for (int i = 0; i < currBaseList.Count; i++)
            {
                var currItem = currBaseList[i];
                if (currItem != null && ((currItem.GetType() == typeof(AlveVik)) ||
                    (currItem.GetType().IsSubclassOf(typeof(AlveVik)))))
                {
                    indexRelatedBaseSolrovia = i;
                    var solroviaObjFromBase = (AlveVik)(currItem);
                    // compare logicalIds
                    if (solroviaObjFromBase.LogicalId == openSolroviaEntryForLookup.LogicalId)
                    {
                        return (solroviaObjFromBase);
                    }
                }
            }
            
            return null;
        }

        private static DictionaryEntry LookupOpenSolroviaEntryFromIDictionary(IDictionary dictOfEntries, AlveVik openSolroviaEntryForLookup)
        {
            foreach (DictionaryEntry stepEntry in dictOfEntries)
            {
                var currItem = stepEntry.Value;
                if (currItem != null && ((currItem.GetType() == typeof(AlveVik)) ||
                    (currItem.GetType().IsSubclassOf(typeof(AlveVik)))))
                {
                    var solroviaObjOnDict = (AlveVik)(currItem);
                    // compare logicalIds
                    if(solroviaObjOnDict.LogicalId == openSolroviaEntryForLookup.LogicalId)
                    {
                        return stepEntry;
                    }
                }
            }

            // No match gives the default entry, whose Key is null; callers test the Key for this.
            return default(DictionaryEntry);
        }

        private static IEnumerable<PropertyInfo> RetrievePropertiesInfo(ref object baseObject, ref object deltaObject, bool RtuConfigBlockAttrOnly)
        {
            object typeProvider;
            // When the delta is a subtype, the base type's properties are used, so GetValue and
            // SetValue work on both objects.
            if (deltaObject.GetType().IsSubclassOf(baseObject.GetType()))
            {
                // IMPORTANT if deltaObject is a sub-type it should use the base type, because it copies all properties.
                typeProvider = baseObject;
            }
            else
            {
                typeProvider = deltaObject;
            }

            // In filtered mode only readable, writable properties that carry RtuConfigurationBlock
            // or RtuConfigurationRelated are merged.
            if (RtuConfigBlockAttrOnly)
            {
                // it translation is present then it's part of configuration
                return typeProvider.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.CanWrite &&
                        (((p.GetCustomAttributes(translationAttribute, false).Length > 0)) ||
                        ((p.GetCustomAttributes(translationRelatedAttribute, false).Length > 0))));
            }
            else
            {
                return typeProvider.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                .Where(p => p.CanRead && p.CanWrite);
            }
        }
    }
}
