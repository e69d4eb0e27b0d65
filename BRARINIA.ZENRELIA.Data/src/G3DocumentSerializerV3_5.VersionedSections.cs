using System.IO;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    // The 3.5, 3.6 and 3.7 formats on G3DocumentSerializerBase: each names its version and hands
    // the base its own sections. 3.5 and 3.6 also write their own display unit blocks; 3.7 uses
    // the base's.

    public partial class G3DocumentSerializerV3_5 : G3DocumentSerializerBase
    {
        public override string DocumentVersionString
        {
            get { return "G3 3.5.0"; }
        }

        protected override int UpgradeFromVersion
        {
            get { return 350; }
        }

        protected override void VersionedReadSystem() { ReadSystem(); }
        protected override void VersionedWriteSystemData() { WriteSystemData(); }
        protected override void VersionedReadControlUnit() { ReadControlUnit(); }
        protected override void VersionedWriteControlUnit(ControlUnit CU, bool fForBackup) { WriteControlUnit(CU, fForBackup); }
        protected override void VersionedReadTimeChannels() { ReadTimeChannels(); }
        protected override void VersionedWriteTimeChannels() { WriteTimeChannels(); }
        protected override void VersionedReadNationalHolidays() { ReadNationalHolidays(); }
        protected override void VersionedWriteNationalHolidays() { WriteNationalHolidays(); }
        protected override void VersionedReadExternalFaults() { ReadExternalFaults(); }
        protected override void VersionedWriteExternalFaults(string Indent) { WriteExternalFaults(Indent); }
        protected override void VersionedReadFanPhaseFaults() { ReadFanPhaseFaults(); }
        protected override void VersionedWriteFanPhaseFaults(string Indent) { WriteFanPhaseFaults(Indent); }
        protected override void VersionedReadTechnicalWarnings() { ReadTechnicalWarnings(); }
        protected override void VersionedWriteTechnicalWarnings(string Indent) { WriteTechnicalWarnings(Indent); }
        protected override void VersionedReadExternalTimeChannels() { ReadExternalTimeChannels(); }
        protected override void VersionedWriteExternalTimeChannels(string Indent) { WriteExternalTimeChannels(Indent); }
        protected override void VersionedReadInput(Input I, bool fAddAlarmPoints) { ReadInput(I, fAddAlarmPoints); }
        protected override void VersionedWriteInput(Input I, string Indent) { WriteInput(I, Indent); }
        protected override void VersionedReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints) { ReadInputs(R, Inputs, fAddAlarmPoints); }
        protected override void VersionedWriteInputs(Input[] Inputs, string Indent) { WriteInputs(Inputs, Indent); }
        protected override void VersionedReadOutputs(StreamReader R, Output[] Outputs) { ReadOutputs(R, Outputs); }
        protected override void VersionedWriteOutputs(Output[] Outputs, string Indent) { WriteOutputs(Outputs, Indent); }
        protected override void VersionedWriteDisplayUnit(DisplayUnit DU, string Indent) { WriteDisplayUnit(DU, Indent); }
        protected override void VersionedWriteDisplayUnit5054(DisplayUnit5054 DU, string Indent) { WriteDisplayUnit5054(DU, Indent); }
        protected override void VersionedWriteDisplayUnit5054_V2_11(DisplayUnit5054_V2_11 DU, string Indent) { WriteDisplayUnit5054_V2_11(DU, Indent); }
        protected override void VersionedWriteDisplayUnit5054GeneralControlPanel(DisplayUnit5054GeneralControlPanel DU, string Indent) { WriteDisplayUnit5054GeneralControlPanel(DU, Indent); }
    }

    public partial class G3DocumentSerializerV3_6 : G3DocumentSerializerBase
    {
        public override string DocumentVersionString
        {
            get { return "G3 3.6.0"; }
        }

        protected override int UpgradeFromVersion
        {
            get { return 360; }
        }

        protected override void VersionedReadSystem() { ReadSystem(); }
        protected override void VersionedWriteSystemData() { WriteSystemData(); }
        protected override void VersionedReadControlUnit() { ReadControlUnit(); }
        protected override void VersionedWriteControlUnit(ControlUnit CU, bool fForBackup) { WriteControlUnit(CU, fForBackup); }
        protected override void VersionedReadTimeChannels() { ReadTimeChannels(); }
        protected override void VersionedWriteTimeChannels() { WriteTimeChannels(); }
        protected override void VersionedReadNationalHolidays() { ReadNationalHolidays(); }
        protected override void VersionedWriteNationalHolidays() { WriteNationalHolidays(); }
        protected override void VersionedReadExternalFaults() { ReadExternalFaults(); }
        protected override void VersionedWriteExternalFaults(string Indent) { WriteExternalFaults(Indent); }
        protected override void VersionedReadFanPhaseFaults() { ReadFanPhaseFaults(); }
        protected override void VersionedWriteFanPhaseFaults(string Indent) { WriteFanPhaseFaults(Indent); }
        protected override void VersionedReadTechnicalWarnings() { ReadTechnicalWarnings(); }
        protected override void VersionedWriteTechnicalWarnings(string Indent) { WriteTechnicalWarnings(Indent); }
        protected override void VersionedReadExternalTimeChannels() { ReadExternalTimeChannels(); }
        protected override void VersionedWriteExternalTimeChannels(string Indent) { WriteExternalTimeChannels(Indent); }
        protected override void VersionedReadInput(Input I, bool fAddAlarmPoints) { ReadInput(I, fAddAlarmPoints); }
        protected override void VersionedWriteInput(Input I, string Indent) { WriteInput(I, Indent); }
        protected override void VersionedReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints) { ReadInputs(R, Inputs, fAddAlarmPoints); }
        protected override void VersionedWriteInputs(Input[] Inputs, string Indent) { WriteInputs(Inputs, Indent); }
        protected override void VersionedReadOutputs(StreamReader R, Output[] Outputs) { ReadOutputs(R, Outputs); }
        protected override void VersionedWriteOutputs(Output[] Outputs, string Indent) { WriteOutputs(Outputs, Indent); }
        protected override void VersionedWriteDisplayUnit(DisplayUnit DU, string Indent) { WriteDisplayUnit(DU, Indent); }
        protected override void VersionedWriteDisplayUnit5054(DisplayUnit5054 DU, string Indent) { WriteDisplayUnit5054(DU, Indent); }
        protected override void VersionedWriteDisplayUnit5054_V2_11(DisplayUnit5054_V2_11 DU, string Indent) { WriteDisplayUnit5054_V2_11(DU, Indent); }
        protected override void VersionedWriteDisplayUnit5054GeneralControlPanel(DisplayUnit5054GeneralControlPanel DU, string Indent) { WriteDisplayUnit5054GeneralControlPanel(DU, Indent); }
    }

    public partial class G3DocumentSerializerV3_7 : G3DocumentSerializerBase
    {
        protected override int UpgradeFromVersion
        {
            get { return 370; }
        }

        protected override void VersionedReadSystem() { ReadSystem(); }
        protected override void VersionedWriteSystemData() { WriteSystemData(); }
        protected override void VersionedReadControlUnit() { ReadControlUnit(); }
        protected override void VersionedWriteControlUnit(ControlUnit CU, bool fForBackup) { WriteControlUnit(CU, fForBackup); }
        protected override void VersionedReadTimeChannels() { ReadTimeChannels(); }
        protected override void VersionedWriteTimeChannels() { WriteTimeChannels(); }
        protected override void VersionedReadNationalHolidays() { ReadNationalHolidays(); }
        protected override void VersionedWriteNationalHolidays() { WriteNationalHolidays(); }
        protected override void VersionedReadExternalFaults() { ReadExternalFaults(); }
        protected override void VersionedWriteExternalFaults(string Indent) { WriteExternalFaults(Indent); }
        protected override void VersionedReadFanPhaseFaults() { ReadFanPhaseFaults(); }
        protected override void VersionedWriteFanPhaseFaults(string Indent) { WriteFanPhaseFaults(Indent); }
        protected override void VersionedReadTechnicalWarnings() { ReadTechnicalWarnings(); }
        protected override void VersionedWriteTechnicalWarnings(string Indent) { WriteTechnicalWarnings(Indent); }
        protected override void VersionedReadExternalTimeChannels() { ReadExternalTimeChannels(); }
        protected override void VersionedWriteExternalTimeChannels(string Indent) { WriteExternalTimeChannels(Indent); }
        protected override void VersionedReadInput(Input I, bool fAddAlarmPoints) { ReadInput(I, fAddAlarmPoints); }
        protected override void VersionedWriteInput(Input I, string Indent) { WriteInput(I, Indent); }
        protected override void VersionedReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints) { ReadInputs(R, Inputs, fAddAlarmPoints); }
        protected override void VersionedWriteInputs(Input[] Inputs, string Indent) { WriteInputs(Inputs, Indent); }
        protected override void VersionedReadOutputs(StreamReader R, Output[] Outputs) { ReadOutputs(R, Outputs); }
        protected override void VersionedWriteOutputs(Output[] Outputs, string Indent) { WriteOutputs(Outputs, Indent); }
    }
}
