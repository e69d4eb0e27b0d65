using System;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;

namespace BRARINIA.ZENRELIA.SSDWriter.G3
{
    /// <summary>
    /// Writes the configuration image of G3 G3 3.3.0 documents into SSD.V3_3_0.SSD: the V3_3_0
    /// writer it derives from arranges the document's lists, this class puts them into the image and
    /// stamps the version (VersionV3_3_0 of 097 G3.SSDConstants) and the checksum in the last two bytes.
    /// </summary>
    public class SSDWriterV3_3_0 : Common.V3_3_0, ISSDWriter
    {
        private BRARINIA.ZENRELIA.SSD.V3_3_0.SSD _SSD = new BRARINIA.ZENRELIA.SSD.V3_3_0.SSD(0);

        protected override ISSD GetSSD()
        {
            return _SSD;
        }

        /// <summary>
        /// Returns false when the backup of the document did not fit its area; the image is written either way.
        /// </summary>
        public override bool WriteSSD(IDocument Doc, ControlUnit CU, bool fordownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
        {
            bool backupFits = base.WriteSSD(Doc, CU, fordownload, theStringConverter, theConvention, fRenumberInterlockingId);

            PutAlgorithms(Algorithms, ref _SSD.Block1.System.Algorithms, theStringConverter);
            PutAlarmPoints(theStringConverter, ref _SSD.Block2.AlarmPoints, ref _SSD.Block3.AlarmPoints);
            // After PutAlarmPoints: pre-alarm points take the SSD index of their alarm point.
            UpdatePreAlarmPointSSDIndexes(PreAlarmPoints);
            PutExternalFaults(ExternalFaults, theStringConverter, ref _SSD.Block1.ExternalFaults);
            PutTechnicalWarnings(TechnicalWarnings, theStringConverter, ref _SSD.Block4.TechnicalWarnings);
            PutInputs(Inputs, ref _SSD.Block1.Inputs);
            PutOutputSignalPeriods(OutputSignalPeriods, ref _SSD.Block1.OutputSignalPeriods);
            PutOutputGroups(ref _SSD.Block1.ControlGroups, ref _SSD.Block4.ControlGroupExpressions, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings, theStringConverter);
            PutOutputs(Outputs, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings, ref _SSD.Block1.Outputs, ref _SSD.Block3.ControlExpressions);
            PutHaspId(_ControlUnit.HaspId, ref _SSD.Block1.DownloadInformation);

            for (int l = 0; l < _Document.Constants.NumberOfLoopsPerControlUnit; l++)
            {
                PutLoop(_ControlUnit.Loops[l], ref _SSD.Block1.Loops[l]);
            }
            // Every control unit slot is cleared first, then the units of the document are marked.
            for (uint i = 0; i < _Document.Constants.MaxNumberOfControlUnits; i++)
            {
                SetControlUnitType(i, ref _SSD.Block1.System.ControlUnits, 0);
            }
            foreach (ControlUnit controlUnit in _Document.ControlUnits)
            {
                SetControlUnitType(controlUnit.Id, ref _SSD.Block1.System.ControlUnits, 1);
            }
            PutSystem(ref _SSD.Block1.System, ref _SSD.Block1.LCDBottomRow.Text, _Document.FireAlarmSystem,
                _Document.GetNumberOfInputs((int)Input.TypeActivatedAlarmTransmitterInput) != 0,
                _Document.GetNumberOfInputs((int)Input.TypeActivatedFaultTransmitterInput) != 0,
                _Document.GetNumberOfInputs((int)Input.TypeActivatedExtinguishingInput) != 0,
                _Document.GetNumberOfInputs((int)Input.TypeActivatedVentilationInput) != 0,
                theStringConverter);
            PutTwoZoneDependency(_Document.FireAlarmSystem.TwoZoneDependencies, ref _SSD.Block1.System.ZoneDependency);
            PutZoneGroups(_Document.FireAlarmSystem.ZoneGroups, ref _SSD.Block1.System.ZoneGroups);
            PutUserData(theStringConverter, _Document.FireAlarmSystem.UserDataList, ref _SSD.Block1.System.Users);
            PutDownloadInformation(_Document, _ControlUnit, theStringConverter, ref _SSD.Block1.H5A4String.Text, ref _SSD.Block1.DownloadInformation);
            PutEBLWinData(_Document, _ControlUnit, ref _SSD.Block1.EBLWinData);
            PutControlUnit(_ControlUnit, theStringConverter, ref _SSD.Block1.ControlUnit);
            PutTimeChannels(InternalTimeChannels, ref _SSD.Block1.System.TimeChannels);
            // Holidays already past on the day of writing are left out, so the image can change from
            // one day to the next.
            PutNationalHolidays(_Document.GetUpToDateList(_Document.Constants.MaxNumberOfNationalHolidays, DateTime.Now), ref _SSD.Block1.System.NationalHolidays);
            PutInterlockingCombinations(InterlockingCombinations, theStringConverter, ref _SSD.Block4.Interlockings);
            PutExpansionBoards(_ControlUnit.ExpansionBoards, ref _SSD.Block3.ExpansionBoards);
            PutIOMatrixBoards(_ControlUnit, ref _SSD.Block3.ExpansionBoards);
            PutDisplayUnits(_ControlUnit.DisplayUnits, ref _SSD.Block1.DisplayUnits.Units, ref _SSD.Block1.ControlGroups);
            PutVersion(global::BRARINIA.ZENRELIA.G3.SSDConstants.VersionV3_3_0, ref _SSD.Block1.Version);
            PutConvention((ushort)theConvention.SSDConstant, ref _SSD.Block1.Convention);
            PutZoneAddressTechnicalNumberTables(AlarmPoints, _ControlUnit, ref _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN, ref _SSD.Block1.ZoneAddressTechNoTable.ZoneAddressSize, ref _SSD.Block1.ZoneAddressTechNoTable.TNtoZA, ref _SSD.Block1.ZoneAddressTechNoTable.TechnicalNumberSize);
            PutNetworkRingOrder(_Document.FireAlarmSystem.NetworkRingOrder, ref _SSD.Block1.NetworkRingOrder);
            if (DownloadSSDBackup)
            {
                // A backup larger than the backup area is left out; the caller learns it from the
                // result, and the rest of the image is still written and checksummed.
                byte[] backup = _Document.Zip(_ControlUnit);
                if (backup.Length <= _SSD.Block5.Data.Length)
                    PutBackupData(backup, ref _SSD.Block5.Data);
                else
                    backupFits = false;
            }

            // The checksum covers every byte but the last two, the checksum field itself, so it is
            // the last thing written.
            byte[] data = _SSD.ToBytes();
            SetChecksum(ComputeChecksum(data, 0, data.Length - 2), ref _SSD.Block5.Checksum);
            return backupFits;
        }
    }
}
