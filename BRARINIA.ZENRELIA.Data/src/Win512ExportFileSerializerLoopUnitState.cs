/*
 * Parses one loop-unit block of the export and adds the resulting unit to Loop. Before a reader
 * exists, NAME and ID are stored, and TYPE maps the export type string to a numeric unit type and
 * creates the matching reader. From then on every row except ENDLOOPUNIT goes to that reader.
 * ENDLOOPUNIT attaches the reader's unit to Loop and hands control back to ParentState. NAME and
 * ID therefore have to come before TYPE, because the reader receives them at the moment TYPE is
 * seen.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.Data
{
    public class Win512ExportFileSerializerLoopUnitState : Win512ExportFileSerializerState
    {
        /// <summary>
        /// Set by the state that enters this one; ENDLOOPUNIT restores it as
        /// Serializer.CurrentState.
        /// </summary>
        public Win512ExportFileSerializerState ParentState { get; set; }
        public Loop Loop { get; set; }
        /// <summary>
        /// Name and Id are not reset by InitState, so a block lacking NAME or ID keeps the previous
        /// unit's value.
        /// </summary>
        private String Name;
        private UInt32 Id;

        /// <summary>
        /// Every unlisted string and several listed ones return uint.MaxValue. HandleType has no
        /// case for that value, so those units get a plain ObjectReader.
        /// </summary>
        private uint ExportTypeToLoopUnitType(string type)
        {
            switch (type)
            {
                case "OPT_3304":
                    return LoopUnit.OpticalSensor4301;
                case "AHD_3308":
                    return LoopUnit.HeatSensor3308;
                case "AMD_3316":
                    return LoopUnit.MultiSensor4300;
                case "MCP_3333":
                    return LoopUnit.ManualCallPoint3333;
                case "IO_3361":
                    return LoopUnit.IOUnit3361;
                case "IO_3361_FAN":
                    return LoopUnit.IOUnit3361ForFanControl;
                case "ASI_3377":
                    return LoopUnit.AddressableSiren3377;
                case "ASB_3378":
                    return 11u;
                case "DU_2235":
                    return uint.MaxValue;
                case "RU4_2265":
                    return uint.MaxValue;
                case "SU4_2262":
                    return uint.MaxValue;
                case "SCI_2370":
                    return LoopUnit.ShortCircuitIsolator4370;
                case "OPT_2304":
                    return 76u;
                case "ION_2300":
                    return 75u;
                case "UPI_2276":
                    return uint.MaxValue;
                case "ZI1_2226":
                    return 1u;
                case "MCP_2333":
                    return 73u;
                case "AHD_2340":
                    return 74u;
                case "ADB_2330":
                    return uint.MaxValue;
                case "OPT_2210":
                    return uint.MaxValue;
                case "ION_2210":
                    return uint.MaxValue;
                case "AOU_3364":
                    return 8u;
                case "EPS_3366":
                    return 9u;
                // Autronica
                case "AUTRONICA_SENSOR":
                    return uint.MaxValue;
                case "AUTRONICA_ZI":
                    return uint.MaxValue;
                case "AUTRONICA_MCP":
                    return uint.MaxValue;

                default:
                    return uint.MaxValue;
                    
            }
        }

        /// <summary>
        /// Non-null once TYPE has been handled; while it is set it takes every row, including later
        /// NAME, ID or TYPE rows.
        /// </summary>
        private ObjectReader _LUReader;

        /// <summary>
        /// Clears the reader so the next block starts by collecting NAME, ID and TYPE. A reader
        /// still set from the last unit would catch every row of the next one.
        /// </summary>
        public override void InitState()
        {
            _LUReader = null;
        }

        public override void ExitState()
        {
        }

        public override void HandleRow(string[] s)
        {
            // Checked before delegation so the unit reader never sees the end marker.
            if (s[0] == "ENDLOOPUNIT")
            {
                ExitState();
                // A unit is added only when a reader exists and returns a unit. A block with no
                // TYPE line adds nothing.
                if (_LUReader != null && _LUReader.GetLoopUnit() != null)
                {
                    // Parent is set before the unit is added to Loop.LoopUnits.
                    _LUReader.GetLoopUnit().Parent = Loop;
                    Loop.LoopUnits.Add(_LUReader.GetLoopUnit());
                }

                Serializer.CurrentState = ParentState;
                return;
            }
            
            if (_LUReader != null)
            {
                _LUReader.HandleRow(s);
                return;
            }

            switch (s[0])
            {
                case "NAME":
                    // A keyword with no value makes s[1] throw IndexOutOfRangeException; the same
                    // holds for ID and TYPE.
                    Name = GetName(s[1]);
                    break;
                case "ID":
                    // Only the last three digits of the parsed id are kept, so an ID of 2105
                    // becomes 105 and 105 stays 105.
                    Id = GetId(s[1]) % 1000;
                    break;
                case "TYPE":
                    HandleType( ExportTypeToLoopUnitType(s[1]) );
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Creates the reader for a known unit type and passes it the Name and Id collected so far.
        /// The default reader is not given them.
        /// </summary>
        private void HandleType(uint p)
        {
            switch (p)
            {
                case LoopUnit.OpticalSensor4301:
                    _LUReader = new OpticalSensor4301Reader();
                    _LUReader.SetIdAndName(Id, Name);
                    break;
                case LoopUnit.HeatSensor3308:
                    _LUReader = new AddressableHeatDetector3308Reader();
                    _LUReader.SetIdAndName(Id, Name);
                    break;
                case LoopUnit.MultiSensor4300:
                    _LUReader = new MultiDetectorReader();
                    _LUReader.SetIdAndName(Id, Name);
                    break;
                case LoopUnit.ManualCallPoint3333:
                    _LUReader = new MCP3333Reader();
                    _LUReader.SetIdAndName(Id, Name);
                    break;
                case LoopUnit.ManualCallPointWithIsolator4433:
                    _LUReader = new MCP4333Reader();
                    _LUReader.SetIdAndName(Id, Name);
                    break;
                case LoopUnit.IOUnit3361:
                    _LUReader = new IO3361Reader();
                    _LUReader.SetIdAndName(Id, Name);
                    break;
                case LoopUnit.IOUnit3361ForFanControl:
                    _LUReader = new IO3361ForFanControlReader();
                    _LUReader.SetIdAndName(Id, Name);
                    break;
                case LoopUnit.ShortCircuitIsolator4370:
                    _LUReader = new SCI4370Reader();
                    _LUReader.SetIdAndName(Id, Name);
                    break;
                case LoopUnit.AddressableSiren3377:
                    _LUReader = new ASI3377Reader();
                    _LUReader.SetIdAndName(Id, Name);
                    break;
                default:
                    _LUReader = new ObjectReader (); 
                    break;
            }
        }
    }
}
