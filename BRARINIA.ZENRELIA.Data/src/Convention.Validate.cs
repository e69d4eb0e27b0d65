using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Standard;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// The checks Validate runs that no other part of Convention holds: loops, delayed alarms,
    /// display units, two-zone dependencies, backup data, zone groups, zones, the input types of a
    /// control unit and the 4466 addresses.
    /// </summary>
    public partial class Convention
    {
        /// <summary>
        /// Old units are addressed with 128 added, so a loop holding any of them takes addresses up
        /// to 127 only. Loop unit addresses must stay below 254, and a loop whose resistance is not
        /// monitored gets a warning.
        /// </summary>
        public virtual void ValidateLoops(IDocument Doc, List<ValidateResult> L)
        {
            foreach (ControlUnit CU in Doc.ControlUnits)
                foreach (Loop loop in CU.Loops)
                {
                    bool AddressAbove127 = false;
                    foreach (LoopUnit LU in loop.LoopUnits)
                    {
                        if (LU.Id > 127)
                            AddressAbove127 = true;
                        if (LU.Id >= 254)
                            L.Add(new ValidateResult(LU, Standards.None, ValidateResult.eResult.SystemError,
                                string.Format(Resources.ValidateLoopUnitIdMustBeLessThan254, LU.HierarchicalIdName)));
                    }
                    if (AddressAbove127 && loop.HasOldLoopUnits)
                        L.Add(new LoopWithObsoleteUnitsAndAddressGreaterThan127(loop));
                    if (!loop.MonitorLoopResistance)
                        L.Add(new ValidateResult(loop, Standards.None, ValidateResult.eResult.Warning,
                            string.Format(Resources.ValidateLoopResistanceIsNotMonitored, loop.HierarchicalIdName)));
                }
        }

        public virtual void ValidateDelayedAlarm(IDocument Doc, List<ValidateResult> L)
        {
            foreach (AlarmPoint AP in Doc.AlarmPoints)
                if (AP.Delayed)
                    L.Add(new AlarmPointUseDelayedAlarm(AP.Parent, AP));
        }

        /// <summary>
        /// The display units of each collection must take consecutive addresses from the lowest
        /// id on, and a collection may hold at most MaxDisplayUnitCount of them.
        /// </summary>
        public virtual void ValidateDisplayUnits(IDocument Doc, List<ValidateResult> L)
        {
            foreach (ControlUnit CU in Doc.ControlUnits)
                foreach (DisplayUnitCollection DUs in new[] { CU.DisplayUnits, CU.DisplayUnits2 })
                {
                    if (DUs == null || DUs.Count == 0)
                        continue;
                    if (DUs.Count > Doc.Constants.MaxDisplayUnitCount)
                        L.Add(new TooMany5054DisplayUnits(CU, DUs.Count, (int)Doc.Constants.MaxDisplayUnitCount));
                    List<uint> Ids = new List<uint>();
                    foreach (DisplayUnit DU in DUs)
                        Ids.Add(DU.Id);
                    Ids.Sort();
                    for (int i = 1; i < Ids.Count; i++)
                        if (Ids[i] != Ids[i - 1] + 1)
                        {
                            L.Add(new DisplayUnitAdressesNotConsequtive(CU, (int)Ids[0]));
                            break;
                        }
                }
        }

        /// <summary>
        /// Each two-zone dependency group (numbered from 1) must parse, hold at least two zones,
        /// name each zone once, name only zones of the system, and share no zone with another
        /// group.
        /// </summary>
        public virtual void ValidateTwoZoneDependency(IDocument Doc, List<ValidateResult> L)
        {
            Dictionary<uint, uint> GroupOfZone = new Dictionary<uint, uint>();
            uint Group = 0;
            foreach (string Line in Doc.FireAlarmSystem.TwoZoneDependencies)
            {
                Group++;
                List<UInt16> Zones = new List<UInt16>();
                if (!Doc.GetZonesFromTwoZoneDependencyString(Line, Zones))
                {
                    L.Add(new ValidateResult(null, Standards.None, ValidateResult.eResult.SystemError,
                        string.Format(Resources.ValidateTwoZoneDependencyGroupHasBadFormat, Group)));
                    continue;
                }
                if (Zones.Count == 1)
                    L.Add(new TwoZoneDependencyGroupHasOnlyOneZone(Group));
                List<uint> Seen = new List<uint>();
                foreach (uint Zone in Zones)
                {
                    if (Seen.Contains(Zone))
                    {
                        L.Add(new ValidateResult(null, Standards.None, ValidateResult.eResult.SystemError,
                            string.Format(Resources.ValidateZoneOccurMoreThanOnceInTwoZoneDependencyGroup, Group, Zone)));
                        continue;
                    }
                    Seen.Add(Zone);
                    if (!Doc.ZoneExist(Zone))
                        L.Add(new TwoZoneDependentZoneDoesNotExist(Zone, Group));
                    if (GroupOfZone.ContainsKey(Zone))
                        L.Add(new ValidateResult(null, Standards.None, ValidateResult.eResult.SystemError,
                            string.Format(Resources.ValidateZoneIsInMoreThanOneTwoZoneDependencyGroup, Zone, GroupOfZone[Zone], Group)));
                    else
                        GroupOfZone[Zone] = Group;
                }
            }
        }

        /// <summary>
        /// The backup copy of control unit CUId must fit the backup area of the unit.
        /// </summary>
        public virtual void ValidateBackupData(IDocument Doc, uint CUId, List<ValidateResult> L)
        {
            ControlUnit CU = Doc.FindControlUnit(CUId);
            if (CU == null)
                return;
            byte[] Backup = Doc.Zip(CU);
            if (Backup != null && Backup.Length > Doc.Constants.SizeOfBackupArea)
                L.Add(new BackupDataTooLarge(CU));
        }

        /// <summary>
        /// Zone groups (numbered from 1) hold zones in the two-zone dependency format. A group name
        /// is used once, a zone once per group and in one group only, and every zone exists.
        /// UsedZonesInZoneGroups (reset by InitValidate) keeps the group of each zone.
        /// </summary>
        public virtual void ValidateZoneGroups(IDocument Doc, List<ValidateResult> L)
        {
            List<string> Names = new List<string>();
            for (int g = 0; g < Doc.ZoneGroups.Count; g++)
            {
                ZoneGroup ZG = Doc.ZoneGroups[g];
                if (Names.Contains(ZG.Name))
                    L.Add(new ValidateResult(ZG, Standards.None, ValidateResult.eResult.SystemError,
                        string.Format(Resources.ValidateZoneGroupXOccursMoreThanOnce, ZG.Name)));
                Names.Add(ZG.Name);

                List<UInt16> Zones = new List<UInt16>();
                if (string.IsNullOrEmpty(ZG.Zones) || !Doc.GetZonesFromTwoZoneDependencyString(ZG.Zones, Zones))
                {
                    L.Add(new ValidateResult(ZG, Standards.None, ValidateResult.eResult.SystemError,
                        string.Format(Resources.ValidateZoneGroupXHasBadFormat, g + 1)));
                    continue;
                }
                foreach (UInt16 Zone in Zones)
                {
                    if (Zone >= UsedZonesInZoneGroups.Length)
                        continue;
                    if (UsedZonesInZoneGroups[Zone] == g)
                        L.Add(new ValidateResult(ZG, Standards.None, ValidateResult.eResult.SystemError,
                            string.Format(Resources.ValidateZoneXOccurMoreThanOnceInZoneGroupY, Zone, g + 1)));
                    else if (UsedZonesInZoneGroups[Zone] >= 0)
                        L.Add(new ValidateResult(ZG, Standards.None, ValidateResult.eResult.SystemError,
                            string.Format(Resources.ValidateZoneXIsInMoreThanOneZoneGroup, Zone)));
                    else
                    {
                        UsedZonesInZoneGroups[Zone] = g;
                        if (!Doc.ZoneExist(Zone))
                            L.Add(new ValidateResult(ZG, Standards.None, ValidateResult.eResult.Warning,
                                string.Format(Resources.ValidateZoneXIsUsedInZoneGroupYButZoneXDoesNotExistInTheSystem, Zone, g + 1)));
                    }
                }
            }
        }

        /// <summary>
        /// Conventions with rules for the zones themselves (German, TELNETRA) override this.
        /// </summary>
        public virtual void ValidateZones(IDocument Doc, List<ValidateResult> L)
        {
        }

        /// <summary>
        /// Conventions with rules for the addresses of the 4466 power supplies override this.
        /// </summary>
        public virtual void Validate4466Adresses(IDocument Doc, List<ValidateResult> L)
        {
        }

        /// <summary>
        /// Inputs of one control unit: the single-purpose input types may be used once, and the
        /// general fire inputs, the external fault inputs and all used inputs together stay within
        /// the limits of the document's constants.
        /// </summary>
        public virtual void ValidateInputTypesOfControlUnit(IDocument Doc, ControlUnit CU, Input[] Inputs, List<ValidateResult> L)
        {
            Dictionary<uint, int> Count = new Dictionary<uint, int>();
            uint Used = 0;
            foreach (Input I in Inputs)
            {
                if (I.Type == null)
                    continue;
                Count[I.Type.Id] = (Count.ContainsKey(I.Type.Id) ? Count[I.Type.Id] : 0) + 1;
                if (I.Type.Id != Input.TypeNotProgrammedInput)
                    Used++;
            }
            Func<uint, int> N = t => Count.ContainsKey(t) ? Count[t] : 0;

            if (N(Input.TypeKeyCabinetInput) > 1) L.Add(new MoreThanOneInputTypeKeyCabinetInput(CU.Id));
            if (N(Input.TypeActivatedAlarmTransmitterInput) > 1) L.Add(new MoreThanOneInputTypeActivatedAlarmTransmitterInput(CU));
            if (N(Input.TypeActivatedFaultTransmitterInput) > 1) L.Add(new MoreThanOneInputTypeActivatedFaultTransmitterInput(CU));
            if (N(Input.TypeActivatedVentilationInput) > 1) L.Add(new MoreThanOneInputTypeVentilationInput(CU.Id));
            if (N(Input.TypeActivatedExtinguishingInput) > 1) L.Add(new MoreThanOneInputTypeExtinguishingInput(CU.Id));
            if (N(Input.TypeExternalPowerFaultInput) > 1) L.Add(new MoreThanOneInputTypeExternalPowerFaultInput(CU.Id));
            if (N(Input.TypeExternalFusesFaultInput) > 1) L.Add(new MoreThanOneInputTypeExternalFusesFaultInput(CU.Id));
            if (N(Input.TypeExternalPowerSupplyDelayedMainsFaultInput) > 1) L.Add(new MoreThanOneInputTypeExternalPowerSupplyDelayedMainsFaultInput(CU.Id));
            if (N(Input.TypeExternalPowerSupplyDelayedBatteryFaultInput) > 1) L.Add(new MoreThanOneInputTypeExternalPowerSupplyDelayedBatteryFaultInput(CU.Id));
            if (N(Input.TypeEvacuate) > 1) L.Add(new MoreThanOneInputTypeEvacuateInput(CU.Id));

            if (N(Input.TypeGeneralFireInput) > Doc.Constants.MaxNumberOfInputsGeneralFirePerControlUnit)
                L.Add(new TooManyGeneralInputs(Doc.Constants.MaxNumberOfInputsGeneralFirePerControlUnit, CU.Id, N(Input.TypeGeneralFireInput)));
            if (N(Input.TypeExternalProgrammableTextFaultInput) > Doc.Constants.MaxNumberOfExternalFaultsPerControlUnit)
                L.Add(new TooManyExternalFaults(CU.Id, Doc.Constants.MaxNumberOfExternalFaultsPerControlUnit, N(Input.TypeExternalProgrammableTextFaultInput)));
            if (Used > Doc.Constants.MaxNumberOfInputsOnControlUnit)
                L.Add(new TooManyInputsOnControlUnit(CU.Id, Used, Doc.Constants.MaxNumberOfInputsOnControlUnit));
        }

        /// <summary>
        /// True when the set flags are all at the start: no flag is set after the first cleared one.
        /// </summary>
        protected static bool ValidateBoolSequence(bool[] Numbers)
        {
            bool Gap = false;
            foreach (bool B in Numbers)
            {
                if (!B)
                    Gap = true;
                else if (Gap)
                    return false;
            }
            return true;
        }
    }
}
