/*
 * Compares two logical sites: first their controllers, then each id-keyed dictionary of site
 * objects in a fixed order, recording the outcome in one LogicalSiteCompareResult. Each pair of
 * objects is judged by wrapping both in OpenSolroviaEquatable and testing the wrappers with !=.
 * With collectAllDiffs false, Compare returns as soon as any step marks the result unequal. With
 * it true, every dictionary is still checked and one difference record is added for each
 * mismatched pair, each id found on only one side, and each dictionary present on only one side.
 * The collected records can then be rendered as text, one line per record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Helpers
{
    public static class LogicalSiteHelper
    {
        /// <summary>
        /// Stop-at-first-difference form. The returned result tells only whether the sites match,
        /// and its difference list stays empty.
        /// </summary>
        public static LogicalSiteCompareResult Compare(LogicalSite fromSite, LogicalSite toSite)
        {
            return Compare(fromSite, toSite, false);
        }
        public static LogicalSiteCompareResult Compare(LogicalSite site1, LogicalSite site2, bool collectAllDiffs)
        {
            LogicalSiteCompareResult result = new LogicalSiteCompareResult();
            // AreEqual starts true, and every SetEqual call in this file passes false, so once any
            // check fails the result stays unequal.
            result.AreEqual = true;

            // 1) compare SolroviaController
            OpenSolroviaEquatable<Controller> equatableSolroviaController = new OpenSolroviaEquatable<Controller>(site1.SolroviaController, collectAllDiffs);
            OpenSolroviaEquatable<Controller> equatableSite2SolroviaController = new OpenSolroviaEquatable<Controller>(site2.SolroviaController, collectAllDiffs);

            if (equatableSolroviaController != equatableSite2SolroviaController)
            {
                // stop and return false
                if (!collectAllDiffs)
                {
                    result.SetEqual(false);
                    return result;
                }
                else
                {
                    // The controller is a single object rather than a keyed entry, so the record
                    // uses Index 0. Its text list is taken from whichever wrapper's
                    // CollectionOfDiffs is non-null, preferring the first site's.
                    OpenSolroviaDifference<Controller> item = new OpenSolroviaDifference<Controller>
                    {
                        CollectionOfDiffs = (equatableSolroviaController.CollectionOfDiffs != null) ? equatableSolroviaController.CollectionOfDiffs : equatableSite2SolroviaController.CollectionOfDiffs,
                        Index = 0,
                        ObjectType = typeof(Controller),
                        FromObject = site1.SolroviaController,
                        ToObject = site2.SolroviaController
                    };

                    if (collectAllDiffs)
                    {
                        result.CollectionOfOpenSolroviaDiffs.Add(item);
                    }

                    result.SetEqual(false);
                }
            }

            // 2) compare each child and break
            new LogicalSiteDictionaryCompareHelper<Area>().Compare(site1.SolroviaAreas, site2.SolroviaAreas, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }
            new LogicalSiteDictionaryCompareHelper<Device>().Compare(site1.Devices, site2.Devices, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }

            new LogicalSiteDictionaryCompareHelper<Input>().Compare(site1.Inputs, site2.Inputs, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }
            new LogicalSiteDictionaryCompareHelper<Output>().Compare(site1.Outputs, site2.Outputs, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }
            new LogicalSiteDictionaryCompareHelper<LegacyReader>().Compare(site1.Readers, site2.Readers, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }
            new LogicalSiteDictionaryCompareHelper<DoorController>().Compare(site1.DoorControllers, site2.DoorControllers, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }
            new LogicalSiteDictionaryCompareHelper<Door>().Compare(site1.Doors, site2.Doors, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }
            new LogicalSiteDictionaryCompareHelper<Keypad>().Compare(site1.Keypads, site2.Keypads, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }
            new LogicalSiteDictionaryCompareHelper<Vault>().Compare(site1.Vaults, site2.Vaults, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }
            new LogicalSiteDictionaryCompareHelper<SolroviaPort>().Compare(site1.Ports, site2.Ports, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }
            new LogicalSiteDictionaryCompareHelper<PowerSupply>().Compare(site1.PowerSupplies, site2.PowerSupplies, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }

            new LogicalSiteDictionaryCompareHelper<AreaProfile>().Compare(site1.AreaProfiles, site2.AreaProfiles, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }
            new LogicalSiteDictionaryCompareHelper<CardType>().Compare(site1.CardTypes, site2.CardTypes, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }
            new LogicalSiteDictionaryCompareHelper<Counter>().Compare(site1.Counters, site2.Counters, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }
            new LogicalSiteDictionaryCompareHelper<Trigger>().Compare(site1.Triggers, site2.Triggers, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }
            new LogicalSiteDictionaryCompareHelper<Elevator>().Compare(site1.Elevators, site2.Elevators, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }

            new LogicalSiteDictionaryCompareHelper<AnalogueInput>().Compare(site1.AnalogueInputs, site2.AnalogueInputs, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }

            new LogicalSiteDictionaryCompareHelper<Camera>().Compare(site1.Cameras, site2.Cameras, collectAllDiffs, ref result);
            if (!collectAllDiffs && !result.AreEqual)
            {
                return result;
            }

            // true if all checks has passed
            return result;
        }

        /// <summary>
        /// Writes each record's FullStringOfDiffsGet text on its own line. Unlike the instance
        /// method on the result, a null collection here throws instead of giving an empty string.
        /// </summary>
        public static string GetFullStringOfOpenSolroviaDiffs(ICollection<IOpenSolroviaDifference> collectionOfOpenSolroviaDiffs)
        {
            StringBuilder sb = new StringBuilder();

            foreach (var item in collectionOfOpenSolroviaDiffs)
            {
                sb.AppendLine(item.FullStringOfDiffsGet());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Collect-everything form. Every dictionary is compared, and each difference lands in
        /// CollectionOfOpenSolroviaDiffs.
        /// </summary>
        public static LogicalSiteCompareResult GetLogicalSiteDiffs(LogicalSite fromSite, LogicalSite toSite)
        {
            return Compare(fromSite, toSite, true);
        }
    }

    /// <summary>
    /// Compares one kind of object between two sites, with dictionaries keyed by object id. It
    /// reports its outcome only by calling SetEqual(false) and adding records to the shared result.
    /// </summary>
    class LogicalSiteDictionaryCompareHelper<T>
    {
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public void Compare(IDictionary<long, T> site1Dict, IDictionary<long, T> site2Dict, bool collectAllDiffs, ref LogicalSiteCompareResult compareResult)
        {
            // only one of the dictionaries exists
            if ((site1Dict == null && site2Dict != null)
                || (site1Dict != null && site2Dict == null))
            {

                if (!collectAllDiffs)
                {
                    compareResult.SetEqual(false);
                }
                else
                {

                    // One record covers the whole dictionary, with Index 0. It holds one message
                    // per id present on the side that has a dictionary.
                    OpenSolroviaDifference<IDictionary<long, T>> item = new OpenSolroviaDifference<IDictionary<long, T>>
                    {
                        CollectionOfDiffs = new List<string>(),
                        Index = 0,
                        ObjectType = typeof(IDictionary<long, T>),
                        FromObject = site1Dict,
                        ToObject = site2Dict
                    };
                    // The message wording depends on the missing side: ids that only the second
                    // site has are reported as missing in the current site, and ids that only the
                    // first site has are reported as not available in the other site.
                    if (site1Dict == null)
                    {
                        foreach (long site2Key in site2Dict.Keys)
                        {
                            string missingStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Missing {0} in the current site: id = {1}", typeof(T).Name, site2Key.ToString(System.Globalization.CultureInfo.InvariantCulture));
                            item.CollectionOfDiffs.Add(missingStr);
                        }
                    }
                    else if (site2Dict == null)
                    {
                        foreach (long site1Key in site1Dict.Keys)
                        {
                            string missingStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} not available in the other site: id = {1}", typeof(T).Name, site1Key.ToString(System.Globalization.CultureInfo.InvariantCulture));
                            item.CollectionOfDiffs.Add(missingStr);
                        }
                    }
                    if (collectAllDiffs)
                    {
                        compareResult.CollectionOfOpenSolroviaDiffs.Add(item);
                    }
                    compareResult.SetEqual(false);
                }
            }
            else
                if (site1Dict != null && site2Dict != null)
            {
                // this extractor dictionary will be used 
                //    to check if a device in site 1 is not in site 2
                IDictionary<long, T> xSite1Dict = site1Dict.ToDictionary(n => n.Key, n => n.Value);

                // this extractor dictionary will be used 
                //    to check if a device in site 2 is not in site 1
                IDictionary<long, T> xSite2Dict = site2Dict.ToDictionary(n => n.Key, n => n.Value);

                // check both sites, because site1 may contain objects 
                //      which have been deleted in site2, but are still in site1
                foreach (long site1Key in site1Dict.Keys)
                {
                    // Ids present in both sites are compared, then removed from both working
                    // copies, so afterwards the copies hold only one-sided ids. Example: site1 ids
                    // {1,2} and site2 ids {2,3}: id 2 is compared, and the copies are left with
                    // {1} and {3}.
                    if (site2Dict.ContainsKey(site1Key))
                    {
                        // compare both
                        T fromObj = site1Dict[site1Key];
                        T toObj = site2Dict[site1Key];
                        // In stop-early mode the loop still runs to the end; the caller checks
                        // AreEqual afterwards and returns.
                        OpenSolroviaEquatable<T> equatableFromObj = new OpenSolroviaEquatable<T>(fromObj, collectAllDiffs);
                        OpenSolroviaEquatable<T> equatableToObj = new OpenSolroviaEquatable<T>(toObj, collectAllDiffs);
                        if (equatableFromObj != equatableToObj)
                        {

                            // stop and return false
                            if (!collectAllDiffs)
                            {

                                compareResult.SetEqual(false);
                            }
                            else
                            {


                                // Index is the shared id, and the text list comes from whichever
                                // wrapper has a non-null CollectionOfDiffs.
                                OpenSolroviaDifference<T> item = new OpenSolroviaDifference<T>
                                {
                                    CollectionOfDiffs = (equatableFromObj.CollectionOfDiffs != null) ? equatableFromObj.CollectionOfDiffs : equatableToObj.CollectionOfDiffs,
                                    Index = site1Key,
                                    ObjectType = typeof(T),
                                    FromObject = fromObj,
                                    ToObject = toObj
                                };


                                if (collectAllDiffs)
                                {
                                    compareResult.CollectionOfOpenSolroviaDiffs.Add(item);
                                }

                                compareResult.SetEqual(false);
                            }
                        }

                        // Removal happens on the copies, not on site1Dict, whose Keys collection
                        // is being enumerated by this loop and must not change during it.
                        xSite1Dict.Remove(site1Key);
                        xSite2Dict.Remove(site1Key);
                    }
                }

                // check children in the result2 not compared yet
                foreach (long key in xSite1Dict.Keys)
                {
                    // Ids found only in the first site: FromObject is the object and ToObject is
                    // default(T). Here typeof(T) is formatted as the full type name, not the short
                    // Name used for whole missing dictionaries.
                    string missingStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} not available in the other site: id = {1}", typeof(T), key.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    OpenSolroviaDifference<T> item = new OpenSolroviaDifference<T>
                    {
                        CollectionOfDiffs = new List<string>(),
                        Index = key,
                        ObjectType = typeof(T),
                        FromObject = xSite1Dict[key],
                        ToObject = default(T)
                    };
                    item.CollectionOfDiffs.Add(missingStr);
                    if (collectAllDiffs)
                    {
                        compareResult.CollectionOfOpenSolroviaDiffs.Add(item);
                    }
                    compareResult.SetEqual(false);
                }

                // Ids found only in the second site: FromObject is default(T) and ToObject holds
                // the object.
                foreach (long key in xSite2Dict.Keys)
                {
                    string missingStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} not available in the other site: id = {1}", typeof(T), key.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    OpenSolroviaDifference<T> item = new OpenSolroviaDifference<T>
                    {
                        CollectionOfDiffs = new List<string>(),
                        Index = key,
                        ObjectType = typeof(T),
                        FromObject = default(T),
                        ToObject = xSite2Dict[key]
                    };
                    item.CollectionOfDiffs.Add(missingStr);
                    if (collectAllDiffs)
                    {
                        compareResult.CollectionOfOpenSolroviaDiffs.Add(item);
                    }
                    compareResult.SetEqual(false);
                }
            }
        }

    }

    /// <summary>
    /// Result of logical site compare, use only if collectAllDiffs is set to true
    /// </summary>
    public class LogicalSiteCompareResult
    {
        /// <summary>
        /// Are the 2 sites equal?
        /// </summary>
        public bool AreEqual { get; set; }

        /// <summary>
        /// If AreEqual is false, you can refer to this collections to know why?
        /// </summary>
        public ICollection<IOpenSolroviaDifference> CollectionOfOpenSolroviaDiffs { get; set; }

        /// <summary>
        /// Constructor without parameter, create CollectionOfOpenSolroviaDiffs object
        /// </summary>
        public LogicalSiteCompareResult()
        {
            // Starting with an empty list lets the comparer add records without a null check. The
            // public setter can still replace it with null, which GetFullStringOfOpenSolroviaDiffs
            // allows for.
            CollectionOfOpenSolroviaDiffs = new List<IOpenSolroviaDifference>();
        }

        /// <summary>
        /// Set AreEqual after compare
        /// </summary>
        /// <param name="value"></param>
        public void SetEqual(bool value)
        {
            AreEqual = value;
        }

        /// <summary>
        /// Return the full string of diff objects
        /// </summary>
        /// <returns></returns>
        public string GetFullStringOfOpenSolroviaDiffs()
        {
            // A list set to null yields an empty string rather than an exception.
            if (CollectionOfOpenSolroviaDiffs == null)
            {
                return "";
            }

            StringBuilder sb = new StringBuilder();

            foreach (var item in CollectionOfOpenSolroviaDiffs)
            {
                // AppendLine leaves a line break after every record, including the last.
                sb.AppendLine(item.FullStringOfDiffsGet());
            }

            return sb.ToString();
        }
    }

}
