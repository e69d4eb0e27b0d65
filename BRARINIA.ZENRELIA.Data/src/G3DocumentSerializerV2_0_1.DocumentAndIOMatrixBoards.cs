/*
 * Reads and writes a fire alarm document as Unicode text, where each section is framed by "START
 * name" and "END name" lines and each field is a keyword followed by its value, with tabs marking
 * nesting depth. ReadFromBackup walks the top-level sections. Shared sections are read only for
 * the first control unit and skipped otherwise, while every control-unit section is read and added
 * to the document. The two Write overloads emit the shared sections in a fixed order, then either
 * every control unit plus the texts, or one control unit. Reader, writer, document and current
 * control unit are held in fields shared across this partial class, so each entry point sets them
 * before calling the helpers. IO matrix boards, fan controls and webserver units are handled here
 * as nested blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Version 2.0.1
    /// </summary>
    public partial class G3DocumentSerializerV2_0_1 : IDocumentSerializer
    {
        
        /// <summary>
        /// When true, ReadWebserverUnit derives the companion ".eblweb" file name and loads that
        /// file. It starts true and is not changed in the code shown here.
        /// </summary>
        private bool _fEBLWin = true;

        /// <summary>
        /// Dispatches on each "START name" header. When fFirstControlUnit is false, every section
        /// except EBLG3CONTROLUNIT is skipped to its END line, so repeated backups add control
        /// units without overwriting shared data.
        /// </summary>
        public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit)
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;
            using (_SR = new StreamReader(S,Encoding.Unicode))
            {
                string[] theLine;
                // The first line is read and discarded.
                SR.ReadLine();

                // If the second line is already a START header, there is no site identifier and
                // the line is split directly. Otherwise it is parsed as a Guid, which throws
                // FormatException when invalid, and the following line becomes the first header.
                var sLine = SR.ReadLine();
                if (sLine.StartsWith("START"))
                {
                    // Splits into at most two tokens on space or tab, so "START EBLG3CONTROLUNIT"
                    // gives ["START", "EBLG3CONTROLUNIT"].
                    theLine = sLine.Split(new char[] { ' ', '\t' }, 2);
                }
                else
                {
                    doc.SiteIdentifier = new Guid(sLine);
                    theLine = NextLine();
                }
                // Reading stops at end of input (null) or at a line with fewer than two tokens. A
                // header with an unrecognised name falls through, and reading continues with the
                // next line.
                while ((theLine != null)&&(theLine.Length>1))
                {
                    if(theLine[0] == "START")
                    {
                        if(theLine[1] == "DOCUMENTHISTORY")
                        {
                            if (fFirstControlUnit)
                                ReadDocumentHistory();
                            else
                                SkipToEND("DOCUMENTHISTORY");
                        }
                        else if (theLine[1] == "CUID")
                        {
                            if (fFirstControlUnit)
                                ReadCUId();
                            else
                                SkipToEND("CUID");
                        }
                        else if(theLine[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit)
                                ReadConvention();
                            else
                                SkipToEND("CONVENTION");
                        }
                        else if(theLine[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit)
                                ReadAlgorithms();
                            else
                                SkipToEND("ALGORITHMS");
                        }
                        else if(theLine[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit)
                                ReadOutputSignalPeriods();
                            else
                                SkipToEND("OUTPUTSIGNALPERIODS");
                        }
                        else if(theLine[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit)
                                ReadSystem();
                            else
                                SkipToEND("SYSTEM");
                        }
                        else if(theLine[1] == "EBLG3CONTROLUNIT")
                        {
                            // Each control-unit section starts from a blank unit with an empty
                            // name and Id 0, which ReadControlUnit fills before the unit is
                            // registered.
                            _CurrentControlUnit = new G3ControlUnit("", 0, _System);
                            ReadControlUnit();
                            _Doc.AddSerializing(this, (EBLObject)_CurrentControlUnit );
                            // For each interlocking combination, the Id cast to int serves as the
                            // interlocking index used to find the matching input and output within
                            // this control unit.
                            foreach (InterlockingCombination ic in _CurrentControlUnit.InterlockingCombinations)
                            {
                                ic.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)ic.Id);
                                ic.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)ic.Id);
                            }
                        } 
                        else if (theLine[1] == "TEXTS")
                        {
                            if (fFirstControlUnit)
                            {
                                // The existing records are cleared first, so the backup's texts
                                // replace the document's texts instead of being appended to them.
                                _Doc.Texts.Records.Clear();
                                ReadTexts(_Doc.Texts);
                            }
                            else
                                SkipToEND("TEXTS");
                        }
                        else if(theLine[1] == "TIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadTimeChannels();
                            else
                                SkipToEND("TIMECHANNELS");
                        }
                        else if (theLine[1] == "NATIONALHOLIDAYS")
                        {
                            if (fFirstControlUnit)
                                ReadNationalHolidays();
                            else
                                SkipToEND("NATIONALHOLIDAYS");
                        }
                        else if (theLine[1] == "EXTERNALFAULTS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalFaults();
                            else
                                SkipToEND("EXTERNALFAULTS");
                        }
                        else if (theLine[1] == "TECHNICALWARNINGS")
                        {
                            if (fFirstControlUnit)
                                ReadTechnicalWarnings();
                            else
                                SkipToEND("TECHNICALWARNINGS");
                        }
                        else if (theLine[1] == "EXTERNALTIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalTimeChannels();
                            else
                                SkipToEND("EXTERNALTIMECHANNELS");
                        }
                    }
                    theLine = NextLine();
                }
            }
            // Clears the modified flag so a freshly loaded document does not appear to have
            // unsaved changes.
            _Doc.Modified = false;
        }


        /// <summary>
        /// For each control unit, every selection entry whose Id matches a control unit in the
        /// document is replaced by a new entry built from that unit, and entries with no match are
        /// dropped. Clear followed by AddRange refills the same collection instance, which also
        /// stays the Parent of the new entries.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            foreach (ControlUnit cu in _Doc.ControlUnits)
            {
                SelectiveAlarmPresentationControlUnitCollection newColl = new SelectiveAlarmPresentationControlUnitCollection();
                foreach (AlarmPresentationSelectedControlUnit apscu in cu.SelectiveAlarmPresentationControlUnits)
                {
                    ControlUnit cuPresent = _Doc.FindControlUnit(apscu.Id);
                    if (cuPresent != null)
                    {
                        AlarmPresentationSelectedControlUnit newApscu = new AlarmPresentationSelectedControlUnit(cuPresent);
                        newApscu.Parent = cu.SelectiveAlarmPresentationControlUnits;
                        newColl.Add(newApscu);
                    }
                }
                cu.SelectiveAlarmPresentationControlUnits.Clear();
                cu.SelectiveAlarmPresentationControlUnits.AddRange(newColl.ToArray());
            }
        }

        /// <summary>
        /// Reads the line written by WriteCUIds and maps each of its first 30 characters to a flag:
        /// '0' gives false and any other character gives true. For example, "1010..." marks ids 0
        /// and 2 as present. Trim removes the leading tab. A line shorter than 30 characters throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void ReadCUId()
        {
            DocumentG3 D = (DocumentG3)_Doc;
            var sLine = _SR.ReadLine().Trim();
            for (int i = 0; i < 30; i++)
            {
                if (sLine[i] == '0')
                    D.CUId[i] = false;
                else
                    D.CUId[i] = true;
            }
            // Consumes the "END CUID" line; its content is not checked.
            sLine = _SR.ReadLine();
        }

        /// <summary>
        /// Full save. The section order here matches the headers ReadFromBackup recognises, and the
        /// texts follow all control units.
        /// </summary>
        public void Write(IDocument doc, Stream S)
        {
            _Doc = doc;
            using (_SW = new StreamWriter(S, Encoding.Unicode)) 
            {
                WriteVersion();
                WriteDocumentType();
                WriteSiteIdentifier();
                WriteCUIds();
                WriteDocumentHistory();
                WriteConvention();
                WriteAlgorithms();
                WriteOutputSignalPeriods();
                WriteTimeChannels();
                WriteExternalTimeChannels(string.Empty);
                WriteExternalFaults(string.Empty);
                WriteTechnicalWarnings(string.Empty);
                WriteNationalHolidays();
                WriteSystem();

                foreach (var cu in _Doc.ControlUnits)
                {
                    // The unit being written is kept in the shared field for the duration of its
                    // WriteControlUnit call.
                    _CurrentControlUnit = cu;
                    WriteControlUnit(cu, false);
                }
                WriteTexts(_Doc.Texts, string.Empty);
            }
        }

        /// <summary>
        /// Single-unit save. It omits the document type, document history and texts, and writes
        /// only C with the flag set to true. The CUID bitmap still covers every control unit in the
        /// document.
        /// </summary>
        public void Write(IDocument doc, Stream S, ControlUnit C)
        {
            _CurrentControlUnit = C;
            _Doc = doc;
            using (_SW = new StreamWriter(S, Encoding.Unicode)) 
            {
                WriteVersion();
                WriteSiteIdentifier();
                WriteCUIds();
                WriteConvention();
                WriteAlgorithms();
                WriteOutputSignalPeriods();
                WriteTimeChannels();
                WriteExternalTimeChannels(string.Empty);
                WriteExternalFaults(string.Empty);
                WriteTechnicalWarnings(string.Empty);
                WriteNationalHolidays();
                WriteSystem();
                WriteControlUnit(C, true);
            }
        }
        /// <summary>
        /// Linear scan of the document's control units. It returns false on an empty list.
        /// </summary>
        private bool ControlUnitIdExist(uint Id)
        {
            foreach (ControlUnit cu in _Doc.ControlUnits)
                if (cu.Id == Id)
                    return true;
            return false;
        }

        /// <summary>
        /// Writes one '1' or '0' per id from 0 to 29, so units with ids 0 and 2 produce
        /// "101000000000000000000000000000". Ids of 30 and above are not represented in the bitmap.
        /// </summary>
        private void WriteCUIds()
        {
            _SW.WriteLine("START CUID");
            _SW.Write("\t");
            for (uint i = 0; i < 30; i++)
            {
                if (ControlUnitIdExist(i))
                    _SW.Write("1");
                else
                    _SW.Write("0");
            }
            _SW.WriteLine();
            _SW.WriteLine("END CUID");
        }
        /// <summary>
        /// This serializer reports version number 1.
        /// </summary>
        public int VersionNumber { get { return 1; } }

        /// <summary>
        /// Reads keyword lines until "END FANCONTROL"; unknown keywords are ignored. One uint
        /// buffer is reused for ID, GID and SGID. GID is narrowed to byte and SGID to ushort, so in
        /// an unchecked context a GID of 300 becomes 44.
        /// </summary>
        private FanControl ReadFanControl(StreamReader R)
        {
            uint Offset = 0;
            string s1 = string.Empty;
            FanControl fc = new FanControl();
            string[] L = NextLine(R);
            while ((L != null) && (L.Length > 0) && (!CheckEnd(L, "FANCONTROL")))
            {
                if (L[0] == "NAME")
                {
                    Assign(ref s1, L);
                    fc.Name = s1;
                }
                else if (L[0] == "ID")
                {
                    Assign(ref Offset, L);
                    fc.Id = Offset;
                }
                else if (L[0] == "GID")
                {
                    Assign(ref Offset, L);
                    fc.GlobalFanControlId = (byte)Offset;
                }
                else if(L[0] == "SGID")
                {
                    Assign(ref Offset, L);
                    fc.SystemGlobalFanControlId = (ushort)Offset;
                }
                L = NextLine(R);
            }
            return fc;
        }

        /// <summary>
        /// Delegates to the reader overload using SR.
        /// </summary>
        private void ReadFanControls(EBLObjectCollection<FanControl> F)
        {
            ReadFanControls(SR, F);
        }

        /// <summary>
        /// Only nested "START FANCONTROL" blocks create entries, and each entry is appended to F in
        /// file order. Reading stops at "END FANCONTROLS" or at end of input.
        /// </summary>
        private void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
        {
           string[] L = NextLine(R);
            while ((L != null) && (L.Length > 0) && (!CheckEnd(L, "FANCONTROLS")))
            {
                if ((L[0] == "START") && (L[1] == "FANCONTROL"))
                {
                    F.Add(ReadFanControl(R));
                }
                L = NextLine(R);
            }
        }

        /// <summary>
        /// Writes to SW the same lines the StreamWriter overload writes, in the order
        /// ReadFanControl accepts them.
        /// </summary>
        private void WriteFanControl(FanControl F, string Indent)
        {
            SW.WriteLine(Indent + "START FANCONTROL");
            SW.WriteLine(Indent + "\tNAME " + F.Name);
            SW.WriteLine(Indent + "\tID " + F.Id.ToString());
            SW.WriteLine(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            SW.WriteLine(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());
            SW.WriteLine(Indent + "END FANCONTROL");
        }

        private void WriteFanControl(StreamWriter W, FanControl F, string Indent)
        {
            W.WriteLine(Indent + "START FANCONTROL");
            W.WriteLine(Indent + "\tNAME " + F.Name);
            W.WriteLine(Indent + "\tID " + F.Id.ToString());
            W.WriteLine(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            W.WriteLine(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());
            W.WriteLine(Indent + "END FANCONTROL");
        }

        private void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
        {
            WriteFanControls(SW, F, Indent);
        }

        /// <summary>
        /// Each fan control is indented one tab deeper than the enclosing FANCONTROLS block.
        /// </summary>
        private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            W.WriteLine(Indent + "START FANCONTROLS");
            foreach (FanControl f in F.Items)
            {
                WriteFanControl(W, f, Indent + "\t");
            }
            W.WriteLine(Indent + "END FANCONTROLS");
        }


        /// <summary>
        /// Writes each board to SW, nested one tab deeper inside the IOMATRIXBOARDS block.
        /// </summary>
        private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B,string Indent)
        {
            SW.WriteLine(Indent + "START IOMATRIXBOARDS");
            foreach (IOMatrixBoard iob in B.Items)
            {
                WriteIOMatrixBoard(iob, Indent + "\t", SW);
            }
            SW.WriteLine(Indent + "END IOMATRIXBOARDS");
        }

        public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter W)
        {
            W.WriteLine(Indent + "START IOMATRIXBOARD");
            W.WriteLine(Indent + "\tNAME " + B.Name);
            W.WriteLine(Indent + "\tID " + B.Id);
            W.WriteLine(Indent + "\tLED " + B.LEDTestOnLastInput);
            W.WriteLine(Indent + "\tTYPE " + B.BoardType);
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric gb = (IOMatrixBoardGeneric)B.Device;
                W.WriteLine(Indent + "\tO " + gb.Outputs.Count);
                W.WriteLine(Indent + "\tI " + gb.Inputs.Count);
                WriteOutputs(W, gb.Outputs.Items.ToArray(), Indent + "\t");
                WriteInputs(W, gb.Inputs.Items.ToArray(), Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl fb = (IOMatrixBoardFanControl)B.Device;
                WriteFanControls(W,fb.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                IOMatrixBoardZoneControl zc = (IOMatrixBoardZoneControl)B.Device;
                W.WriteLine(Indent + "\tSTART ZONES");
                // Writes exactly MaxZonesInZoneControl values, one per line. ReadIOMatrixBoard
                // reads back the same number of lines, so this constant must match when the file
                // is read.
                for(int i=0;i<_Doc.Constants.MaxZonesInZoneControl;++i)
                {
                    W.WriteLine(Indent + "\t\t" + zc.Zones[i].ToString());
                }
                W.WriteLine(Indent + "\tEND ZONES");
            }
            W.WriteLine(Indent + "END IOMATRIXBOARD");
        }

        /// <summary>
        /// Builds a board under the given loop. TYPE is parsed with Enum.Parse, which is
        /// case-sensitive and throws on an unknown name. The nested handlers cast o.Device to the
        /// class for the board's type, so they depend on the TYPE line that WriteIOMatrixBoard
        /// emits first.
        /// </summary>
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, Loop parent, bool fAddChildren)
        {
            IOMatrixBoard o = new IOMatrixBoard("", 0, parent);
            int nbrOfOutputs = 0;
            int nbrOfInputs = 0;
            string sTemp = string.Empty;
            uint uiNumber = 0;
            bool fLED = false;
            string[] L = NextLine(R);
            while ((L != null) && (L.Length > 0) && (!CheckEnd(L, "IOMATRIXBOARD")))
            {
                if (L[0] == "NAME")
                {
                    Assign(ref sTemp, L);
                    o.Name = sTemp;
                }
                else if (L[0] == "ID")
                {
                    Assign(ref uiNumber, L);
                    o.Id = uiNumber;
                }
                else if (L[0] == "LED")
                {
                    Assign(ref fLED, L);
                    o.LEDTestOnLastInput = fLED;
                }
                else if (L[0] == "TYPE")
                {
                    o.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), L[1]);
                }
                else if (L[0] == "I")
                {
                    Assign(ref nbrOfInputs, L);
                }
                else if (L[0] == "O")
                {
                    Assign(ref nbrOfOutputs, L);
                }
                else if (L[0] == "START")
                {
                    if (L[1] == "INPUTS")
                    {
                        IOMatrixBoardGeneric iob = (IOMatrixBoardGeneric)o.Device;
                        // Input slots are created, parented to the board and added to its Inputs
                        // before ReadInputs fills them. fAddChildren is passed on and also decides
                        // whether each input is registered with the document.
                        Input[] I = new Input[nbrOfInputs];
                        for (int i = 0; i < nbrOfInputs; i++)
                        {
                            I[i] = new Input();
                            I[i].Parent = o;
                            iob.Inputs.Add(I[i]);
                        }
                        ReadInputs(R, I, fAddChildren);
                        if (fAddChildren)
                            foreach (Input i in I)
                                _Doc.AddSerializing(this, i);
                    }
                    else if (L[1] == "OUTPUTS")
                    {
                        IOMatrixBoardGeneric iob = (IOMatrixBoardGeneric)o.Device;
                        // Each output slot is pre-created as a RelayOutput with the board as its
                        // parent, and ReadOutputs then fills the array. If fAddChildren is true,
                        // each output is registered.
                        Output[] Output = new Output[nbrOfOutputs];
                        for (int i = 0; i < nbrOfOutputs; i++)
                        {
                            Output[i] = new RelayOutput();
                            Output[i].Parent = o;
                        }
                        ReadOutputs(R, Output);
                        if (fAddChildren)
                        {
                            foreach (Output i in Output)
                            {
                                _Doc.AddSerializing(this, i);
                            }
                        }
                    }
                    else if (L[1] == "FANCONTROLS")
                    {
                        ReadFanControls(R, ((IOMatrixBoardFanControl)o.Device).FanControls);
                        // Fan controls read from the file get the board as their Parent.
                        foreach (FanControl i in ((IOMatrixBoardFanControl)o.Device).FanControls.Items)
                            i.Parent = o;
                    }
                    else if(L[1] == "ZONES")
                    {
                        IOMatrixBoardZoneControl iZoneControl = (IOMatrixBoardZoneControl)o.Device;
                        // Reads one line per zone and parses its first token as uint. The "END
                        // ZONES" line that follows is then read by the outer loop and ignored,
                        // because its first token is not START.
                        for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; ++i)
                        {
                            L = NextLine(R);
                            iZoneControl.Zones[i] = uint.Parse(L[0]);
                        }
                    }
                }
                L = NextLine(R);
            }
            return o;
        }

        /// <summary>
        /// Reads every board block from SR under theLoop and registers each one with _Doc. Passing
        /// true also registers each board's inputs and outputs.
        /// </summary>
        private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard>IOMatrixBoards, Loop theLoop)
        {
            string[] L = NextLine();
            while ((L!=null)&&(L.Length>0)&&(!CheckEnd(L,"IOMATRIXBOARDS")))
            {
                if((L[0] == "START")&&(L[1] == "IOMATRIXBOARD"))
                {
                    IOMatrixBoard b = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                    _Doc.AddSerializing(this, b);
                }
                L = NextLine();
            }
        }

        /// <summary>
        /// Across all control units and loops, sets each MIO3361ForFanControl unit's FanControl by
        /// looking up its system-global fan control id in the document. The links reflect the fan
        /// controls present in the document when this is called.
        /// </summary>
        public void UpdateFanControlForMIO3361FC()
        {
            foreach(ControlUnit cu in _Doc.ControlUnits)
                foreach(Loop l in cu.Loops)
                    foreach(LoopUnit lu in l.LoopUnits)
                        if((lu is MIO3361ForFanControl))
                            (lu as MIO3361ForFanControl).FanControl = _Doc.FindFanControlWithSystemGlobalId((lu as MIO3361ForFanControl).FanControlSystemGlobalId);
        }

        /// <summary>
        /// One string buffer is shared by NAME and HID, and one uint buffer holds ID. The unit's
        /// parent is the current control unit set by the caller.
        /// </summary>
        private WebserverUnit ReadWebserverUnit()
        {
            WebserverUnit WU = new WebserverUnit("", 0, this._CurrentControlUnit);
            uint uiTemp = 0;
            string sTemp = string.Empty;
            string[] L = NextLine();
            while ((L != null) && (L.Length > 0) && (!CheckEnd(L, "WEBSERVERUNIT")))
            {
                if (L[0] == "NAME")
                {
                    Assign(ref sTemp, L);
                    WU.Name = sTemp;
                }
                else if (L[0] == "ID")
                {
                    Assign(ref uiTemp, L);
                    WU.Id = uiTemp;
                }
                else if (L[0] == "HID")
                {
                    Assign(ref sTemp, L);
                    WU.HardwareId = sTemp;
                }
                L = NextLine();
            }
            if (this._fEBLWin)
            {
                // An empty hardware id is replaced by "000000" in the companion file name.
                string ID = WU.HardwareId;
                if (ID == string.Empty)
                    ID = "000000";
                // The last three characters of FilePath are dropped before the id, "CU" and the
                // two-digit parent id are appended. For example, FilePath "site.ebl" with an empty
                // hardware id and parent id 3 gives "site.000000CU03.eblweb". WU.ReadWebserverUnit
                // is called even when FilePath is empty and no file name was set here.
                if(_Doc.FilePath.Length>0)
                    WU.FileName = string.Format("{0}{1}CU{2:00}.eblweb", _Doc.FilePath.Substring(0, _Doc.FilePath.Length - 3), ID, WU.ParentControlUnit.Id);
                WU.ReadWebserverUnit();
            }
            return WU;
        }

        /// <summary>
        /// Writes the block, then writes the companion file only if the document file already
        /// exists and has a non-empty name. The path is built from the directory and the name
        /// without its extension, so "dir\\a.ebl" with hardware id "12AB" and parent id 7 gives
        /// "dir\\a.12ABCU07.eblweb", matching the name ReadWebserverUnit builds.
        /// </summary>
        private void WriteWebserverUnit(WebserverUnit WU, string Indent)
        {
            _SW.WriteLine(Indent + "START WEBSERVERUNIT");
            _SW.WriteLine(Indent + "\tNAME " + WU.Name);
            _SW.WriteLine(Indent + "\tID " + WU.Id.ToString());
            _SW.WriteLine(Indent + "\tHID " + WU.HardwareId);
            _SW.WriteLine(Indent + "END WEBSERVERUNIT");
            if (File.Exists(_Doc.FilePath))
            {
                string fileName = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string path = Path.GetDirectoryName(_Doc.FilePath);
                if (fileName != string.Empty)
                {
                    string ID = WU.HardwareId;
                    if (ID == string.Empty)
                        ID = "000000";
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", string.Format("{0}\\{1}", path, fileName), ID, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }
        /// <summary>
        /// Documents handled by this serializer are always of type SystemG3.
        /// </summary>
        public eDocumentType DocumentType => eDocumentType.SystemG3;
    }
}
