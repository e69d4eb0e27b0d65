/*
 * Models the conditions a control expression is built from, and how each one decides whether an
 * alarm affects it. An Identifier holds display text, an identifier string, a constant, and
 * parallel arrays of parameter labels, argument types and parameter values; the number of labels
 * fixes the number of parameters. The "&", "|" and "!" identifiers act as operators that combine
 * booleans on a stack. The subclasses override the zone and alarm-point checks to read their own
 * parameters as zone, address or range values. Parameter values are text and are only parsed when
 * a check runs, so Parameters must be filled before those checks are called.
 */
using BRARINIA.ZENRELIA.IMsgDev;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.Compiling
{
    /// <summary>
    /// Base class: on its own it matches no zone or alarm point, and its real work is the operator
    /// logic and the text forms of the argument list.
    /// </summary>
    public class Identifier
    {        
        /// <summary>
        /// Set only by the constructors; the five-argument constructor copies the UI string into
        /// it.
        /// </summary>
        private string _MenuString;

        public string MenuString
        {
            get { return _MenuString; }
        }

        /// <summary>
        /// Text that ToString shows, followed by the argument list for non-operators.
        /// </summary>
        public string UIString;

        /// <summary>
        /// Compared against literal strings to decide whether this is an operator and which
        /// identifier group it belongs to.
        /// </summary>
        public string IdentifierString;

        public int SSDConstant;

        public int Id;

        /// <summary>
        /// Parameter values as entered text, one slot per label; the constructors allocate it full
        /// of nulls, and the subclass checks parse these entries.
        /// </summary>
        private string[] _Parameters;

        /// <summary>
        /// Its length is the parameter count, so it must not be null: NumberOfParameters,
        /// HasArguments and both constructors read its Length.
        /// </summary>
        private string[] _Labels;

        /// <summary>
        /// Kept parallel to the labels, but not read anywhere in this class.
        /// </summary>
        protected eArgumentType[] _ArgumentTypes;

        /// <summary>
        /// Derived from the labels, not from Parameters, so assigning a Parameters array of a
        /// different size does not change it.
        /// </summary>
        public int NumberOfParameters
        {
            get { return _Labels.Length; }
        }

        public string[] Parameters
        {
            get { return _Parameters; }
            // The setter replaces the array without checking its length against the labels, while
            // ArgumentList indexes it up to the label count.
            set { _Parameters = value; }
        }

        public string[] Labels
        {
            get { return _Labels; }
            set { _Labels = value; }
        }

        public eArgumentType[] ArgumentTypes
        {
            get { return _ArgumentTypes; }
            set { _ArgumentTypes = value; }
        }

        public bool HasArguments
        {
            get { return _Labels.Length != 0; }
        }

        /// <summary>
        /// Uses the UI string as the menu string as well. Parameters is created last because its
        /// size comes from NumberOfParameters, which needs _Labels already set.
        /// </summary>
        public Identifier(string uistring, string identifierstring, int ssdconstant, string[] labels, eArgumentType[] types)
        {
            _MenuString = uistring;
            UIString = uistring;
            IdentifierString = identifierstring;
            SSDConstant = ssdconstant;
            _Labels = labels;
            _ArgumentTypes = types;
            Parameters = new string[NumberOfParameters];
        }

        /// <summary>
        /// Same as the other constructor, but takes a separate menu string.
        /// </summary>
        public Identifier(string menustring, string uistring, string identifierstring, int ssdconstant, string[] labels, eArgumentType[] types)
        {
            _MenuString = menustring;
            UIString = uistring;
            IdentifierString = identifierstring;
            SSDConstant = ssdconstant;
            _Labels = labels;
            _ArgumentTypes = types;
            Parameters = new string[NumberOfParameters];
        }

        /// <summary>
        /// Returns a string of "()" with intervening ", " for each argument.
        /// </summary>
        public string EmptyArgumentList
        {
            get
            {
                if (NumberOfParameters == 0)
                {
                    return "()";
                }

                // For three parameters the loop adds two separators, giving "( , , )"; for one
                // parameter it adds none, giving "( )".
                string r = "( ";

                for (int p = 0; p < NumberOfParameters - 1; p++)
                {
                    r += ", ";
                }

                r += ")";

                return r;
            }
        }

        /// <summary>
        /// Returns a string of "()" with intervening ", " per argument, with argument values per the parameters
        /// </summary>
        public string ArgumentList
        {
            get
            {
                if (NumberOfParameters == 0)
                {
                    return "()";
                }

                string r = "( ";

                // With Parameters {"4","12"} this builds "( 4, 12 )": each value except the last
                // is followed by a comma, and the last by a space. A null entry adds nothing, so
                // unset parameters leave empty slots.
                for (int p = 0; p < NumberOfParameters; p++)
                {
                    r += Parameters[p];

                    if (p + 1 < NumberOfParameters)
                    {
                        r += ", ";
                    }
                    else
                    {
                        r += " ";
                    }
                }

                r += ")";

                return r;
            }
        }

        public bool IsOperator
        {
            get { return IdentifierString == "&" || IdentifierString == "|" || IdentifierString == "!"; }
        }

        public bool IsAND
        {
            get { return IdentifierString == "&"; }
        }

        public bool IsOR
        {
            get { return IdentifierString == "|"; }
        }

        public bool IsNOT
        {
            get { return IdentifierString == "!"; }
        }

        /// <summary>
        /// Larger numbers bind tighter: "!" is above "&amp;", which is above "|"; anything that is
        /// not an operator gets 99.
        /// </summary>
        public int OperatorPrecedence
        {
            get
            {
                if (IdentifierString == "|")
                {
                    return 1;
                }
                else if (IdentifierString == "&")
                {
                    return 2;
                }
                else if (IdentifierString == "!")
                {
                    return 3;
                }

                return 99;
            }
        }

        public override string ToString()
        {
            // Operators are shown bare; every other identifier is shown with its bracketed
            // parameter values.
            if (IsOperator)
            {
                return UIString;
            }
            else
            {
                return UIString + this.ArgumentList;
            }
        }

        /// <summary>
        /// The copy gets the UI string as its menu string, the same label and argument-type array
        /// references, and a new empty Parameters array, so entered parameter values are not
        /// carried over. Each subclass overrides this so the copy keeps its type.
        /// </summary>
        public virtual Identifier Clone()
        {
            return new Identifier(UIString, IdentifierString, SSDConstant, _Labels, _ArgumentTypes);
        }

        /// <summary>
        /// Base case, affected by no alarm point; subclasses override it with their own parameter
        /// checks.
        /// </summary>
        public virtual bool IsAffectedByAlarmPoint(uint zone, uint address, eAlarmSource alarmsource)
        {
            return false;
        }

        public virtual bool IsAffectedByZone(uint zone, eAlarmSource alarmsource)
        {
            return false;
        }

        public virtual bool IsAffectedByGeneralAlarmPointOrZone()
        {
            return false;
        }

        /// <summary>
        /// Parses the i-th parameter text; a null, non-numeric or out-of-range value throws, and so
        /// does an index past the end of the array.
        /// </summary>
        public int GetArgument(int i)
        {
            return int.Parse(_Parameters[i]);
        }

        public bool IsG3FireAlarmIdentifier()
        {

            // Membership is an exact, case-sensitive match of the identifier string against the
            // listed codes.
            switch (IdentifierString)
            {
                case "_001":
                case "_002":
                case "_003":
                case "_004":
                case "_005":
                case "_006":
                case "_007":
                case "_008":
                case "_009":
                case "_010":
                case "_011":
                case "_012":
                case "_013":
                case "_031":
                case "_037":
                case "_038":
                case "_039":
                case "_043":
                case "_044":
                case "_048":
                case "_076":
                case "_092":
                case "_093":
                case "_094":
                case "_095":
                case "_096":
                case "_097":
                case "_098":
                case "_099":
                case "_102":
                case "_103":
                case "_104":
                case "_105":
                case "_106":
                case "_107":
                case "_108":
                case "_109":
                case "_110":
                case "_111":
                case "_112":
                case "_113":
                case "_114":
                case "_115":
                case "_116":
                case "_117":
                case "_118":
                case "_119":
                case "_120":
                case "_121":
                    return true;
                default:
                    return false;
            }
        }
        public bool IsG3InterlockingIdentifier()
        {
            // Same exact-match test as the fire alarm group, against its own list of codes.
            switch (IdentifierString)
            {
                case "_014":
                case "_015":
                case "_016":
                case "_017":
                    return true;
                default:
                    return false;
            }
        }

        public bool IsG3DisablementIdentifier()
        {
            switch (IdentifierString)
            {
                case "_020":
                case "_021":
                case "_022":
                case "_023":
                case "_032":
                case "_033":
                case "_046":
                case "_047":
                case "_075":
                    return true;
                default:
                    return false;
            }
        }

        public bool IsGermanIdentifier()
        {
            // Exact match against two codes only.
            switch (IdentifierString)
            {
                case "_100":
                case "_101":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Base result for identifiers that no alarm list can satisfy; subclasses that alarms can
        /// trigger override this.
        /// </summary>
        public virtual bool Evaluate(List<IAlarm> alarms)
        {
            return false;
        }

        /// <summary>
        /// Applies one operator to boolean operands already on the stack, as in postfix evaluation:
        /// "!" replaces the top value with its negation, and "&amp;" and "|" pop two values and
        /// push the result. A non-operator identifier leaves the stack unchanged here. With too few
        /// values on the stack, Pop throws InvalidOperationException.
        /// </summary>
        public virtual void Evaluate(Stack<bool> stack)
        {
            if (IsNOT)
            {
                stack.Push(!stack.Pop());
            }
            else if (IsAND)
            {
                // The & and | operators do not short-circuit, so both operands are always popped
                // from the stack.
                stack.Push(stack.Pop() & stack.Pop());
            }
            else if (IsOR)
            {
                // Two values are popped and one is pushed, so the stack shrinks by one.
                stack.Push(stack.Pop() | stack.Pop());
            }
        }
    }

    /// <summary>
    /// Identifier class for Alarm Point identifiers
    /// </summary>
    public class AlarmPointIdentifier : Identifier
    {
        /// <summary>
        /// Recreates this subclass so the copy keeps its alarm-point check; as with the base Clone,
        /// the copy starts with empty parameters.
        /// </summary>
        public override Identifier Clone()
        {
            return new AlarmPointIdentifier(this.UIString, this.IdentifierString, this.SSDConstant, Labels, _ArgumentTypes);
        }

        public AlarmPointIdentifier(string theUIString, string theIdentifierString,
            int theSSDConstant, string[] theParameterLabels, eArgumentType[] argtypes)
            : base(theUIString, theIdentifierString, theSSDConstant, theParameterLabels, argtypes)
        {
        }

        public AlarmPointIdentifier(string MenuStr, string theUIString, string theIdentifierString,
            int theSSDConstant, string[] theParameterLabels, eArgumentType[] argtypes)
            : base(MenuStr, theUIString, theIdentifierString, theSSDConstant, theParameterLabels, argtypes)
        {
        }

        /// <summary>
        /// Parameters[0] is the zone and Parameters[1] the address; both must match, and the alarm
        /// source is ignored. With parameters "2","7", zone 2 address 7 matches and zone 2 address
        /// 8 does not.
        /// </summary>
        public override bool IsAffectedByAlarmPoint(uint zone, uint address, eAlarmSource alarmsource)
        {
            return uint.Parse(this.Parameters[0]) == zone && uint.Parse(this.Parameters[1]) == address;
        }

        /// <summary>
        /// Returns true at the first alarm whose zone and address match this point; an empty list
        /// gives false. The source is passed as nullalarmsource, which this class's check does not
        /// read.
        /// </summary>
        public override bool Evaluate(List<IAlarm> alarms)
        {

            foreach (IAlarm ialarm in alarms)
            {
                if (IsAffectedByAlarmPoint((uint)ialarm.Zone, (uint)ialarm.Address, eAlarmSource.nullalarmsource))
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Identifier class for Alarm Point identifiers that only apply to a single detector device. For example, an actuation from a remote station will
    /// be reported at the station and/or by a virtual zone/address with a remote actuation.
    /// </summary>
    public class OneDetectorAlarmPointIdentifier : Identifier
    {
        public override Identifier Clone()
        {
            return new OneDetectorAlarmPointIdentifier(this.UIString, this.IdentifierString, this.SSDConstant, Labels, _ArgumentTypes);
        }

        public OneDetectorAlarmPointIdentifier(string theUIString, string theIdentifierString,
            int theSSDConstant, string[] theParameterLabels, eArgumentType[] argtypes)
            : base(theUIString, theIdentifierString, theSSDConstant, theParameterLabels, argtypes)
        {
        }

        public OneDetectorAlarmPointIdentifier(string MenuStr, string theUIString, string theIdentifierString,
            int theSSDConstant, string[] theParameterLabels, eArgumentType[] argtypes)
            : base(MenuStr, theUIString, theIdentifierString, theSSDConstant, theParameterLabels, argtypes)
        {
        }

        /// <summary>
        /// Zone and address are ignored and only the alarm source decides: remote, zone and
        /// remote-zone sources match, and every other source does not.
        /// </summary>
        public override bool IsAffectedByAlarmPoint(uint zone, uint address, eAlarmSource alarmsource)
        {
            switch (alarmsource)
            {
                case eAlarmSource.remote:
                case eAlarmSource.zone:
                case eAlarmSource.remotezone:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Uses the same source-only rule as the alarm-point check, so zone queries and point
        /// queries agree.
        /// </summary>
        public override bool IsAffectedByZone(uint zone, eAlarmSource alarmsource)
        {
            switch (alarmsource)
            {
                case eAlarmSource.remote:
                case eAlarmSource.zone:
                case eAlarmSource.remotezone:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// Identifier class for Zone identifiers
    /// </summary>
    public class ZoneIdentifier : Identifier
    {
        public override Identifier Clone()
        {
            return new ZoneIdentifier(this.UIString, this.IdentifierString, this.SSDConstant, Labels, _ArgumentTypes);
        }

        public ZoneIdentifier(string theUIString, string theIdentifierString,
            int theSSDConstant, string[] theParameterLabels, eArgumentType[] argtypes)
            : base(theUIString, theIdentifierString, theSSDConstant, theParameterLabels, argtypes)
        {
        }

        public ZoneIdentifier(string MenuStr, string theUIString, string theIdentifierString,
            int theSSDConstant, string[] theParameterLabels, eArgumentType[] argtypes)
            : base(MenuStr, theUIString, theIdentifierString, theSSDConstant, theParameterLabels, argtypes)
        {
        }

        /// <summary>
        /// Matches when Parameters[0], parsed as a number, equals the zone.
        /// </summary>
        public override bool IsAffectedByZone(uint zone, eAlarmSource alarmsource)
        {
            return uint.Parse(this.Parameters[0]) == zone;
        }

        /// <summary>
        /// The address is ignored, so every point in the configured zone affects this identifier.
        /// </summary>
        public override bool IsAffectedByAlarmPoint(uint zone, uint address, eAlarmSource alarmsource)
        {
            return uint.Parse(this.Parameters[0]) == zone;
        }
    }

    /// <summary>
    /// Identifier class for General Alarm Point identifiers
    /// </summary>
    public class GeneralAlarmPointIdentifier : Identifier
    {
        public override Identifier Clone()
        {
            return new GeneralAlarmPointIdentifier(this.UIString, this.IdentifierString, this.SSDConstant, Labels, _ArgumentTypes);
        }

        public GeneralAlarmPointIdentifier(string theUIString, string theIdentifierString,
            int theSSDConstant, string[] theParameterLabels, eArgumentType[] argtypes)
            : base(theUIString, theIdentifierString, theSSDConstant, theParameterLabels, argtypes)
        {
        }

        public GeneralAlarmPointIdentifier(string MenuStr, string theUIString, string theIdentifierString,
            int theSSDConstant, string[] theParameterLabels, eArgumentType[] argtypes)
            : base(MenuStr, theUIString, theIdentifierString, theSSDConstant, theParameterLabels, argtypes)
        {
        }

        /// <summary>
        /// Matches every alarm point and every zone regardless of its parameters, and the override
        /// below flags it as general.
        /// </summary>
        public override bool IsAffectedByAlarmPoint(uint zone, uint address, eAlarmSource alarmsource)
        {
            return true;
        }

        public override bool IsAffectedByZone(uint zone, eAlarmSource alarmsource)
        {
            return true;
        }

        public override bool IsAffectedByGeneralAlarmPointOrZone()
        {
            return true;
        }

        /// <summary>
        /// True whenever the list holds at least one alarm.
        /// </summary>
        public override bool Evaluate(List<IAlarm> alarms)
        {
            return alarms.Count > 0;
        }
    }

    /// <summary>
    /// Identifier class for Alarm Point identifiers
    /// </summary>
    public class ConsecutiveAlarmPointIdentifier : Identifier
    {
        public override Identifier Clone()
        {
            return new ConsecutiveAlarmPointIdentifier(this.UIString, this.IdentifierString, this.SSDConstant, Labels, _ArgumentTypes);
        }

        public ConsecutiveAlarmPointIdentifier(string theUIString, string theIdentifierString,
            int theSSDConstant, string[] theParameterLabels, eArgumentType[] argtypes)
            : base(theUIString, theIdentifierString, theSSDConstant, theParameterLabels, argtypes)
        {
        }

        public ConsecutiveAlarmPointIdentifier(string MenuStr, string theUIString, string theIdentifierString,
            int theSSDConstant, string[] theParameterLabels, eArgumentType[] argtypes)
            : base(MenuStr, theUIString, theIdentifierString, theSSDConstant, theParameterLabels, argtypes)
        {
        }

        /// <summary>
        /// A zone is tested as the point at address 0 of that zone, so it matches only if that
        /// point lies inside the configured range.
        /// </summary>
        public override bool IsAffectedByZone(uint zone, eAlarmSource alarmsource)
        {
            return this.IsAffectedByAlarmPoint(zone, 0, alarmsource);
        }

        /// <summary>
        /// The parameters hold an inclusive range, with the start zone and address in [0] and [1]
        /// and the end zone and address in [2] and [3]. A point matches when it is equal to or
        /// greater than the start, and the end is equal to or greater than it. With a range of 3/10
        /// to 3/20, the ends 3/10 and 3/20 match through Equals; points in between depend on how
        /// ZoneAddress orders values.
        /// </summary>
        public override bool IsAffectedByAlarmPoint(uint zone, uint address, eAlarmSource alarmsource)
        {
            ZoneAddress za1 = new ZoneAddress(this.Parameters[0], this.Parameters[1]);
            ZoneAddress za2 = new ZoneAddress(this.Parameters[2], this.Parameters[3]);
            ZoneAddress za = new ZoneAddress(zone, address);

            return ((za.Equals(za1)) || (za > za1)) &&
                   ((za2.Equals(za)) || (za2 > za));
        }
    }

    /// <summary>
    /// Identifier class for Zone identifiers
    /// </summary>
    public class ZoneDisabledIdentifier : Identifier
    {
        /// <summary>
        /// Creates a Clone of this object by copying the data
        /// </summary>
        public override Identifier Clone()
        {
            return new ZoneDisabledIdentifier(this.UIString, this.IdentifierString, this.SSDConstant, Labels, _ArgumentTypes);
        }

        public ZoneDisabledIdentifier(string theUIString, string theIdentifierString,
            int theSSDConstant, string[] theParameterLabels, eArgumentType[] argtypes)
            : base(theUIString, theIdentifierString, theSSDConstant, theParameterLabels, argtypes)
        {
        }

        public ZoneDisabledIdentifier(string MenuStr, string theUIString, string theIdentifierString,
            int theSSDConstant, string[] theParameterLabels, eArgumentType[] argtypes)
            : base(MenuStr, theUIString, theIdentifierString, theSSDConstant, theParameterLabels, argtypes)
        {
        }

        /// <summary>
        /// Only the zone check is overridden; alarm-point checks keep the base result of false.
        /// </summary>
        public override bool IsAffectedByZone(uint zone, eAlarmSource alarmsource)
        {
            return uint.Parse(this.Parameters[0]) == zone;
        }
    }

    /// <summary>
    /// Identifier class for Zone identifiers
    /// </summary>
    public class ZoneGroupIdentifier : Identifier
    {
        public override Identifier Clone()
        {
            return new ZoneGroupIdentifier(this.UIString, this.IdentifierString, this.SSDConstant, Labels, _ArgumentTypes);
        }

        public ZoneGroupIdentifier(string theUIString, string theIdentifierString,
           int theSSDConstant, string[] theParameterLabels, eArgumentType[] argtypes)
            : base(theUIString, theIdentifierString, theSSDConstant, theParameterLabels, argtypes)
        {
        }

        public ZoneGroupIdentifier(string MenuStr, string theUIString, string theIdentifierString,
            int theSSDConstant, string[] theParameterLabels, eArgumentType[] argtypes)
            : base(MenuStr, theUIString, theIdentifierString, theSSDConstant, theParameterLabels, argtypes)
        {
        }

        /// <summary>
        /// Compares text rather than numbers, so Parameters[0] must be written exactly as
        /// uint.ToString writes the zone: "05" does not match zone 5.
        /// </summary>
        public override bool IsAffectedByZone(uint zone, eAlarmSource alarmsource)
        {
            return this.Parameters[0] == zone.ToString();
        }

        public override bool IsAffectedByAlarmPoint(uint zone, uint address, eAlarmSource alarmsource)
        {
            // Uses the same text comparison as the zone check; the address is ignored.
            return this.Parameters[0] == zone.ToString();
        }
    }
}
