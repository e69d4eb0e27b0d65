/*
 * Describes how an output signals: steady, intermittent or pulse, each with an optional delayed
 * activation, plus steady with delayed deactivation. It keeps the delay, pulse length, pulse off
 * and deactivation values alongside the type. The IsSteady, IsIntermittent and IsPulse groups feed
 * a set of per-model checks of whether a setting fits. Clone and Assign copy every field, and
 * EBLEquals compares all of them.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class OutputSignalPeriod : EBLObject
    {
        public const uint TypeSteady = 0;
        public const uint TypeIntermittent = 1;
        public const uint TypePulse = 2;
        public const uint TypeSteadyDelayedActivation = 3;
        public const uint TypeIntermittentDelayedActivation = 4;
        public const uint TypePulseDelayedActivation = 5;
        public const uint TypeSteadyDelayedDeActivation = 6;

        /// <summary>
        /// Holds one of the seven Type constants above; TypeDescription throws for any other value.
        /// </summary>
        public uint Type;
        public uint DelayTime;
        public uint PulseLength;
        public uint PulseOff;
        public uint DeActivation;

        public OutputSignalPeriod(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent)
        {
            // Every timing value starts at 1, so a new period is steady and meets the two 1 values
            // that IsValidFor3364 requires for intermittent types.
            Type = TypeSteady;
            DelayTime = 1;
            PulseLength = 1;
            PulseOff = 1;
            DeActivation = 1;
        }

        public OutputSignalPeriod() : this("", 0, null)
        {
        }

        public override EBLObject Clone()
        {
            // Creates the copy with the same name, id and parent, then Assign copies the rest.
            var a = new OutputSignalPeriod(Name, Id, Parent);
            a.Assign(this);
            return a;
        }

        public override void Assign(EBLObject O)
        {
            base.Assign(O);
            // Unlike Output.Assign, base.Assign runs before the cast, so a wrong type throws only
            // after the base fields have been copied.
            var o = (OutputSignalPeriod) O;
            Type = o.Type;
            DelayTime = o.DelayTime;
            PulseLength = o.PulseLength;
            PulseOff = o.PulseOff;
            DeActivation = o.DeActivation;
        }

        public override bool EBLEquals(EBLObject obj)
        {
            var o = obj as OutputSignalPeriod;
            return o != null && (base.EBLEquals(obj) && Type == o.Type && DelayTime == o.DelayTime &&
                                 PulseLength == o.PulseLength &&
                                 PulseOff == o.PulseOff && DeActivation == o.DeActivation);
        }

        /// <summary>
        /// Steady covers types 0, 3 and 6, intermittent covers 1 and 4, and pulse covers 2 and 5.
        /// </summary>
        public bool IsSteady => Type == TypeSteady || Type == TypeSteadyDelayedActivation || Type == TypeSteadyDelayedDeActivation;
        public bool IsIntermittent => Type == TypeIntermittent || Type == TypeIntermittentDelayedActivation;
        public bool IsPulse => Type == TypePulse || Type == TypePulseDelayedActivation;
        /// <summary>
        /// Leaves out steady with delayed deactivation (6), unlike IsSteady.
        /// </summary>
        public bool IsValidForInterlockingOutput => Type == TypeSteady|| Type == TypeSteadyDelayedActivation;
        /// <summary>
        /// Steady and pulse types always pass; intermittent types pass only when PulseLength and
        /// PulseOff are both 1.
        /// </summary>
        public bool IsValidFor3364 => !(Type == TypeIntermittent || Type == TypeIntermittentDelayedActivation) || (PulseLength == 1 && PulseOff == 1);
        public bool IsValidFor4383 => IsSteady;
        public bool IsValidFor4380 => IsSteady;
        public bool IsValidFor3361 => IsSteady || IsPulse;
        public bool IsValidFor4461 => IsSteady || IsPulse;
        public bool IsValidFor3361ForFanControl => IsSteady;
        public bool IsValidFor4482 => IsSteady;
        public bool IsValidFor4480 => IsSteady;
        public bool IsValidFor4381 => IsSteady;
        public bool IsValidFor4471 => IsSteady;
        public bool IsValidFor3377 => IsSteady;
        public bool IsValidFor3378 => IsSteady;
        public bool IsValidFor3379 => IsSteady;

        public bool IsValidFor4581
        {
            get
            {
                // Intermittent and pulse types must have PulseLength of 7 or less, and
                // intermittent types must also have PulseOff of 7 or less. For example,
                // intermittent with PulseLength 5 and PulseOff 9 fails, while steady types always
                // pass.
                if (Type == TypeIntermittent || Type == TypeIntermittentDelayedActivation ||
                    Type == TypePulse || Type == TypePulseDelayedActivation)
                {
                    if (PulseLength > 7)
                        return false;
                }

                if (Type == TypeIntermittent || Type == TypeIntermittentDelayedActivation)
                {
                    if (PulseOff > 7)
                        return false;
                }
                return true;
            }
        }

        public bool IsValidFor4582 => IsValidFor3361;

        /// <summary>
        /// Lists the same three types as IsSteady.
        /// </summary>
        public bool IsValidFor4583 => Type == TypeSteady || Type == TypeSteadyDelayedDeActivation || Type == TypeSteadyDelayedActivation;

        public string TypeDescription
        {
            get
            {
                switch (Type)
                {
                    case TypeSteady:
                        return ResManager.OUTPUTSIGNALPERIOD_Steady;
                    case TypeIntermittent:
                        return ResManager.OUTPUTSIGNALPERIOD_Intermittent;
                    case TypePulse:
                        return ResManager.OUTPUTSIGNALPERIOD_Pulse;
                    case TypeSteadyDelayedActivation:
                        return ResManager.OUTPUTSIGNALPERIOD_SteadyDelayedActivation;
                    case TypeIntermittentDelayedActivation:
                        return ResManager.OUTPUTSIGNALPERIOD_IntermittentDelayedActivation;
                    case TypePulseDelayedActivation:
                        return ResManager.OUTPUTSIGNALPERIOD_PulseDelayedActivation;
                    case TypeSteadyDelayedDeActivation:
                        return ResManager.OUTPUTSIGNALPERIOD_SteadyDelayedDeActivation;
                    default:
                        throw new ApplicationException(@"Unknown Output Signal Period.");
                }
            }
        }

        /// <summary>
        /// Returns the plain Name with no parent path.
        /// </summary>
        public override string HierarchicalIdName => Name;
    }

}
