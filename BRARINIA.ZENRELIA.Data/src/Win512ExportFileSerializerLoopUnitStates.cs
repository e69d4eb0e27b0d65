/*
 * Per-type readers that each own one newly created loop unit. They receive its id and name once,
 * then parse the rows of its block until the owning state sees ENDLOOPUNIT. The detector and
 * call-point readers use a flag that is set by ALARMPOINT and cleared by ENDALARMPOINT. Between
 * those markers, ZONE, ADDRESS and TEXT rows fill the alarm point. The multi-detector reader moves
 * on to the next alarm point after each block. The siren and IO readers ignore rows, the isolator
 * reads SEQUENCENUMBER, and the fan IO reader reads FANNUMBER.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Keeps only the id and name given at creation; rows inside its block have no effect.
    /// </summary>
    public class ASI3377Reader : ObjectReader
    {
        /// <summary>
        /// Created with the reader; GetLoopUnit returns this same instance, so the loop-unit state
        /// can set its Parent and add it to the loop.
        /// </summary>
        private readonly ASI3377 _LoopUnit = new ASI3377();

        public override LoopUnit GetLoopUnit() 
        {
            return _LoopUnit; 
        }

        public override void SetIdAndName(UInt32 id, string name)
        {
            _LoopUnit.Id = id;
            _LoopUnit.Name = name;
        }

        public override void HandleRow(string[] s)
        {
            // Do nothing
        }
    }

    /// <summary>
    /// Fills the single alarm point of its unit from an ALARMPOINT ... ENDALARMPOINT block; rows
    /// outside such a block are ignored.
    /// </summary>
    public class OpticalSensor4301Reader : ObjectReader
    {
        private readonly OPT4301 _LoopUnit = new OPT4301();
        /// <summary>
        /// True between ALARMPOINT and ENDALARMPOINT; only then are ZONE, ADDRESS and TEXT applied.
        /// </summary>
        private bool _ReadingAlarmPoint = false;

        public override LoopUnit GetLoopUnit() { return _LoopUnit; }

        public override void SetIdAndName(UInt32 id, string name)
        {
            _LoopUnit.Id = id;
            _LoopUnit.Name = name ;
        }

        public override void HandleRow(string[] s)
        {
            if ( _ReadingAlarmPoint == true )
            {
                switch (s[0])
                {
                    case "ZONE":
                        // UInt32.Parse uses the current culture and throws on non-numeric,
                        // negative or too-large values; "12" becomes 12.
                        _LoopUnit.AlarmPoint.Zone = UInt32.Parse( s[1] );
                        break;
                    case "ADDRESS":
                        _LoopUnit.AlarmPoint.Address = UInt32.Parse( s[1] );
                        break;
                    case "TEXT":
                        // Drops the first and last character of the value, which is expected to be
                        // quoted, so "\"Hall A\"" becomes "Hall A". A one-character value throws
                        // ArgumentOutOfRangeException.
                        _LoopUnit.AlarmPoint.FreeText = s[1].Substring(1, s[1].Length - 2);
                        break;
                    case "ENDALARMPOINT":
                        _ReadingAlarmPoint = false;
                        break;
                }
            }
            else
            {
                // Outside an alarm point only ALARMPOINT matters; other keywords are ignored.
                switch (s[0])
                {
                    case "ALARMPOINT":
                        _ReadingAlarmPoint = true;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Parses its alarm point exactly as OpticalSensor4301Reader does, but for a heat detector
    /// unit.
    /// </summary>
    public class AddressableHeatDetector3308Reader : ObjectReader
    {
        private readonly AHD3308 _LoopUnit = new AHD3308();
        private bool _ReadingAlarmPoint = false;

        public override LoopUnit GetLoopUnit() { return _LoopUnit; }

        public override void SetIdAndName(UInt32 id, string name)
        {
            _LoopUnit.Id = id;
            _LoopUnit.Name = name;
        }

        public override void HandleRow(string[] s)
        {
            if ( _ReadingAlarmPoint == true )
            {
                switch (s[0])
                {
                    case "ZONE":
                        _LoopUnit.AlarmPoint.Zone = UInt32.Parse( s[1] );
                        break;
                    case "ADDRESS":
                        _LoopUnit.AlarmPoint.Address = UInt32.Parse( s[1] );
                        break;
                    case "TEXT":
                        _LoopUnit.AlarmPoint.FreeText = s[1].Substring(1, s[1].Length - 2);
                        break;
                    case "ENDALARMPOINT":
                        _ReadingAlarmPoint = false;
                        break;
                }
            }
            else
            {
                switch (s[0])
                {
                    case "ALARMPOINT":
                        _ReadingAlarmPoint = true;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Fills successive alarm points of a multi-detector, one per ALARMPOINT ... ENDALARMPOINT
    /// block, in file order.
    /// </summary>
    public class MultiDetectorReader : ObjectReader
    {
        private readonly AMD4300 _LoopUnit = new AMD4300();
        private bool _ReadingAlarmPoint = false;
        /// <summary>
        /// Index of the alarm point being filled. It is incremented at each ENDALARMPOINT and never
        /// reset, so the first block writes element 0 and the second writes element 1.
        /// </summary>
        int ap = 0;
        public override LoopUnit GetLoopUnit() { return _LoopUnit; }

        public override void SetIdAndName(UInt32 id, string name)
        {
            _LoopUnit.Id = id;
            _LoopUnit.Name = name;
        }

        public override void HandleRow(string[] s)
        {
            if ( _ReadingAlarmPoint == true )
            {
                switch (s[0])
                {
                    case "ZONE":
                        _LoopUnit.GetAlarmPoints()[ap].Zone = UInt32.Parse( s[1] );
                        break;
                    case "ADDRESS":
                        _LoopUnit.GetAlarmPoints()[ap].Address = UInt32.Parse( s[1] );
                        break;
                    case "TEXT":
                        _LoopUnit.GetAlarmPoints()[ap].FreeText = s[1].Substring(1, s[1].Length - 2);
                        break;
                    case "ENDALARMPOINT":
                        ap++;
                        _ReadingAlarmPoint = false;
                        break;
                }
            }
            else
            {
                switch (s[0])
                {
                    case "ALARMPOINT":
                        _ReadingAlarmPoint = true;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Same alarm-point parsing as OpticalSensor4301Reader, for the call point with isolator.
    /// </summary>
    public class MCP4333Reader : ObjectReader
    {
        private readonly MCP4433 _LoopUnit = new MCP4433();
        private bool _ReadingAlarmPoint = false;

        public override LoopUnit GetLoopUnit() { return _LoopUnit; }

        public override void SetIdAndName(UInt32 id, string name)
        {
            _LoopUnit.Id = id;
            _LoopUnit.Name = name;
        }

        public override void HandleRow(string[] s)
        {
            if ( _ReadingAlarmPoint == true )
            {
                switch (s[0])
                {
                    case "ZONE":
                        _LoopUnit.AlarmPoint.Zone = UInt32.Parse( s[1] );
                        break;
                    case "ADDRESS":
                        _LoopUnit.AlarmPoint.Address = UInt32.Parse( s[1] );
                        break;
                    case "TEXT":
                        _LoopUnit.AlarmPoint.FreeText = s[1].Substring(1, s[1].Length - 2);
                        break;
                    case "ENDALARMPOINT":
                        _ReadingAlarmPoint = false;
                        break;
                }
            }
            else
            {
                switch (s[0])
                {
                    case "ALARMPOINT":
                        _ReadingAlarmPoint = true;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Same alarm-point parsing as OpticalSensor4301Reader, for the MCP3333 call point.
    /// </summary>
    public class MCP3333Reader : ObjectReader
    {
        private readonly MCP3333 _LoopUnit = new MCP3333();
        private bool _ReadingAlarmPoint = false;

        public override LoopUnit GetLoopUnit() { return _LoopUnit; }

        public override void SetIdAndName(UInt32 id, string name)
        {
            _LoopUnit.Id = id;
            _LoopUnit.Name = name;
        }

        public override void HandleRow(string[] s)
        {
            if ( _ReadingAlarmPoint == true )
            {
                switch (s[0])
                {
                    case "ZONE":
                        _LoopUnit.AlarmPoint.Zone = UInt32.Parse( s[1] );
                        break;
                    case "ADDRESS":
                        _LoopUnit.AlarmPoint.Address = UInt32.Parse( s[1] );
                        break;
                    case "TEXT":
                        _LoopUnit.AlarmPoint.FreeText = s[1].Substring(1, s[1].Length - 2);
                        break;
                    case "ENDALARMPOINT":
                        _ReadingAlarmPoint = false;
                        break;
                }
            }
            else
            {
                switch (s[0])
                {
                    case "ALARMPOINT":
                        _ReadingAlarmPoint = true;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Carries over id and name only; the rows of its block are ignored.
    /// </summary>
    public class IO3361Reader : ObjectReader
    {
        private readonly MIO3361 _LoopUnit = new MIO3361();

        public override LoopUnit GetLoopUnit() { return _LoopUnit; }

        public override void SetIdAndName(UInt32 id, string name)
        {
            _LoopUnit.Id = id;
            _LoopUnit.Name = name;
        }

        public override void HandleRow(string[] s)
        {
            // Do nothing
        }
    }

    /// <summary>
    /// Besides id and name, only SEQUENCENUMBER is read; every other keyword is ignored.
    /// </summary>
    public class SCI4370Reader : ObjectReader
    {
        private readonly SCI4370 _LoopUnit = new SCI4370();

        public override LoopUnit GetLoopUnit() { return _LoopUnit; }

        public override void SetIdAndName(UInt32 id, string name)
        {
            _LoopUnit.Id = id;
            _LoopUnit.Name = name;
        }

        public override void HandleRow(string[] s)
        {
            // Parsed with UInt32.Parse, so a missing or non-numeric value throws.
            if (s[0] == "SEQUENCENUMBER") 
                _LoopUnit.SequenceNumber = UInt32.Parse( s[1] );
        }
    }

    /// <summary>
    /// Besides id and name, only FANNUMBER is read and stored in the unit's Tag.
    /// </summary>
    public class IO3361ForFanControlReader : ObjectReader
    {
        private readonly MIO3361ForFanControl _LoopUnit = new MIO3361ForFanControl();

        public override LoopUnit GetLoopUnit() { return _LoopUnit; }

        public override void SetIdAndName(UInt32 id, string name)
        {
            _LoopUnit.Id = id;
            _LoopUnit.Name = name;
        }

        public override void HandleRow(string[] s)
        {
            // int.Parse accepts negative values, unlike the UInt32 parsing used elsewhere.
            if (s[0] == "FANNUMBER") 
                _LoopUnit.Tag = int.Parse( s[1] );
        }
    }
}
