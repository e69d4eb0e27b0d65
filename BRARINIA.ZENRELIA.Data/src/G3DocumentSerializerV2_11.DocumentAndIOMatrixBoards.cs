/*
 * Reads and writes the text form of a G3 fire-alarm document, one keyword-tagged line per value,
 * with named sections framed by START and END lines. Write emits the system-wide sections, then
 * each control unit, then an MD5 hex line computed over Globals.AllWrite. ReadFromBackup walks
 * START lines and dispatches each section by name; the shared sections are loaded only when
 * fFirstControlUnit is set. Nested readers for IO matrix boards, fan controls, webserver units and
 * gateways consume lines from the shared reader until their own END tag. Webserver and gateway
 * entries also load or save a companion .eblweb file named after the document path.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Data;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Common;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_11 : IDocumentSerializer
    {
        readonly string HausAlarm = "HAUSALARM";

        /// <summary>
        /// When true, the webserver and gateway readers also build the companion file name and load
        /// that file after parsing the entry.
        /// </summary>
        private bool _fEBLWin = true;

        /// <summary>
        /// Dumps the collected read and write text into two temporary files and starts an external
        /// program with both quoted paths as arguments, so the two texts can be compared side by
        /// side. It returns at once if either buffer is null.
        /// </summary>
        private void DebugGlobals()
        {
            if (Globals.AllRead == null || Globals.AllWrite == null) return;
            string sRead = Globals.AllRead.ToString();
            string sWrite = Globals.AllWrite.ToString();

            string tempFileRead = Path.GetTempFileName();
            string tempFileWrite = Path.GetTempFileName();

            FileStream oRead = File.OpenWrite(tempFileRead);
            FileStream oWrite = File.OpenWrite(tempFileWrite);
            StreamWriter oW1 = new StreamWriter(oRead);
            oW1.Write(sRead);
            oW1.Close();
            StreamWriter oW2 = new StreamWriter(oWrite);
            oW2.Write(sWrite);
            oW2.Close();

            Tools.LaunchProcess(@"C:\Program Files\WinMerge2011\WinMergeU.exe", "\"" + tempFileRead + "\" \"" + tempFileWrite + "\"");
            
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here and throws ArgumentException if the first token is not
        /// an eDocumentType name.
        /// </summary>
        private void ReadDocumentType()
        {
            string[] S = NextLine();
            _Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), S[0]);
        }

        #region Version 3 - Read Backup

        /// <summary>
        /// The first three lines must come in the order that WriteSystem writes them: version,
        /// document type and site GUID. After that, sections are found by their START name in any
        /// order.
        /// </summary>
        public void ReadFromBackup(IDocument doc, Stream S, Boolean fFirstControlUnit)
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;

            using (_SR = new StreamReader(S, System.Text.Encoding.Unicode))
            {
                string[] l = null;

                // read version number
                RL();

                // read document type
                ReadDocumentType();

                // read site id
                string sId = RL();
                // new Guid throws FormatException if the line is not a valid GUID string.
                doc.SiteIdentifier = new Guid(sId);

                // entry point routine
                for (l = NextLine(); l != null && l.Length > 1; l = NextLine())
                {
                    if (l[0] != "START")
                        continue;

                    // read document section
                    if (l[1] == "DOCUMENTHISTORY")
                    {
                        // The shared sections belong to the whole document, so only the first
                        // control unit's backup fills them. Later backups skip to the matching END
                        // line so that the section's lines are not read as new sections.
                        if (fFirstControlUnit)
                            ReadDocumentHistory();
                        else
                            SkipToEND("DOCUMENTHISTORY"); // skip to end of document history
                    }
                    // read CUIds section
                    else if (l[1] == "CUID")
                    {
                        if (fFirstControlUnit)
                            ReadCUId();
                        else
                            SkipToEND("CUID");
                    }
                    else if (l[1] == "CONVENTION")
                    {
                        if (fFirstControlUnit)
                            ReadConvention();
                        else
                            SkipToEND("CONVENTION");
                    }
                    else if (l[1] == "ZONES")
                        ReadZones();
                    else if (l[1] == "ALGORITHMS")
                    {
                        if (fFirstControlUnit)
                            ReadAlgorithms();
                        else
                            SkipToEND("ALGORITHMS");
                    }
                    else if (l[1] == "OUTPUTSIGNALPERIODS")
                    {
                        if (fFirstControlUnit)
                            ReadOutputSignalPeriods();
                        else
                            SkipToEND("OUTPUTSIGNALPERIODS");
                    }
                    else if (l[1] == "SYSTEM")
                    {
                        if (fFirstControlUnit)
                            this.ReadSystem();
                        else
                            SkipToEND("SYSTEM");
                    }
                    else if (l[1] == "EBLG3CONTROLUNIT")
                    {
                        // _CurrentControlUnit must be set before ReadControlUnit runs, because
                        // nested readers such as ReadWebserverUnit take it as their parent. The
                        // empty name and id 0 are placeholders that the section's own lines
                        // overwrite.
                        _CurrentControlUnit = new G3ControlUnit(String.Empty, 0, _System);
                        ReadControlUnit();
                        doc.AddSerializing(this, _CurrentControlUnit);
                    }
                    else if (l[1] == "EBLG3CONTROLUNIT_V25")
                    {
                        // The _V25 tag selects the control-unit class with the MB5012 variant. The
                        // rest of the handling matches the plain tag.
                        _CurrentControlUnit = new G3ControlUnitWithMB5012(String.Empty, 0, _System);
                        ReadControlUnit();
                        doc.AddSerializing(this, _CurrentControlUnit);
                    }
                    else if (l[1] == "TEXTS")
                    {
                        if (fFirstControlUnit)
                        {
                            // Existing records are cleared first, so the backup's texts replace
                            // the current ones instead of being added to them.
                            _Doc.Texts.Records.Clear();
                            ReadTexts(_Doc.Texts);
                        }
                        else
                            SkipToEND("TEXTS");
                    }
                    else if (l[1] == "TIMECHANNELS")
                    {
                        if (fFirstControlUnit)
                            ReadTimeChannels();
                        else
                            SkipToEND("TIMECHANNELS");
                    }
                    else if (l[1] == "NATIONALHOLIDAYS")
                    {
                        if (fFirstControlUnit)
                            ReadNationalHolidays();
                        else
                            SkipToEND("NATIONALHOLIDAYS");
                    }
                    else if (l[1] == "EXTERNALFAULTS")
                    {
                        if (fFirstControlUnit)
                            ReadExternalFaults();
                        else
                            SkipToEND("EXTERNALFAULTS");
                    }
                    else if (l[1] == "TECHNICALWARNINGS")
                    {
                        if (fFirstControlUnit)
                            ReadTechnicalWarnings();
                        else
                            SkipToEND("TECHNICALWARNINGS");
                    }
                    else if (l[1] == "EXTERNALTIMECHANNELS")
                    {
                        if (fFirstControlUnit)
                            ReadExternalTimeChannels();
                        else
                            SkipToEND("EXTERNALTIMECHANNELS");
                    }
                }
            }

            // The load counts as an unmodified state, so the flag is reset after all sections are
            // in.
            _Doc.Modified = false;

        }
        #endregion

        #region Read/Write CUIds
        /// <summary>
        /// Parses the line written by WriteCUIds: 30 characters, one per control-unit id from 0 to
        /// 29. '0' clears the flag and any other character sets it. Trim removes the leading tab.
        /// For example, "110000…" sets CUId[0] and CUId[1] only. A line shorter than 30 characters
        /// throws IndexOutOfRangeException.
        /// </summary>
        private void ReadCUId()
        {
            DocumentG3 doc = (DocumentG3)_Doc;
            string s = RL().Trim();
            for (int ii = 0; ii < 30; ii++)
            {
                if (s[ii] == '0')
                    doc.CUId[ii] = false;
                else
                    doc.CUId[ii] = true;
            }

            // Consumes the END CUID line, so the caller's loop resumes after the section.
            s = RL();

        }


        /// <summary>
        /// Encoding.ASCII turns each non-ASCII character into '?', so strings that differ only in
        /// such characters give the same hash. The 16 hash bytes become 32 uppercase hex digits;
        /// for example, byte 0x0A is written as "0A".
        /// </summary>
        public string CalculateMD5Hash(string input)
        {

            // step 1, calculate MD5 hash from input
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        #endregion



        private void WriteOneControlUnit(ControlUnit C, bool fForBackup = false)
        {
            // Set before writing so that helpers which use the current control unit see the one
            // being written.
            _CurrentControlUnit = C;
            WriteControlUnit(C,fForBackup);

        }

        /// <summary>
        /// Writes the system-wide sections in the order the readers expect: version, document type
        /// and site id first, then the named sections. When fForBackup is true, the texts section
        /// is left out.
        /// </summary>
        private void WriteSystem(bool fForBackup = false)
        {
            WriteVersion();
            // write document type
            WriteDocumentType();

            // write document id
            WriteSiteIdentifier();

            WriteCUIds();

            WriteDocumentHistory();

            WriteConvention();

            WriteZones();
            WriteAlgorithms();
            WriteOutputSignalPeriods();
            WriteTimeChannels();
            WriteExternalTimeChannels(string.Empty);
            WriteExternalFaults(string.Empty);
            WriteFanPhaseFaults(string.Empty);
            WriteTechnicalWarnings(string.Empty);
            WriteNationalHolidays();
            WriteSystemData();
            if (!fForBackup)
            {
                WriteTexts(_Doc.Texts,string.Empty);
            }
        }

        public void Write(IDocument doc, Stream S)
        {

            _Doc = doc;

            // The buffer is replaced before anything is written. The hash line at the end
            // therefore reflects only what Globals.AllWrite holds after this call's system and
            // control-unit sections, not text from an earlier write.
            Globals.AllWrite = new StringBuilder();
            using (_SW = new StreamWriter(S, System.Text.Encoding.Unicode))
            {

                WriteSystem();

                foreach (ControlUnit CU in _Doc.ControlUnits)
                {
                    WriteOneControlUnit(CU);
                }

                // The hash goes last, as a bare line after every section.
                _SW.WriteLine(CalculateMD5Hash(Globals.AllWrite.ToString()));

            }

        }

        /// <summary>
        /// Backup form for one control unit. It writes the system sections without texts, then only
        /// the given unit. It neither resets Globals.AllWrite nor appends a hash line.
        /// </summary>
        public void Write(IDocument doc, Stream S, ControlUnit C)
        {
            this._Doc = doc;
            using (_SW = new StreamWriter(S, System.Text.Encoding.Unicode))
            {

                WriteSystem(true);
                WriteOneControlUnit(C, true);
            }
        }

        #region Private methods

        /// <summary>
        /// Linear scan over all control units. WriteCUIds calls it once for each of the 30 ids, so
        /// the cost is 30 times the number of units.
        /// </summary>
        private bool ControlUnitIdExist(UInt32 Id)
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                if (CU.Id == Id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes a tab followed by 30 characters, '1' where a control unit with that id exists and
        /// '0' otherwise. Ids 30 and above are not represented. ReadCUId reads the same layout
        /// back.
        /// </summary>
        private void WriteCUIds()
        {
            WL("START CUID");
            W("\t");
            for (uint ii = 0; ii < 30; ii++)
            {
                if (ControlUnitIdExist(ii))
                    W("1");
                else
                    W("0");
            }
            WL();
            WL("END CUID");
        }

        public int VersionNumber {  get { return 1;}}

        #region Fan Control
        /// <summary>
        /// Reads key lines until END FANCONTROL. GID is cast to byte and SGID to UInt16, so larger
        /// parsed values keep only their low 8 or 16 bits; for example, a GID of 300 becomes 44.
        /// </summary>
        private FanControl ReadFanControl(StreamReader R)
        {
            UInt32 iVal = 0;
            string sVal = string.Empty;

            FanControl FC = new FanControl();

            for (string[] l = NextLine(R); l != null && l.Length > 0 && !CheckEnd(l, "FANCONTROL"); l = NextLine(R))
            {
                if (l[0] == "NAME")
                {
                    Assign(ref sVal, l);
                    FC.Name = sVal;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref iVal, l);
                    FC.Id = iVal;
                }
                else if (l[0] == "GID")
                {
                    Assign(ref iVal, l);
                    FC.GlobalFanControlId = (byte)iVal;
                }
                else if (l[0] == "SGID")
                {
                    Assign(ref iVal, l);
                    FC.SystemGlobalFanControlId = (UInt16)iVal;
                }
            }

            return FC;
        }

        /// <summary>
        /// Uses the serializer's own reader SR.
        /// </summary>
        private void ReadFanControls(EBLObjectCollection<BRARINIA.ZENRELIA.Data.Units.FanControl> F)
        {
            ReadFanControls(SR, F);
        }

        /// <summary>
        /// Collects each nested START FANCONTROL block into F until END FANCONTROLS. Other lines
        /// inside the section are ignored.
        /// </summary>
        private void ReadFanControls(StreamReader R, EBLObjectCollection<BRARINIA.ZENRELIA.Data.Units.FanControl> F)
        {
            for (string[] l = NextLine(R); l != null && l.Length > 0 && !CheckEnd(l, "FANCONTROLS"); l = NextLine(R))
            {
                if (l[0] == "START" && l[1] == "FANCONTROL")
                    F.Add(ReadFanControl(R));
            }
        }

        /// <summary>
        /// Writes the four keys that ReadFanControl parses, one tab deeper than the START and END
        /// lines.
        /// </summary>
        private void WriteFanControl(FanControl F, string Indent)
        {
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\tNAME " + F.Name);
            WL(Indent + "\tID " + F.Id.ToString());

            WL(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            WL(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());

            WL(Indent + "END FANCONTROL");
        }

        private void WriteFanControl(StreamWriter W, FanControl F, string Indent)
        {
            WL(Indent + "START FANCONTROL");
            WL(Indent + "\tNAME " + F.Name);
            WL(Indent + "\tID " + F.Id.ToString());

            WL(Indent + "\tGID " + F.GlobalFanControlId.ToString());
            WL(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());

            WL(Indent + "END FANCONTROL");
        }

        private void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
        {
            WriteFanControls(SW, F, Indent);
        }

        /// <summary>
        /// Each fan control is indented one tab further than the enclosing FANCONTROLS lines.
        /// </summary>
        private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            WL(Indent + "START FANCONTROLS");
            foreach (FanControl fc in F.Items)
            {
                WriteFanControl(W, fc, Indent + "\t");
            }
            WL(Indent + "END FANCONTROLS");
        }
        #endregion

        /// <summary>
        /// Each board is written one tab deeper inside the IOMATRIXBOARDS section.
        /// ReadIOMatrixBoards reads this section back.
        /// </summary>
        private void WriteIOMatrixBoards(EBLObjectCollection<BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard> B, string Indent)
        {
            WL(Indent + "START IOMATRIXBOARDS");
            foreach (BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard iom in B.Items)
            {
                WriteIOMatrixBoard(iom, Indent + "\t",SW);
            }
            WL(Indent + "END IOMATRIXBOARDS");
        }

        public void WriteIOMatrixBoard(BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard B, string Indent, StreamWriter W)
        {
            WL(Indent + "START IOMATRIXBOARD");
            WL(Indent + "\tNAME " + B.Name);
            WL(Indent + "\tID " + B.Id.ToString());
            WL(Indent + "\tLED " + B.LEDTestOnLastInput.ToString());
            WL(Indent + "\tTYPE " + B.BoardType.ToString());
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric gen = (IOMatrixBoardGeneric)B.Device;
                WL(Indent + "\tO " + gen.Outputs.Count.ToString());
                WL(Indent + "\tI " + gen.Inputs.Count.ToString());
                WriteOutputs(gen.Outputs.Items.ToArray(), Indent + "\t");
                WriteInputs(gen.Inputs.Items.ToArray(), Indent + "\t");

            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl fc = (IOMatrixBoardFanControl)B.Device;
                WriteFanControls(W, fc.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                IOMatrixBoardZoneControl zc = (IOMatrixBoardZoneControl)B.Device;
                WL(Indent + "\t" + "START ZONES");
                // The reader reads back exactly this many lines, so the count must match
                // _Doc.Constants.MaxZonesInZoneControl on both sides.
                for (int ii = 0; ii < _Doc.Constants.MaxZonesInZoneControl; ii++)
                {
                    WL(Indent + "\t\t" + zc.Zones[ii].ToString());
                }
                WL(Indent + "\t" + "END ZONES");
            }

            WL(Indent + "END IOMATRIXBOARD");
        }

        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, ILoop parent, bool fAddChildren)
        {
            BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard IOMBoard = new BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard(String.Empty, 0, (EBLObject)parent);
            int oCount = 0;
            int iCount = 0;

            string sVal = string.Empty;
            UInt32 iVal = 0;
            bool bVal = false;

            for (string[] l = NextLine(R); l != null && l.Length > 0 && !CheckEnd(l, "IOMATRIXBOARD"); l = NextLine(R))
            {
                if (l[0] == "NAME")
                {
                    Assign(ref sVal, l);
                    IOMBoard.Name = sVal;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref iVal, l);
                    IOMBoard.Id = iVal;
                }
                else if (l[0] == "LED")
                {
                    Assign(ref bVal, l);
                    IOMBoard.LEDTestOnLastInput = bVal;
                }

                else if (l[0] == "TYPE")
                    IOMBoard.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), l[1]);
                else if (l[0] == "I")
                    Assign(ref iCount, l);
                else if (l[0] == "O")
                    Assign(ref oCount, l);
                else if (l[0] == "START")
                {
                    if (l[1] == "INPUTS")
                    {
                        // The cast needs BoardType to be Generic already, which the writer ensures
                        // by writing TYPE first.
                        IOMatrixBoardGeneric mb = (IOMatrixBoardGeneric)IOMBoard.Device;
                        // The inputs are created with the board as parent and added to the board's
                        // collection before ReadInputs fills in their values.
                        Input[] I = new Input[iCount];
                        for (int ii = 0; ii < iCount; ii++)
                        {
                            I[ii] = new Input();
                            I[ii].Parent = IOMBoard;
                            mb.Inputs.Add(I[ii]);
                        }
                        ReadInputs(R, I, fAddChildren);
                        if (fAddChildren)
                            foreach (Input i in I)
                                _Doc.AddSerializing(this, i);
                    }
                    else if (l[1] == "OUTPUTS")
                    {
                        BRARINIA.ZENRELIA.Data.Units.IOMatrixBoardGeneric mb = (IOMatrixBoardGeneric)IOMBoard.Device;
                        BRARINIA.ZENRELIA.Data.Units.Output[] O = new Output[oCount];
                        for (int ii = 0; ii < oCount; ii++)
                        {
                            // Each output is created as a RelayOutput with the board as parent,
                            // and ReadOutputs then fills it from the block.
                            O[ii] = new BRARINIA.ZENRELIA.Data.Units.RelayOutput();
                            O[ii].Parent = IOMBoard;
                        }
                        ReadOutputs(R, O);
                        if (fAddChildren)
                            foreach (Output o in O)
                                _Doc.AddSerializing(this, o);
                    }
                    else if (l[1] == "FANCONTROLS")
                    {
                        IOMatrixBoardFanControl fcmb = (IOMatrixBoardFanControl)IOMBoard.Device;
                        ReadFanControls(R, fcmb.FanControls);
                        // The fan controls read from the block get the board as parent after they
                        // have been read.
                        foreach (FanControl f in fcmb.FanControls.Items)
                            f.Parent = IOMBoard;
                    }
                    else if (l[1] == "ZONES")
                    {
                        IOMatrixBoardZoneControl zcmb = (IOMatrixBoardZoneControl)IOMBoard.Device;
                        // Reads exactly MaxZonesInZoneControl lines, parsing each first token as a
                        // uint zone number; uint.Parse throws on a non-numeric line. The END ZONES
                        // line after them is left for the main loop.
                        for (int ii = 0; ii < _Doc.Constants.MaxZonesInZoneControl; ii++)
                        {
                            l = NextLine(R);
                            zcmb.Zones[ii] = uint.Parse(l[0]);
                        }
                    }
                }
            }

            return IOMBoard;
        }

        /// <summary>
        /// Reads every board in the IOMATRIXBOARDS section from SR, with theLoop as parent and
        /// children registered. Each board is then registered with the document.
        /// </summary>
        private void ReadIOMatrixBoards(EBLObjectCollection<BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard> IOMatrixBoards, ILoop theLoop)
        {
            for (string[] l = NextLine(); l != null && l.Length > 0 && !CheckEnd(l, "IOMATRIXBOARDS"); l = NextLine())
            {
                if (l[0] == "START" && l[1] == "IOMATRIXBOARD")
                {
                    IOMatrixBoard iomb = ReadIOMatrixBoard(_Doc, this.SR, theLoop, true);
                    _Doc.AddSerializing(this, iomb);

                }
            }
        }

        /// <summary>
        /// Parses NAME, ID and HID up to END WEBSERVERUNIT, with the current control unit as
        /// parent. It then loads the companion file.
        /// </summary>
        private WebserverUnit ReadWebserverUnit()
        {
            WebserverUnit WU = new WebserverUnit(String.Empty, 0, _CurrentControlUnit);
            UInt32 iVal = 0;
            string sVal = string.Empty;

            for (string[] l = NextLine(); l != null && l.Length > 0 && !CheckEnd(l, "WEBSERVERUNIT"); l = NextLine())
            {
                if (l[0] == "NAME")
                {
                    Assign(ref sVal, l);
                    WU.Name = sVal;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref iVal, l);
                    WU.Id = iVal;
                }
                else if (l[0] == "HID")
                {
                    Assign(ref sVal, l);
                    WU.HardwareId = sVal;
                }
            }
            if (_fEBLWin)
            {
                // The companion file name is the document path without its extension, then a dot,
                // the hardware id, "CU" and the two-digit control-unit id, plus ".eblweb". For
                // example, "dir\site.g3" with HID "AB12" on unit 3 gives
                // "dir\site.AB12CU03.eblweb".
                string hwid = HardwareFileId(WU.HardwareId);
                if (_Doc.FilePath.Length > 0)
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)), hwid, WU.ParentControlUnit.Id);
                // Called even when FilePath is empty, in which case FileName keeps whatever value
                // the unit already had.
                WU.ReadWebserverUnit();
            }


            return WU;
        }

        /// <summary>
        /// Writes the entry, then saves the companion file. The save happens only if a file already
        /// exists at the document path and its name without extension is not empty. The name is
        /// built the same way as on reading, so the file can be found again on the next load.
        /// </summary>
        private void WriteWebserverUnit(WebserverUnit WU, string Indent)
        {
            WL(Indent + "START WEBSERVERUNIT");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id.ToString());
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END WEBSERVERUNIT");

            if (File.Exists(_Doc.FilePath))
            {
                string docName = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string docDir = Path.GetDirectoryName(_Doc.FilePath);
                if (docName != string.Empty)
                {
                    string hwid = HardwareFileId(WU.HardwareId);
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", string.Format("{0}\\{1}", docDir, docName), hwid, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }


        /// <summary>
        /// Same parsing and companion-file loading as ReadWebserverUnit, except that the type is
        /// set to Gateway5088 and the section ends at END GATEWAY5088.
        /// </summary>
        private WebserverUnit ReadGateway5088()
        {
            WebserverUnit WU = new WebserverUnit(String.Empty, 0, _CurrentControlUnit);
            WU.Type = WebserverUnit.UnitType.Gateway5088;
            UInt32 iVal = 0;
            string sVal = string.Empty;

            for (string[] l = NextLine(); l != null && l.Length > 0 && !CheckEnd(l, "GATEWAY5088"); l = NextLine())
            {
                if (l[0] == "NAME")
                {
                    Assign(ref sVal, l);
                    WU.Name = sVal;
                }
                else if (l[0] == "ID")
                {
                    Assign(ref iVal, l);
                    WU.Id = iVal;
                }
                else if (l[0] == "HID")
                {
                    Assign(ref sVal, l);
                    WU.HardwareId = sVal;
                }
            }
            if (_fEBLWin)
            {
                string hwid = HardwareFileId(WU.HardwareId);
                if (_Doc.FilePath.Length > 0)
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)), hwid, WU.ParentControlUnit.Id);
                WU.ReadWebserverUnit();
            }


            return WU;
        }

        /// <summary>
        /// Writes in the same way as WriteWebserverUnit but under GATEWAY5088 tags, so
        /// ReadGateway5088 picks it up on the next load.
        /// </summary>
        private void WriteGateway5088(WebserverUnit WU, string Indent)
        {
            WL(Indent + "START GATEWAY5088");
            WL(Indent + "\tNAME " + WU.Name);
            WL(Indent + "\tID " + WU.Id.ToString());
            WL(Indent + "\tHID " + WU.HardwareId);
            WL(Indent + "END GATEWAY5088");

            if (File.Exists(_Doc.FilePath))
            {
                string docName = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string docDir = Path.GetDirectoryName(_Doc.FilePath);
                if (docName != string.Empty)
                {
                    string hwid = HardwareFileId(WU.HardwareId);
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", string.Format("{0}\\{1}", docDir, docName), hwid, WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }

        /// <summary>
        /// Gives back "000000" when the hardware id is empty or contains a character that is not
        /// allowed in file names, so it can be placed in a companion file name. A null id is
        /// returned as null, and string.Format then renders it as nothing: unit 3 gives
        /// "site.CU03.eblweb".
        /// </summary>
        private static string HardwareFileId(string hwid)
        {
            if (hwid == string.Empty)
                return "000000";
            if (hwid != null && hwid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return "000000";
            return hwid;
        }

        #endregion

        #region IDocumentSerializer Members

        /// <summary>
        /// Fixed value: this serializer always reports SystemG3, whatever document type
        /// ReadDocumentType parses from the file.
        /// </summary>
        public eDocumentType DocumentType
        {
            get
            {
                return eDocumentType.SystemG3;
            }
        }
        #endregion
    }
}
