/*
 * Tracks communication faults between pairs of control units on each net, where each pair carries
 * a fault state and a cookie. ComUnitErrorPairFault holds the value for one pair, and
 * EBLComErrorPairUnitFaults nests these by net, then source unit, then target unit, as a
 * serializable data contract. The constructor pre-fills nets 0 and 1 for units 0 to 29 in both
 * roles, all set to OPEN with empty cookies. SetFaultState adds any missing level on demand.
 * Readers count, for one unit, the entries that are not OPEN or that carry a cookie, or build a
 * localized status text from resource strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELNETEC.Devices.EBL.Protocol;
using System.Runtime.Serialization;
using WELNETEC.Devices.EBL.Properties;

namespace WELNETEC.Devices.EBL
{
    /// <summary>
    /// SetFaultState stores new instances instead of changing existing ones in place.
    /// </summary>
    public class ComUnitErrorPairFault
    {
        public FaultState FaultState { get; set; }
        public string Cookie { get; set; }

        /// <summary>
        /// The defaults give an OPEN pair with an empty cookie, which is the same value the grid
        /// constructor fills in.
        /// </summary>
        public ComUnitErrorPairFault(FaultState eFaultState = FaultState.OPEN, string strCookie = "")
        {
            this.FaultState = eFaultState;
            this.Cookie = strCookie;
        }
    }

    [DataContract]
    public class EBLComErrorPairUnitFaults
    {
        /// <summary>
        /// Indexed as [net][fromUnit][toUnit].
        /// </summary>
        [DataMember]
        public Dictionary<int, Dictionary<int, Dictionary<int, ComUnitErrorPairFault>>> ControlUnitPairComError { get; set; }

        public EBLComErrorPairUnitFaults()
        {
            // Two nets with 30 units on both levels give 2 × 30 × 30 = 1800 pre-created entries;
            // the capacities only presize the dictionaries and do not limit which keys can be
            // added.
            ControlUnitPairComError = new Dictionary<int, Dictionary<int, Dictionary<int, ComUnitErrorPairFault>>>(2)
                                         {{0, new Dictionary<int, Dictionary<int, ComUnitErrorPairFault>>(30) },
                                          {1, new Dictionary<int, Dictionary<int, ComUnitErrorPairFault>>(30) }}; // nets

            for (int i = 0; i < 30; i++)
            {
                ControlUnitPairComError[0].Add(i, new Dictionary<int, ComUnitErrorPairFault>(30));
                ControlUnitPairComError[1].Add(i, new Dictionary<int, ComUnitErrorPairFault>(30));

                for (int f = 0; f < 30; f++)
                {
                    ControlUnitPairComError[0][i].Add(f, new ComUnitErrorPairFault(FaultState.OPEN, ""));
                    ControlUnitPairComError[1][i].Add(f, new ComUnitErrorPairFault(FaultState.OPEN, ""));
                }
            }
        }

        /// <summary>
        /// Creates a missing net or source level, then stores a new fault for the pair. Because a
        /// non-empty cookie is never overwritten here, a pair holding cookie "a" and set with
        /// cookie "b" keeps "a"; the cookie goes away only when RemoveFaultState or Clear drops the
        /// entry.
        /// </summary>
        public void SetFaultState(int iNet, int iFromControlUnit, int iToControlUnit, FaultState eState, string strCookie)
        {
            // Add net if it does not exist
            if (!ControlUnitPairComError.ContainsKey(iNet))
            {
                ControlUnitPairComError.Add(iNet, new Dictionary<int, Dictionary<int, ComUnitErrorPairFault>>(30));
            }
            // Add the bus node 'from' if not exists.
            if (!ControlUnitPairComError[iNet].ContainsKey(iFromControlUnit))
            {
                ControlUnitPairComError[iNet].Add(iFromControlUnit, new Dictionary<int, ComUnitErrorPairFault>(30));
            }

            if (!ControlUnitPairComError[iNet][iFromControlUnit].ContainsKey(iToControlUnit))
            {
                ControlUnitPairComError[iNet][iFromControlUnit].Add(iToControlUnit, new ComUnitErrorPairFault(eState, strCookie));
            }

            else
            {
                string strClearCookie = ControlUnitPairComError[iNet][iFromControlUnit][iToControlUnit].Cookie;

                // An existing cookie is kept, only the state changes
                if (!String.IsNullOrEmpty(strClearCookie))
                {
					ControlUnitPairComError[iNet][iFromControlUnit][iToControlUnit] = new ComUnitErrorPairFault(eState, strClearCookie);
                }
                else
                {
                    ControlUnitPairComError[iNet][iFromControlUnit][iToControlUnit] = new ComUnitErrorPairFault(eState, strCookie);
                }
            }
        }

        /// <summary>
        /// When the net, source or target is missing, the result is FaultState cast from -1 rather
        /// than a stored state.
        /// </summary>
        public FaultState GetFaultState(int iNet, int iFromControlUnit, int iToControlUnit)
        {

            if (ControlUnitPairComError.ContainsKey(iNet)
                && this.ControlUnitPairComError[iNet].ContainsKey(iFromControlUnit)
                && this.ControlUnitPairComError[iNet][iFromControlUnit].ContainsKey(iToControlUnit))
            {
                return this.ControlUnitPairComError[iNet][iFromControlUnit][iToControlUnit].FaultState;
            }

            return (FaultState)(-1);
        }

        /// <summary>
        /// Removes only the target entry and leaves empty source and net dictionaries in place;
        /// afterwards GetFaultState returns the -1 value for this pair.
        /// </summary>
        public void RemoveFaultState(int iNet, int iFromControlUnit, int iToControlUnit)
        {
            if (ControlUnitPairComError.ContainsKey(iNet)
                && this.ControlUnitPairComError[iNet].ContainsKey(iFromControlUnit)
                && this.ControlUnitPairComError[iNet][iFromControlUnit].ContainsKey(iToControlUnit))
            {
                this.ControlUnitPairComError[iNet][iFromControlUnit].Remove(iToControlUnit);
            }
        }

        /// <summary>
        /// Counts, across all nets, the entries in iControlUnit's row (pairs where it is the
        /// source) that are not OPEN or whose cookie is not empty. A null cookie also counts, since
        /// the test compares against an empty string. For example, pair 3→5 in another state plus
        /// pair 3→7 OPEN with a cookie gives 2 for unit 3.
        /// </summary>
        public int GetControlUnitPairComErrorNotAcked(int iControlUnit)
        {
            int counter = 0;

            foreach (KeyValuePair<int, Dictionary<int, Dictionary<int, ComUnitErrorPairFault>>> Busvalue in ControlUnitPairComError)
            {
                // Nets in which iControlUnit is missing, e.g. for a unit index of 30 or more, are
                // skipped.
                if (!Busvalue.Value.ContainsKey(iControlUnit))
                {
                    continue;
                }
                foreach (KeyValuePair<int, ComUnitErrorPairFault> InnerValue in ControlUnitPairComError[Busvalue.Key][iControlUnit])
                {
                    if ((InnerValue.Value.FaultState != FaultState.OPEN) || InnerValue.Value.Cookie != string.Empty)
                    {
                        counter++;
                    }
                }
            }

            return counter;
        }

        //does any node in the bus have a commError towards iControlUnit
        public string GetStatusText(int iControlUnit)
        {
            // Like the counter, this reads iControlUnit's own row in each net, listing target
            // units whose state is not OPEN; cookies are ignored here.
            string strResult = string.Empty;
            foreach (KeyValuePair<int, Dictionary<int, Dictionary<int, ComUnitErrorPairFault>>> Busvalue in ControlUnitPairComError)
            {
                int iCounter = 0;
                string strList = string.Empty;

                // A missing row is added empty, so this read changes the stored data, and that net
                // then counts as free of faults.
                if (!ControlUnitPairComError[Busvalue.Key].ContainsKey(iControlUnit))
                {
                    ControlUnitPairComError[Busvalue.Key].Add(iControlUnit, new Dictionary<int, ComUnitErrorPairFault>());
                }

                foreach (KeyValuePair<int, ComUnitErrorPairFault> InnerValue in ControlUnitPairComError[Busvalue.Key][iControlUnit])
                {

                    if (ControlUnitPairComError[Busvalue.Key][iControlUnit][InnerValue.Key].FaultState != FaultState.OPEN)
                    {
                        iCounter++;
                        if (strList == string.Empty)
                        {
                            // The targets form a comma list without spaces, e.g. "4,9".
                            strList = string.Format("{0}", InnerValue.Key);
                        }
                        else
                        {
                            strList = string.Format("{0},{1}", strList, InnerValue.Key);
                        }
                    }
                }


                string strControlUints = Resources.S_ControlUnit;

                // The plural label is used when more than one target is listed.
                if (iCounter > 1)
                {
                    strControlUints = Resources.S_ControlUnits;
                }

                if (strList != string.Empty)
                {
                    // A serviced text left by an earlier clean net is replaced by the first net
                    // with faults. Later faulty nets are appended after "; ". For example, a clean
                    // net 0 followed by net 1 with faults on 4 and 9 gives the unit label, "4,9"
                    // and the net label with 1, ending in a space.
                    if (strResult == string.Empty || strResult == Resources.S_EBL_NET_ID_ComErrorServiced)
                    {
                        strResult = string.Format("{0} {1} ({2} {3}) ", strControlUints, strList, Resources.S_EBL_NET_ID_ComErrorInfo, Busvalue.Key);
                    }
                    else
                    {
                        strResult = string.Format("{0}; {1} {2} ({3} {4})", strResult, strControlUints, strList, Resources.S_EBL_NET_ID_ComErrorInfo, Busvalue.Key);
                    }
                }
                else
                {
                    // A net with no faults sets the serviced text only when no earlier net
                    // reported a fault.
                    if (strResult == string.Empty)
                    {
                        strResult = Resources.S_EBL_NET_ID_ComErrorServiced;
                    }
                }

            }

            // Empty only when there are no nets at all, as after Clear.
            return strResult;
        }

        public void Clear()
        {
            // Also removes the pre-filled nets 0 and 1; SetFaultState later rebuilds levels on
            // demand.
            this.ControlUnitPairComError.Clear();
        }
    }
}
