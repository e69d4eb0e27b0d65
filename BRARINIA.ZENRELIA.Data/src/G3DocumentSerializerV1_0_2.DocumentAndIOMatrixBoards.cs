/*
 * Reads and writes a G3 document as UTF-16 text made of nested "START name" … "END name" blocks of
 * tab-indented "KEY value" lines. Read skips a header line, takes the site GUID from the next
 * line, then dispatches each START line to a section reader until input ends. Write emits the same
 * sections in a fixed order, and a second overload writes a single control unit. Fan-control and
 * I/O-matrix-board blocks are read and written by the paired routines here, which share the
 * `_Doc`, `_SR`/`_SW` and `_CurrentControlUnit` fields with the rest of the class.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Tasks;

using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1_0_2 : IDocumentSerializer
    {        
        /// <summary>
        /// The loop stops at end of input or at the first line that yields fewer than two tokens,
        /// so sections after such a line are never read. START lines with an unrecognised name, and
        /// all non-START lines at this level, are skipped. When `fEBLWin` is true, the document is
        /// passed to the upgrade helper after parsing. `Modified` is set whenever parsing finishes
        /// without an exception.
        /// </summary>
        public void Read(IDocument doc, Stream S, bool fEBLWin = true)
        {
            this._Doc = doc;
            this._System = this._Doc.FireAlarmSystem;
            // Both sides must use `Encoding.Unicode` (UTF-16 little-endian). Disposing the reader
            // at the end of the `using` block also closes the caller's stream `S`.
            using (this._SR = new StreamReader(S, Encoding.Unicode))
            {
                // In Write's layout this first line is the output of `WriteVersion`, and its
                // content is not checked.
                this._SR.ReadLine(); // Skip first line
                // The `Guid` constructor throws `FormatException` if this line is not a valid
                // GUID, which aborts the whole read.
                this._Doc.SiteIdentifier = new Guid(this._SR.ReadLine());

                for (string[] pieces = this.NextLine(); pieces != null && pieces.Length > 1; pieces = this.NextLine())
                {
                    if (pieces[0] == "START")
                    {
                        if (pieces[1] == "DOCUMENTHISTORY")
                            this.ReadDocumentHistory();
                        else if (pieces[1] == "CUID")
                            this.ReadCUId();
                        else if (pieces[1] == "CONVENTION")
                            this.ReadConvention();
                        else if (pieces[1] == "ALGORITHMS")
                            this.ReadAlgorithms();
                        else if (pieces[1] == "OUTPUTSIGNALPERIODS")
                            this.ReadOutputSignalPeriods();
                        else if (pieces[1] == "SYSTEM")
                            this.ReadSystem();
                        else if (pieces[1] == "EBLG3CONTROLUNIT")
                        {
                            // A blank unit parented to the fire alarm system is created here,
                            // filled in by `ReadControlUnit`, and kept in `_CurrentControlUnit`.
                            this._CurrentControlUnit = (ControlUnit)new G3ControlUnit("", 0U, (EBLObject)this._System);
                            this.ReadControlUnit();
                            Trace.WriteLine(string.Format("Adding CU {0}, Id {1}", (object)this._CurrentControlUnit.ToString(), (object)this._CurrentControlUnit.Id));
                            this._Doc.AddSerializing((object)this, (EBLObject)this._CurrentControlUnit);
                            // This runs after the unit is registered with the document. Each
                            // combination's `Id` is used as the interlocking index to look up the
                            // selected input and output among the document's objects for this
                            // unit.
                            foreach (InterlockingCombination interlockingCombination in (EBLObjectCollection<InterlockingCombination>)this._CurrentControlUnit.InterlockingCombinations)
                            {
                                interlockingCombination.SelectedInput = this._Doc.FindInputWithInterlockingIndex(this._CurrentControlUnit, (int)interlockingCombination.Id);
                                interlockingCombination.SelectedOutput = this._Doc.FindOutputWithInterlockingIndex(this._CurrentControlUnit, (int)interlockingCombination.Id);
                            }
                        }
                        else
                        {
                            if (pieces[1] == "TEXTS")
                            {
                                // Existing text records are cleared first, so the file's texts
                                // replace the current ones rather than being appended to them.
                                this._Doc.Texts.Records.Clear();
                                this.ReadTexts(this._Doc.Texts);
                            }
                            else if (pieces[1] == "TIMECHANNELS")
                                this.ReadTimeChannels();
                            else if (pieces[1] == "NATIONALHOLIDAYS")
                                this.ReadNationalHolidays();
                            else if (pieces[1] == "EXTERNALFAULTS")
                                this.ReadExternalFaults();
                            else if (pieces[1] == "EXTERNALTIMECHANNELS")
                                this.ReadExternalTimeChannels();
                        }
                    }
                }
            }
            if (fEBLWin)
                DocumentUpgradeHelper.Upgrade(this._Doc, 102);
            this._Doc.Modified = true;
        }

        /// <summary>
        /// Expects one line with at least 30 characters after trimming, one per control-unit id
        /// from 0 to 29. Each `'0'` clears the flag and any other character sets it. For example,
        /// "\t1010…" trims to "1010…", giving `CUId[0]`=true, `[1]`=false and `[2]`=true. A shorter
        /// line throws `IndexOutOfRangeException`.
        /// </summary>
        private void ReadCUId()
        {
            DocumentG3 doc = (DocumentG3)this._Doc;

            // `Trim` removes the leading tab that `WriteCUIds` writes before the digits.
            string cuid = this._SR.ReadLine().Trim();

            for (int i = 0; i < 30; i++)
            {
                if (cuid[i] == '0')
                    doc.CUId[i] = false;
                else
                    doc.CUId[i] = true;
            }
            // The next line is consumed without checking, on the assumption that it is the END
            // CUID marker.
            cuid = this._SR.ReadLine(); // Skip end line
        }

        /// <summary>
        /// The section order here is the layout that Read expects: version line, site GUID, then
        /// blocks. Control units come after SYSTEM, and TEXTS is written last.
        /// </summary>
        public void Write(IDocument doc, Stream S)
        {
            this._Doc = doc;            
            using (this._SW = new StreamWriter(S, Encoding.Unicode))
            {
                this.WriteVersion();
                this.WriteSiteIdentifier();
                this.WriteCUIds();
                this.WriteDocumentHistory();
                this.WriteConvention();
                this.WriteAlgorithms();
                this.WriteOutputSignalPeriods();
                this.WriteTimeChannels();
                this.WriteExternalTimeChannels(string.Empty);
                this.WriteExternalFaults(string.Empty);
                this.WriteNationalHolidays();
                this.WriteSystem();
                foreach (ControlUnit c in this._Doc.ControlUnits)
                {
                    // `_CurrentControlUnit` is updated before each unit is written, so it always
                    // refers to the unit being serialized.
                    this._CurrentControlUnit = c;
                    this.WriteControlUnit(c, false);
                }
                this.WriteTexts(this._Doc.Texts, string.Empty);
            }
        }

        /// <summary>
        /// Writes one control unit. Document history is omitted, and `WriteControlUnit` receives
        /// `true` instead of `false`. The CUID bitmap still reflects every unit in the document,
        /// not only `C`.
        /// </summary>
        public void Write(IDocument doc, Stream S, ControlUnit C)
        {
            this._CurrentControlUnit = C;
            this._Doc = doc;            
            using (this._SW = new StreamWriter(S, Encoding.Unicode))
            {
                this.WriteVersion();
                this.WriteSiteIdentifier();
                this.WriteCUIds();
                this.WriteConvention();
                this.WriteAlgorithms();
                this.WriteOutputSignalPeriods();
                this.WriteTimeChannels();
                this.WriteExternalTimeChannels(string.Empty);
                this.WriteExternalFaults(string.Empty);
                this.WriteNationalHolidays();
                this.WriteSystem();
                this.WriteControlUnit(C, true);
            }
        }

        /// <summary>
        /// Linear scan over all control units. `WriteCUIds` calls it once for each id from 0 to 29.
        /// </summary>
        private bool ControlUnitIdExist(uint Id)
        {
            foreach (ControlUnit cu in this._Doc.ControlUnits)
            {
                if (cu.Id == Id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes a tab followed by 30 digits. Position i is "1" when some control unit has `Id` i.
        /// For example, units with ids 0 and 2 produce "101" followed by 27 zeros. Ids of 30 or
        /// above are not represented.
        /// </summary>
        private void WriteCUIds()
        {
            this._SW.WriteLine("START CUID");
            this._SW.Write("\t");
            for (uint i = 0; i < 30; i++)
            {
                if (this.ControlUnitIdExist(i))
                {
                    this._SW.Write("1");
                }
                else
                {
                    this._SW.Write("0");
                }
            }
            this._SW.WriteLine();
            this._SW.WriteLine("END CUID");
        }

        public int VersionNumber
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Reads NAME, ID and GID keys until the ENDFANCONTROL marker, ignoring any other keys. ID
        /// and GID share the local `id`, so the value must be copied out right after each key is
        /// read.
        /// </summary>
        private FanControl ReadFanControl(StreamReader R)
        {
            uint id = 0U;
            string name = string.Empty;
            FanControl ret = new FanControl();
            for (string[] pieces = this.NextLine(R); pieces != null && pieces.Length != 0 && !this.CheckEnd(pieces, "ENDFANCONTROL"); pieces = this.NextLine(R))
            {
                if (pieces[0] == "NAME")
                {
                    this.Assign(ref name, pieces);
                    ret.Name = name;
                }
                else if (pieces[0] == "ID")
                {
                    this.Assign(ref id, pieces);
                    ret.Id = id;
                }
                else if (pieces[0] == "GID")
                {
                    this.Assign(ref id, pieces);
                    // GID is narrowed from `uint` to `byte`, so only values 0–255 survive intact.
                    ret.GlobalFanControlId = (byte)id;
                }
            }
            return ret;
        }

        private void ReadFanControls(EBLObjectCollection<FanControl> F)
        {
            this.ReadFanControls(this.SR, F);
        }

        /// <summary>
        /// Only "START FANCONTROL" lines start a new fan control, and each one is read to its own
        /// end marker before being appended to `F`.
        /// </summary>
        private void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
        {            
            for (string[] pieces = this.NextLine(R); pieces != null && pieces.Length != 0 && !this.CheckEnd(pieces, "ENDFANCONTROLS"); pieces = this.NextLine(R))
            {
                if (pieces[0] == "START" && pieces[1] == "FANCONTROL")
                {
                    F.Add(this.ReadFanControl(R));
                }
            }
        }

        /// <summary>
        /// Emits the same key layout that `ReadFanControl` parses. The overload below is identical
        /// except that it writes to an explicit writer.
        /// </summary>
        private void WriteFanControl(FanControl F, string Indent)
        {
            this.SW.WriteLine(Indent + "START FANCONTROL");
            this.SW.WriteLine(Indent + "\tNAME " + F.Name);
            this.SW.WriteLine(Indent + "\tID " + F.Id.ToString());
            this.SW.WriteLine(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            this.SW.WriteLine(Indent + "END FANCONTROL");
        }

        private void WriteFanControl(StreamWriter W, FanControl F, string Indent)
        {
            W.WriteLine(Indent + "START FANCONTROL");
            W.WriteLine(Indent + "\tNAME " + F.Name);
            W.WriteLine(Indent + "\tID " + F.Id.ToString());
            W.WriteLine(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            W.WriteLine(Indent + "END FANCONTROL");
        }

        private void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
        {
            this.WriteFanControls(this.SW, F, Indent);
        }

        private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            W.WriteLine(Indent + "START FANCONTROLS");
            foreach (FanControl theFanControl in F.Items)
            {
                this.WriteFanControl(W, theFanControl, Indent + "\t");
            }            
            W.WriteLine(Indent + "END FANCONTROLS");
        }

        private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            this.SW.WriteLine(Indent + "START IOMATRIXBOARDS");
            foreach (IOMatrixBoard theIOMatrixBoard in B.Items)
            {
                this.WriteIOMatrixBoard(theIOMatrixBoard, Indent + "\t", this.SW);
            }
            this.SW.WriteLine(Indent + "END IOMATRIXBOARDS");
        }

        public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter W)
        {
            W.WriteLine(Indent + "START IOMATRIXBOARD");
            W.WriteLine(Indent + "\tNAME " + B.Name);
            W.WriteLine(Indent + "\tID " + B.Id.ToString());
            W.WriteLine(Indent + "\tLED " + B.LEDTestOnLastInput.ToString());
            W.WriteLine(Indent + "\tTYPE " + B.BoardType.ToString());
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric device = (IOMatrixBoardGeneric)B.Device;
                W.WriteLine(Indent + "\tO " + device.Outputs.Count.ToString());
                W.WriteLine(Indent + "\tI " + device.Inputs.Count.ToString());
                this.WriteOutputs(W, device.Outputs.Items.ToArray<Output>(), Indent + "\t");
                this.WriteInputs(W, device.Inputs.Items.ToArray<Input>(), Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl device = (IOMatrixBoardFanControl)B.Device;
                this.WriteFanControls(W, device.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                IOMatrixBoardZoneControl device = (IOMatrixBoardZoneControl)B.Device;
                W.WriteLine(Indent + "\tSTART ZONES");
                for (int i = 0; i < (int)this._Doc.Constants.MaxZonesInZoneControl; i++)
                {
                    W.WriteLine(Indent + "\t\t" + device.Zones[i].ToString());
                }
                W.WriteLine(Indent + "\tEND ZONES");                
            }
            W.WriteLine(Indent + "END IOMATRIXBOARD");
        }

        /// <summary>
        /// TYPE is written before any child block, and the casts of `ret.Device` below depend on
        /// the device's runtime type matching the block being read. A block that appears before its
        /// count line sees a count of 0 and gets empty arrays. When `fAddChildren` is true, every
        /// input and output read is registered with the document before the caller registers the
        /// board itself.
        /// </summary>
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, Loop theLoop, bool fAddChildren)
        {
            var ret = new IOMatrixBoard("", 0, theLoop);
            int outputCount = 0;
            int inputCount = 0;
            string name = string.Empty;
            uint id = 0U;
            bool ledTest = false;

            for (string[] pieces = this.NextLine(R); pieces != null && pieces.Length > 0 && !this.CheckEnd(pieces, "ENDIOMATRIXBOARD"); pieces = this.NextLine(R))
            {
                if (pieces[0] == "NAME")
                {
                    this.Assign(ref name, pieces);
                    ret.Name = name;
                }
                else if (pieces[0] == "ID")
                {
                    this.Assign(ref id, pieces);
                    ret.Id = id;
                }
                else if (pieces[0] == "LED")
                {
                    this.Assign(ref ledTest, pieces);
                    ret.LEDTestOnLastInput = ledTest;
                }
                else if (pieces[0] == "TYPE")
                {
                    // `Enum.Parse` throws `ArgumentException` if the stored type name does not
                    // match an `eBoardType` member.
                    ret.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), pieces[1]);
                }
                else if (pieces[0] == "I")
                {
                    this.Assign(ref inputCount, pieces);
                }
                else if (pieces[0] == "O")
                {
                    this.Assign(ref outputCount, pieces);
                }
                else if (pieces[0] == "START")
                {
                    if (pieces[1] == "INPUTS")
                    {
                        IOMatrixBoardGeneric device = (IOMatrixBoardGeneric)ret.Device;
                        // Inputs are created with the board as parent and added to the device's
                        // `Inputs` collection before `ReadInputs` fills in their contents.
                        Input[] newInputs = new Input[inputCount];
                        for (int i = 0; i < inputCount; i++)
                        {
                            newInputs[i] = new Input { Parent = (EBLObject)ret };
                            device.Inputs.Add(newInputs[i]);
                        }
                        this.ReadInputs(R, newInputs, fAddChildren);
                        if (fAddChildren)
                        {
                            foreach (Input newInput in newInputs)
                            {
                                this._Doc.AddSerializing((object)this, (EBLObject)newInput);
                            }
                        }
                    }
                    else if (pieces[1] == "OUTPUTS")
                    {
                        IOMatrixBoardGeneric device = (IOMatrixBoardGeneric)ret.Device;
                        // Outputs are pre-created as `RelayOutput` objects with the board as
                        // parent, then populated by `ReadOutputs` in array order.
                        Output[] newOutputs = new Output[outputCount];
                        for (int i = 0; i < outputCount; i++)
                        {
                            newOutputs[i] = new RelayOutput { Parent = (EBLObject)ret };                            
                        }
                        this.ReadOutputs(R, newOutputs);
                        if (fAddChildren)
                        {
                            foreach (Output newOutput in newOutputs)
                            {
                                this._Doc.AddSerializing((object)this, (EBLObject)newOutput);
                            }
                        }
                    }
                    else if (pieces[1] == "FANCONTROLS")
                    {
                        this.ReadFanControls(R, ((IOMatrixBoardFanControl)ret.Device).FanControls);
                        // Fan controls are read without a parent, so the parent is set to the
                        // board afterwards.
                        foreach (FanControl fanControl in ((IOMatrixBoardFanControl)ret.Device).FanControls.Items)
                        {
                            fanControl.Parent = (EBLObject)ret;
                        }
                    }
                    else if (pieces[1] == "ZONES")
                    {
                        IOMatrixBoardZoneControl device = (IOMatrixBoardZoneControl)ret.Device;
                        // Exactly `MaxZonesInZoneControl` lines are read, mirroring the writer.
                        // `uint.Parse` throws on a non-numeric first token, and there is no END
                        // ZONES check here, so that line is consumed by the outer loop.
                        for (int i = 0; i < this._Doc.Constants.MaxZonesInZoneControl; i++)
                        {
                            pieces = NextLine(R);
                            device.Zones[i] = uint.Parse(pieces[0]);
                        }                      
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Each board is read with `fAddChildren` true, so its inputs and outputs are registered
        /// during the read and the board itself is registered right after.
        /// </summary>
        private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, Loop theLoop)
        {            
            for (string[] pieces = this.NextLine(); pieces != null && pieces.Length != 0 && !this.CheckEnd(pieces, "ENDIOMATRIXBOARDS"); pieces = this.NextLine())
            {
                if (pieces[0] == "START" && pieces[1] == "IOMATRIXBOARD")
                {
                    IOMatrixBoard fsiom = this.ReadIOMatrixBoard(this._Doc, this.SR, theLoop, true);
                    this._Doc.AddSerializing((object)this, (EBLObject)fsiom);
                }
            }
        }

        /// <summary>
        /// Identifies this serializer as handling the `SystemG3` document type. `VersionNumber`
        /// above reports 1.
        /// </summary>
        public eDocumentType DocumentType
        {
            get
            {
                return eDocumentType.SystemG3;
            }
        }
    }
}
