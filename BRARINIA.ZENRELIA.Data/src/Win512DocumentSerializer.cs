/*
 * Imports a configuration in the older panel format into an IDocument; writing is not supported.
 * Read takes a stream whose lines are file names, stores them, then opens each named file from
 * Path. The file whose name contains PSD supplies system-wide settings, signal periods and time
 * channels; every other name containing P builds one control unit with its inputs, outputs, loops,
 * loop units and boards; a sibling .txt file then supplies free texts. Cross references that need
 * the whole document, such as time channel codes, activate-output targets, control-unit selections
 * and display-unit texts, are parked as raw codes in Tag objects and private lists and resolved by
 * the Update methods once every file has been read. Each reader consumes either a fixed number of
 * lines or every line that starts with a given letter, so the calls must follow the file's section
 * order, and problems are collected as text in Messages instead of being thrown.
 */
using System;
using System.IO;
using System.Text;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Globalization;

namespace BRARINIA.ZENRELIA.Data
{
	/// <summary>
	/// Implements IDocumentSerializer for import only: the Write, backup and IO-matrix members
	/// throw NotSupportedException. All per-import state lives in instance fields, so one instance
	/// should run only one Read at a time.
	/// </summary>
	public class Win512DocumentSerializer : IDocumentSerializer
	{

        /// <summary>
        /// Receives progress percentages from FireOnProgress. ImportTexts also calls Invoke on its
        /// InvokeControl, so a Task must be assigned before Read whenever the text file holds
        /// alarm-point rows.
        /// </summary>
        private Task _Task = null;
        /// <summary>
        /// Replaced by a new list on each Read. Every skipped, unsupported or clamped item adds one
        /// localized line, and an aborted import adds the exception message followed by the abort
        /// notice.
        /// </summary>
        private List<string> _Messages;
        private ProgressBar _OpenSaveProgressBar;
        /// <summary>
        /// Length of the index stream, captured only by the progress-bar overload of Read. A value
        /// of 0, used when the length cannot be read, turns off progress-bar updates in NextLine.
        /// </summary>
        private long _FileSize;
        private IDocument _Doc;
        /// <summary>
        /// The document's FireAlarmSystem, taken at the start of Read; the PSD section readers
        /// write their values into it.
        /// </summary>
        private EBLSystem _System;
        /// <summary>
        /// Set by ImportLoops for each loop line in turn and only meaningful while that loop line
        /// is being read.
        /// </summary>
        private Loop _CurrentLoop;
        /// <summary>
        /// The control unit that the current P file builds. Every section reader for that file
        /// writes into it, so it is only valid while ImportPFile runs.
        /// </summary>
        private ControlUnit _CurrentControlUnit;
        /// <summary>
        /// Raw per-unit values that are only needed after all files are read: the selective
        /// presentation line and the fault latching flag.
        /// </summary>
        private ControlUnitTag _CurrentControlUnitTag;
        /// <summary>
        /// Count of finished work units; UpdateProgress adds one for each loop line read.
        /// </summary>
        private double _CurrentProgress;
        /// <summary>
        /// Expected number of work units, set by Read to four per P file name in the index.
        /// </summary>
        private double _TotalWork;


        public Task Task
        {
            get { return _Task; }
            set { _Task = value; }
        }
        

        /// <summary>
        /// Control used by AddToDoc and AddToDocSerializing to marshal additions onto its thread.
        /// InvokeRequired is read without a null check, so this must be set before Read.
        /// </summary>
        public Control InvokeControl { get; set; }

        /// <summary>
        /// Null until the first Read; afterwards it holds the notes from the most recent import.
        /// </summary>
        public List<string> Messages
        {
            get { return _Messages; }
        }

        public ProgressBar OpenSaveProgressBar
        {
            get { return _OpenSaveProgressBar; }
            set { _OpenSaveProgressBar = value; }
        }
        /// <summary>
        /// Folder that holds the files listed in the index stream and the .txt file of texts.
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// Only its base name is used, to build the name of the .txt file of texts in ImportTexts.
        /// </summary>
        public string AbsoluteFileName { get; set; }
        public ControlUnit CurrentControlUnit
        {
            get { return _CurrentControlUnit; }
            set { _CurrentControlUnit = value; }
        }

        /// <summary>
        /// Fixed text that does not depend on the content that was read.
        /// </summary>
        public string DocumentVersionString
        {
            get { return "G3 2.0"; }
        }

        /// <summary>
        /// Reports progress as a percentage: 3 of 8 work units gives 3*100/8 = 37.5. Because the
        /// division is in double, a zero _TotalWork gives Infinity or NaN rather than an exception.
        /// </summary>
        private void FireOnProgress()
        {
            if (_Task != null)
            {
                _Task.TaskProgress((_CurrentProgress*100)/_TotalWork);
            }
        }              

        private StreamWriter _SW;
        /// <summary>
        /// Kept for the interface; the import paths shown here do not write through it.
        /// </summary>
        public StreamWriter SW
        {
            get { return _SW; }
            set { _SW = value; }
        }

        private StreamReader _SR;
        /// <summary>
        /// Backs the same field that Read uses for the index stream, so a value assigned here is
        /// replaced when Read opens its own reader.
        /// </summary>
        public StreamReader SR
        {
            get { return _SR; }
            set { _SR = value; }
        }

        /// <summary>
        /// Decodes the index, PSD and P files with the OEM code page of the current culture. The
        /// text file is read with code page 1252 instead.
        /// </summary>
        private readonly Encoding _Encoding = Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.OEMCodePage);
        /// <summary>
        /// Maps keys of the form D{control unit:00}{board address}{display id:00} to imported
        /// display units, so ImportTexts can route rows to them. For example, control unit 3, board
        /// 6 and display id 12 give "D03612".
        /// </summary>
        private readonly Dictionary<string, DisplayUnit> _DisplayUnits = new Dictionary<string, DisplayUnit>();
        /// <summary>
        /// Every AlgorithmData that was read; its Tag keeps the raw time channel code until
        /// UpdateUsedAlgorithmData resolves it after all files are read.
        /// </summary>
        private readonly List<AlgorithmData> _Algorithms = new List<AlgorithmData>();
        /// <summary>
        /// Control expressions of the current P file, already converted to short codes. Outputs
        /// refer to them by a 1-based index, so the list is cleared at the start of each P file.
        /// </summary>
        private readonly List<string> _ControlExpressions = new List<string>();

        private string[] NextLine()
        {
            return NextLine(_SR);
        }

        /// <summary>
        /// Reads one line from R, trims trailing white space and splits it at the first space or
        /// tab into at most two parts. For example "J 12 ab" gives ["J", "12 ab"]. Returns null at
        /// end of stream.
        /// </summary>
        private string[] NextLine(StreamReader R)
        {
            string s = R.ReadLine();
            if (_OpenSaveProgressBar != null && _FileSize != 0)
            {
                // Progress is computed from the position of the _SR field, not of R: position 2500
                // in a 10000-byte file sets the bar to 25.
                _OpenSaveProgressBar.Value = (int)((100 * _SR.BaseStream.Position) / _FileSize);
            }
            if (s != null)
            {
                s = s.TrimEnd();
                return s.Split(new[] { ' ', '\t' }, 2);
            }
            else
            {
                return null;
            }
        }


        //Reading Win512 
        public void Read(IDocument doc, Stream S, bool fEBLWin = true)
        {
            // A null literal cannot convert to bool, so this call resolves to the ProgressBar
            // overload, which then runs without a bar.
            Read(doc, S, null);
        }

        /// <summary>
        /// Records the stream length for bar updates and then runs the full import with
        /// fOnlyControlUnit false and fClearTextDB true.
        /// </summary>
        public void Read(IDocument doc, Stream S, ProgressBar progressbar, bool fEBLWin = true)
        {
            try
            {
                // Stream.Length throws on streams that cannot seek; such streams fall back to a
                // size of 0 and no bar updates.
                _FileSize = S.Length;
            }
            catch 
            {
                _FileSize = 0;
            }
            _OpenSaveProgressBar = progressbar;
            Read(doc, S, false, true);
        }

        /// <summary>
        /// Reads the index stream into memory first, then imports each listed file in order, then
        /// runs the resolution steps. Any exception ends the import and leaves its message in
        /// Messages. Objects already added to the document stay there.
        /// </summary>
        public void Read(IDocument doc, Stream S, bool fOnlyControlUnit, bool fClearTextDB, bool fEBLWin = true)
        {
            try
            {
                _Doc = doc;
                _Messages = new List<string>();
                // Recreated on each import, so fault names only need to be unique within this
                // import.
                ExternalFaults = new List<ExternalFault>();
                _System = _Doc.FireAlarmSystem;
                string LL;
                List<string> contents = new List<string>();
                // Disposing the reader also closes S, so the caller's stream cannot be used after
                // Read returns.
                using (_SR = new StreamReader(S, _Encoding))
                {
                    //Count number of P files
                    int count = 0;
                    // Collects every line as a file name and counts the lines that contain an
                    // uppercase P.
                    while ((LL = _SR.ReadLine()) != null)
                    {
                        if (LL.Contains("P"))
                        {
                            count++;
                        }
                        contents.Add(LL);
                    }
                    // The PSD name also contains P, so it is taken back out of the count. For
                    // example, PSD, two P files and a T file give 3 - 1 = 2 units and a total work
                    // of 8.
                    count--; //Remove the PSD file
                    _TotalWork = 4 * count;

                }
                _CurrentProgress = 0;
                // Files are imported in index order. The PSD file has to come before the P files,
                // because P files look up signal periods and algorithms that the PSD file fills
                // in.
                foreach (string L in contents)
                {
                    // A false result, from a failed version check or a name with none of the
                    // expected letters, stops the remaining files. The resolution steps below
                    // still run on what was read.
                    if (!ImportFile(Path, L))
                    {
                        break;
                    }
                }
                // These steps must come after every file is read: the texts need display units
                // from all P files, and the time channel, algorithm and output links need objects
                // from every control unit. UpdateDisplayUnits runs after ImportTexts so it only
                // adds empty records where no text was read.
                ImportTexts();
                UpdateAlarmPoints();
                UpdateUsedAlgorithmData();
                UpdateFaultLatching();
                UpdateActivateOutput();
                UpdateControlExpressions();
                UpdateSelectiveAlarmPresentation();
                UpdateDisplayUnits();
                // Reached only when no exception was thrown, so an aborted import does not set
                // Modified here.
                _Doc.Modified = true;
            }
            catch (Exception ex)
            {
                if (_Messages != null)
                {
                    // The exception message is followed by the localized abort notice, so the
                    // caller sees both why and that the import stopped.
                    _Messages.Add(ex.Message);
                    _Messages.Add(Resources.ImportHasBeenAborted);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Makes sure every display unit holds one TextRecord for every alarm point, adding records
        /// with null text for pairs that were not read from the text file. The work grows as
        /// control units × display units × alarm points × existing texts.
        /// </summary>
        private void UpdateDisplayUnits()
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                foreach (DisplayUnit D in CU.DisplayUnits)
                {
                    foreach (AlarmPoint A in _Doc.AlarmPoints)
                    {
                        if (Find(D.Texts, A.Zone, A.Address) == null)
                        {
                            D.Texts.Add(new TextRecord(A.Zone, A.Address, null));
                        }
                        
                    }
                    
                }
            }
            

            // Linear search that returns the first record with the same zone and address, or null
            // when there is none.
            TextRecord Find(Collection<TextRecord> r, uint z, uint l)
            {
                foreach (TextRecord t in r)
                {
                    if (t.Zone == z && t.Address == l)
                    {
                        return t;
                    }
                }
                return null;
            }

        }

        /// <summary>
        /// Counts control units whose tag has UseFaultLatching set (in unUsed) and those without it
        /// (in used). If both kinds exist, the system-wide setting is left unchanged and a message
        /// is added; otherwise LatchFaults becomes true only when the flag was set.
        /// </summary>
        private void UpdateFaultLatching()
        {
            int used = 0;
            int unUsed = 0;
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                if ((CU.Tag as ControlUnitTag).UseFaultLatching)
                {
                    unUsed++;
                }
                else
                {
                    used++;
                }
            }
            if (used != 0 && unUsed != 0)
            {
                _Messages.Add(Resources.ImportFaultLatching);
            }
            else
            {
                // With no control units both counts are 0 and LatchFaults is set to false.
                _Doc.FireAlarmSystem.LatchFaults = unUsed != 0;
            }
        }
        /// <summary>
        /// Turns each unit's raw selective alarm presentation line into
        /// AlarmPresentationSelectedControlUnit entries. Any entries set before this point are
        /// discarded.
        /// </summary>
        private void UpdateSelectiveAlarmPresentation()
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                CU.SelectiveAlarmPresentationControlUnits.Clear();
                ControlUnitTag fdr = CU.Tag as ControlUnitTag;
                if (fdr.SelectiveAlarmPresentation != null)
                {
                    // Character 0 is the line's leading letter, so position k stands for control
                    // unit k-1. For example "x101" selects units 0 and 2.
                    for (int k = 1; k < fdr.SelectiveAlarmPresentation.Length; k++)
                    {
                        if (fdr.SelectiveAlarmPresentation[k] == '1')
                        {
                            ControlUnit LCU = _Doc.FindControlUnit((uint)(k - 1));
                            // A selected number with no matching control unit in the document is
                            // skipped without a message.
                            if (LCU != null)
                            {
                                AlarmPresentationSelectedControlUnit AP = new AlarmPresentationSelectedControlUnit(LCU) { Parent = CU.SelectiveAlarmPresentationControlUnits };
                                CU.SelectiveAlarmPresentationControlUnits.Add(AP);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks in internal time channels first, then external ones, and returns the first name
        /// whose Id matches. Returns an empty string when none matches, so the rewritten expression
        /// then names an empty channel.
        /// </summary>
        private string FindTimeChannelName(int id)
        {
            foreach (EBLObject TC in _Doc.InternalTimeChannels)
            {
                if (TC.Id == id)
                {
                    return TC.Name;
                }
            }
            foreach (EBLObject TC in _Doc.ExternalTimeChannels)
            {
                if (TC.Id == id)
                {
                    return TC.Name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Rewrites TA1(nn) references left in each output's expression into calls of short code
        /// _027 on the time channel's name. Channel names are only known once every file has been
        /// read.
        /// </summary>
        private void UpdateControlExpressions()
        {
            foreach (Output O in _Doc.Outputs)
            {
                // TA1(01) to TA1(13) refer to time channel ids 2 to 14. For example k = 3 turns
                // "TA1(03)" into the call for the channel whose Id is 4.
                for (int k = 1; k < 0xe; ++k)
                {
                    string pattern = string.Format("TA1({0:00})", k);
                    string evalString = Parser.FromShortCodes(string.Format("{0}( '{1}' )", "_027", FindTimeChannelName(k + 1)));
                    O.ControlExpression = O.ControlExpression.Replace(pattern, evalString);
                }

                // TA1(15) to TA1(63) use the number itself as the channel id. TA1(14) is not
                // matched by either loop and stays as written.
                for (int k = 0xF; k < 0x40; ++k)
                {
                    string pattern = string.Format("TA1({0:00})", k);
                    string evalString = Parser.FromShortCodes(string.Format("{0}( '{1}' )", "_027", FindTimeChannelName(k)));
                    O.ControlExpression = O.ControlExpression.Replace(pattern, evalString);
                }
            }
        }

        /// <summary>
        /// If called off the InvokeControl thread, it re-enters itself through a blocking Invoke,
        /// so the actual _Doc.Add always runs on the control's thread.
        /// </summary>
        protected void AddToDoc(EBLObject ob)
        {
            if (InvokeControl.InvokeRequired)
            {
                InvokeControl.Invoke(new MethodInvoker(() => { AddToDoc(ob); }));
            }
            else
            {
                _Doc.Add(this, ob);
            }
        }

        /// <summary>
        /// Same marshalling as AddToDoc, but adds through AddSerializing.
        /// </summary>
        protected void AddToDocSerializing(EBLObject ob)
        {
            if (InvokeControl.InvokeRequired)
            {
                InvokeControl.Invoke(new MethodInvoker(() => { AddToDocSerializing(ob); }));
            }
            else
            {
                _Doc.AddSerializing(this,ob);
            }
        }

        /// <summary>
        /// Lets ImportTexts add records through Control.Invoke, which needs a delegate instance.
        /// </summary>
        private delegate void AddTextRecordCallBack(TextRecord r);
        private AddTextRecordCallBack AddTextRecordDelegate;

        private void AddTextRecord(TextRecord r)
        {
            _Doc.Texts.Records.Add(r);
        }

        /// <summary>
        /// Reads tab-separated rows from the text file and routes each by its first column.
        /// "default" in the second column gives a one-time message; "inter" sets an interlocking
        /// text; any other non-empty first column is a display-unit key; an empty first column is
        /// an alarm-point text.
        /// </summary>
        private void ImportTexts()
        {
            AddTextRecordDelegate = AddTextRecord;
            bool fDefaultTextNotSupported = true;
            // The text file sits in Path and has AbsoluteFileName's base name with a .txt
            // extension. A missing file throws, and Read's handler turns that into a message.
            string Fname = System.IO.Path.GetFileNameWithoutExtension(AbsoluteFileName) + ".txt";
            string path = System.IO.Path.Combine(Path, Fname);
            using (StreamReader SR = new StreamReader(path, Encoding.GetEncoding(1252)))
            {
                string LL = null;
                while ((LL = SR.ReadLine()) != null)
                {
                    string[] Arr = LL.Split(new char[] { '\t' });
                    if ((Arr.Length > 1) && (Arr[1] == "default"))
                    {
                        // The flag makes sure the message is added only once however many default
                        // rows appear.
                        if (fDefaultTextNotSupported)
                        {
                            _Messages.Add(Resources.DefaultTextsAreNotSupported);
                            fDefaultTextNotSupported = false;
                        }
                    }
                    else if ((Arr.Length > 0) && (Arr[0] == "inter"))
                    {
                        // The second column holds "area-point". A row with fewer than three
                        // columns or non-numeric parts throws, which aborts the import through
                        // Read's handler.
                        string[] na = Arr[1].Split(new char[] { '-' });
                        var Interlock = _Doc.FindInterlockingWithAreaPoint(
                            uint.Parse(na[0]),
                            uint.Parse(na[1]));

                        // A pair with no matching interlocking combination is ignored.
                        if (Interlock != null)
                        {
                            Interlock.Text = Arr[2];
                        }
                    }
                    else if ((Arr.Length > 0) && (Arr[0] != null) && (Arr[0].Trim() != string.Empty))
                    {
                        // Keys not produced by Import1587, or produced for a unit that hit the
                        // 16-unit limit, are ignored.
                        if (_DisplayUnits.ContainsKey(Arr[0]))
                        {
                            DisplayUnit DU = _DisplayUnits[Arr[0]];
                            if (DU != null)
                            {
                                string[] na = Arr[1].Split(new char[] { '-' });
                                // Display-unit rows are parsed with uint.Parse, so malformed
                                // numbers abort the import, unlike alarm-point rows below.
                                var t = new TextRecord(uint.Parse(na[0]), uint.Parse(na[1]), Arr[2]);
                                DU.Texts.Add(t);
                            }
                        }
                    }
                    else
                    {
                        // Rows with fewer than three columns are dropped. TryParse leaves 0 on
                        // failure, so a row whose zone cannot be read has zs 0 and is skipped.
                        if (Arr.Length > 2)
                        {
                            string[] na = Arr[1].Split(new char[] { '-' });
                            uint zs = 0;
                            uint ad = 0;
                            if (na.Length >=1)
                            {
                                uint.TryParse(na[0], out zs);
                            }
                            if (na.Length >= 2)
                            {
                                uint.TryParse(na[1], out ad);
                            }
                            
                            if (zs != 0)
                            {
                                var t = new TextRecord(zs, ad, Arr[2]);
                                // The record is added on the Task's InvokeControl thread. An alarm
                                // point at the same zone and address also gets the text as its
                                // FreeText.
                                Task.InvokeControl.Invoke(AddTextRecordDelegate, t);
                                var AP = _Doc.FindAlarmPoint(t.Zone, t.Address);
                                if (AP != null)
                                {
                                    AP.FreeText = Arr[2];
                                }
                            }
                        }
                    }
                    // Every row, including skipped ones, is written to the trace output.
                    System.Diagnostics.Trace.WriteLine(LL);
                }
            }
        }

        /// <summary>
        /// Sets the bar's range to four units per control unit, the same weight Read uses for
        /// _TotalWork.
        /// </summary>
        private void SetupProgressBar(int numberOfControlUnits)
        {
            if (_OpenSaveProgressBar != null)
            {
                _OpenSaveProgressBar.Minimum = 0;
                _OpenSaveProgressBar.Maximum = numberOfControlUnits * 4;
                _OpenSaveProgressBar.Value = 0;
            }
        }

        /// <summary>
        /// Must run after all files are read: each Tag holds a boxed int written by
        /// ImportAlgorithmData, and external time channels only exist once every input has been
        /// imported.
        /// </summary>
        private void UpdateUsedAlgorithmData()
        {
            foreach (AlgorithmData AD in _Algorithms)
            {
                AD.AlternativeAlgorithmTimeChannel = ConvertTimeChannel((int)AD.Tag);
            }
        }

        /// <summary>
        /// Resolves the raw codes kept in each alarm point's AlarmPointData tag. Points without
        /// such a tag, including the heat points that Import3316 cleared, keep the channels they
        /// were given.
        /// </summary>
        private void UpdateAlarmPoints()
        {
            foreach (AlarmPoint AP in _Doc.AlarmPoints)
            {
                var aptag = AP.Tag as AlarmPointData;
                if (aptag != null)
                {
                    // The "always" flags override the stored code: AlwaysOn is used whatever the
                    // code was.
                    if (aptag.AlwaysAlert)
                    {
                        AP.AlertAnnunciationTimeChannel = _Doc.AlwaysOn;
                    }
                    else
                    {
                        AP.AlertAnnunciationTimeChannel = ConvertTimeChannel(aptag.AlertAnnunciationTimeChannel);
                    }

                    if (aptag.AlwaysDependent)
                    {
                        AP.TwoUnitDependentTimeChannel = _Doc.AlwaysOn;
                    }
                    else
                    {
                        AP.TwoUnitDependentTimeChannel = ConvertTimeChannel(aptag.TwoUnitDependentTimeChannel);
                    }

                    AP.DisableTimeChannel = ConvertTimeChannel(aptag.DisableTimeChannel);
                }
            }
        }


        /// <summary>
        /// Links every activate-output input to the output named by its ActivateOutputData tag.
        /// This must run after all P files, because the target loop unit can belong to any control
        /// unit.
        /// </summary>
        private void UpdateActivateOutput()
        {
            foreach (Input I in _Doc.Inputs)
            {
                // 0x13 is 19, the number passed to GetInputType for ActivateOutput inputs in the
                // input readers.
                if (I.Type.Id == 0x13)
                {
                    ActivateOutputData aptag = I.Tag as ActivateOutputData;
                    if (aptag != null)
                    {
                        LoopUnit lu = _Doc.FindLoopUnit(aptag.TechNo);
                        if (lu != null)
                        {
                            Output[] Os = lu.GetOutputs();
                            // An output index past the end of the unit's outputs, or a unit with
                            // no outputs, leaves SelectedOutput unset without a message.
                            if ((Os != null) && (aptag.Output < Os.Length))
                            {
                                (I.Trigger as TriggerActivateOutput).SelectedOutput = Os[aptag.Output];                                
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Turns a raw time channel code into a document object. 0 and 14 give AlwaysOff; 1 to 13
        /// give InternalTimeChannels[p+1]; 15 to 63 give the external channel found by name; any
        /// other value gives null.
        /// </summary>
        private EBLObject ConvertTimeChannel(int p)
        {
            if (p == 0)
            {
                return _Doc.AlwaysOff;
            }
            else if (p < 14)
            {
                // Lines up with ImportTimeChannels, which fills internal channels from index 2:
                // code 1 gives index 2, filled from the first channel block, and code 13 gives
                // index 14.
                return _Doc.InternalTimeChannels[p + 1];
            }
            else if (p == 14)
            {
                return _Doc.AlwaysOff;
            }
            else if (p > 14 && p < 64)
            {
                // For example p = 20 looks up "<resource text> 20". This is the same name pattern
                // that the input readers give an ExternalTimeChannel, so only channels created by
                // an input with that number can be found.
                return _Doc.FindTimeChannel(Resources.GENERAL_ExternalTimechannel+ " " + p.ToString());
            }
            return null;
        }

        private bool ImportFile(string folder, string file)
        {
            // "PSD" has to be tested before "P", because every PSD name also contains P.
            if (file.Contains("PSD"))
            {
                return ImportPSDFile(folder, file);
            }
            else if (file.Contains("P"))
            {
                return ImportPFile(folder, file);
            }
            else if (file.Contains("T"))
            {
                return ImportTFile(folder, file);
            }
            // A name with none of the letters returns false, which stops Read's loop over the
            // remaining files.
            return false;
        }

        private bool ImportTFile(string folder, string file)
        {
            // T files are accepted without being read; returning true lets the remaining files
            // still be imported.
            return true;
        }
        
        /// <summary>
        /// Builds one control unit from one P file. The file's sections are consumed strictly in
        /// the order below, because each reader starts at the line where the previous one stopped.
        /// Returns true even when the document declines to create the unit.
        /// </summary>
        private bool ImportPFile(string folder, string file)
        {
            // Reset per file, so fan-control boards only link to MIO units of this control unit.
            _MIOForFanControls = new List<MIO3361ForFanControl>();
            // The unit number is taken from the characters of the base name from the seventh on.
            // Six letters followed by 07 give 7; a non-numeric tail throws FormatException.
            uint number = uint.Parse(System.IO.Path.GetFileNameWithoutExtension(file).Substring(6));
            // A null result skips the whole file, and none of its lines are read.
            _CurrentControlUnit = _Doc.CreateControlUnit(number);
            if (_CurrentControlUnit != null)
            {
                _CurrentControlUnit.Id = number;
                _CurrentControlUnitTag = new ControlUnitTag();
                _CurrentControlUnit.Tag = _CurrentControlUnitTag;
                AddToDoc(_CurrentControlUnit);
                using (StreamReader SR = new StreamReader(System.IO.Path.Combine(folder, file), _Encoding))
                {
                    // The first line holds one character that is skipped, then the 40-character
                    // unit name.
                    StringScanner Scanner = new StringScanner(SR.ReadLine());
                    Scanner.ReadString(1);      // Version number
                    _CurrentControlUnit.Name = Scanner.ReadString(40).TrimEnd();        // CU name
                    // Control expressions must be read before any output, because outputs index
                    // into _ControlExpressions. Loop units are read before IO-matrix boards
                    // because fan-control boards link to MIO units collected while loop units are
                    // read.
                    ImportControlExpressions(SR);
                    ImportControlUnitInputs(SR);
                    ImportControlUnitOutputs(SR);
                    ImportLoops(SR);
                    ImportLoopUnits(SR);
                    ImportExpansionBoards(SR);
                    ImportLEDIndications(SR);
                    ImportSelectiveAlarmPresentation(SR);
                    ImportEventLog(SR);
                    SkipSiteInfoString(SR);
                    ImportControlUnitMisc(SR);
                    ImportNumberOfConfiguredLoopUnits(SR);
                    SkipDeletedSensors(SR);
                    SkipChangedSensorModes(SR);
                    ImportInterlockingCombinations(SR);
                    ImportIOMatrixBoards(SR);
                    ImportTypeOfControlUnit(SR);
                }
                // Runs after all interlocking inputs, outputs and combinations of this unit exist,
                // so the index lookups can succeed.
                UpdateInterlockingCombinations();
            }
            return true;
        }

        /// <summary>
        /// Skips the leading letter and reads one digit; any value other than 2 sets MMI.
        /// </summary>
        private void ImportTypeOfControlUnit(StreamReader SR)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine().Substring(1));
            _CurrentControlUnit.MMI = Scanner.ReadInt(1) != 2;
        }

        private void ImportIOMatrixBoards(StreamReader SR)
        {
            // The header line is discarded; each following line that starts with B begins one
            // board.
            SR.ReadLine();
            while (SR.Peek() == 'B')
            {
                ImportIOMatrixBoard(SR);
            }
        }

        /// <summary>
        /// Board header after the leading letter: 2-digit number, 2-digit loop, 1-digit board type,
        /// LED test flag and 40-character name. The board's body lines follow, and their layout
        /// depends on the type.
        /// </summary>
        private void ImportIOMatrixBoard(StreamReader SR)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine().Substring(1));
            uint number = Scanner.ReadUInt(2);
            int LoopNo = Scanner.ReadInt(2);
            IOMatrixBoard.eBoardType BoardType = (IOMatrixBoard.eBoardType)Scanner.ReadInt(1);
            bool fLEDTestOnLastInput = Scanner.ReadBoolFlag();
            string Name = Scanner.ReadString(40).TrimEnd();
            IOMatrixBoard IOMB = new IOMatrixBoard();
            var p = new FormParameters();
            // Defaults are suggested first, so the values from the file, assigned after this,
            // override them.
            _Doc.PrepareGeneralParameters(p, _CurrentControlUnit);
            // LoopNo indexes the unit's loops directly, so it must lie within Loops or an
            // exception aborts the import.
            p.Parent = _CurrentControlUnit.Loops[LoopNo];
            IOMB.Parent = _CurrentControlUnit.Loops[LoopNo];
            _Doc.SuggestInitialValues(IOMB, p);

            IOMB.Id = number;
            IOMB.BoardType = BoardType;
            IOMB.LEDTestOnLastInput = fLEDTestOnLastInput;
            IOMB.Name = Name;
            // The board is registered before its body is read, so inputs and outputs added for it
            // attach to a registered parent.
            AddToDoc(IOMB);

            // For any other board type, no body lines are consumed here.
            switch (BoardType)
            {
                case IOMatrixBoard.eBoardType.Generic:
                    ImportIOMatrixGeneric(IOMB, SR);
                    break;

                case IOMatrixBoard.eBoardType.FanControl:
                    ImportIOMatrixFan(IOMB, SR);
                    break;

                case IOMatrixBoard.eBoardType.ZoneControl:
                    ImportIOMatrixZone(IOMB, SR);
                    break;
            }
        }

        /// <summary>
        /// Skips the 16 input, 48 output and 4 extension lines, then reads 16 three-digit zone
        /// numbers from one line that has no leading letter to skip.
        /// </summary>
        private void ImportIOMatrixZone(IOMatrixBoard board,StreamReader SR)
        {
            for (int k = 0; k < 16; k++)
            {
                SR.ReadLine(); // Inputs
            }
            for (int k = 0; k < 48; k++)
            {
                SR.ReadLine(); //Outputs
            }
            for (int k = 0; k < 4; k++)
            {
                SR.ReadLine(); //Extensionboards
            }

            StringScanner SS = new StringScanner(SR.ReadLine());
            // The cast relies on Device being an IOMatrixBoardZoneControl once BoardType is
            // ZoneControl; otherwise Device is null and the loop throws.
            IOMatrixBoardZoneControl Device = board.Device as IOMatrixBoardZoneControl;
            for (int k = 0; k < 16; k++)
            {
                Device.Zones[k] = (uint)SS.ReadInt(3);
            }
        }

        /// <summary>
        /// Skips the 16 input and 48 output lines, then reads four fan lines and one more trailing
        /// line.
        /// </summary>
        private void ImportIOMatrixFan(IOMatrixBoard board, StreamReader SR)
        {
            for (int k = 0; k < 16; k++)
            {
                SR.ReadLine(); // Inputs
            }
            for (int k = 0; k < 48; k++)
            {
                SR.ReadLine(); //Outputs
            }
            for (int k = 0; k < 4; k++)
            {
                // Fan line after its first character: 2-digit id, existence flag, 40-character
                // name. A fan that does not exist still consumes its line.
                StringScanner SS = new StringScanner(SR.ReadLine());
                SS.Skip(1);
                uint Id = SS.ReadUInt(2);
                bool fExist = SS.ReadBoolFlag();
                string Name = SS.ReadString(40).TrimEnd();
                if (fExist)
                {
                    IOMatrixBoardFanControl Device = board.Device as IOMatrixBoardFanControl;
                    Device.Parent = board;
                    FanControl FC = new FanControl() {Parent = board};
                    Device.FanControls.Add(FC);
                    // The fan's Id is its position (0 to 3), not the id read from the line, which
                    // is only used for matching.
                    FC.Id = (uint)k;
                    FC.Name = Name;

                    // Links every MIO fan unit of this control unit whose extension card number,
                    // kept in Tag by ImportMIOForFanControl, equals the id read here. Several MIO
                    // units can point to the same fan.
                    foreach (MIO3361ForFanControl MIOForFan in _MIOForFanControls)
                    {
                        if ((int)MIOForFan.Tag == Id)
                        {
                            MIOForFan.FanControl = FC;
                        }
                    }
                }
            }
            SR.ReadLine();      //Extension boards?
        }

        /// <summary>
        /// Reads 16 input lines, 48 output lines, 4 extension lines and one more line, in that
        /// order.
        /// </summary>
        private void ImportIOMatrixGeneric(IOMatrixBoard board, StreamReader SR)
        {
            for (int k = 0; k < 16; k++)
            {
                Input I = new Input() {Parent = board};
                // Triggers are not added to the document here (fAddTrigger false), and the Id read
                // from the line is replaced with the position.
                ImportInput(I, SR, false);
                I.Id = (uint) k;
                // Inputs go through AddSerializing while outputs use Add, so the document treats
                // the two kinds differently.
                AddToDocSerializing(I);
            }
            for (int k = 0; k < 48; k++)
            {
                Output O = new RelayOutput();
                ImportOutput(O, SR);
                O.Parent = board;
                O.Id = (uint)k;
                AddToDoc(O);
            }
            for (int k = 0; k < 4; k++)
            {
                SR.ReadLine(); //Extensionboards
            }
            SR.ReadLine();      //Extension boards?
        }

        /// <summary>
        /// Links each combination to the input and output of this control unit that share its
        /// interlocking index; a missing match leaves whatever the find methods return.
        /// </summary>
        private void UpdateInterlockingCombinations()
        {
            foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
            {
                IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit,IC.InterlockingIndex);
                IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit,IC.InterlockingIndex);
            }
        }

        /// <summary>
        /// Consumes one line without reading it.
        /// </summary>
        private void SkipSiteInfoString(StreamReader SR)
        {
            SR.ReadLine();
        }

        private void ImportEventLog(StreamReader SR)
        {
            // Joins two lines and compares them with a fixed text. Any difference only adds a
            // message naming the unit, and nothing is imported from these lines.
            if (SR.ReadLine() + SR.ReadLine() != "O1101111111111111Y1500200000000293127001500101")
            {
                _Messages.Add(string.Format(Resources.ImportEventLogNotConfigurable, _CurrentControlUnit.Id));
            }
        }

        private void ImportInterlockingCombinations(StreamReader SR)
        {
            // Each line starting with lowercase i holds one combination: 3-digit index, 3-digit
            // area, 2-digit point, 3-digit fault detection time, three flags and a 40-character
            // name.
            while (SR.Peek() == 'i')
            {
                StringScanner Scanner = new StringScanner(SR.ReadLine());
                Scanner.Skip(1);
                InterlockingCombination IC = new InterlockingCombination();
                // Parameters are prepared and defaults suggested before the fields are assigned,
                // so the values from the file win.
                var p = new FormParameters();
                _Doc.PrepareGeneralParameters(p, _CurrentControlUnit);
                _Doc.PrepareInterlockingParameters(p, _CurrentControlUnit, true);
                p.Parent = _CurrentControlUnit;
                _Doc.SuggestInitialValues(IC, p);

                IC.InterlockingIndex = Scanner.ReadInt(3);
                IC.Area = Scanner.ReadInt(3);
                IC.Point = Scanner.ReadInt(2);
                IC.FaultDetectionTime = Scanner.ReadInt(3);
                IC.ActivateBuzzer = Scanner.ReadBoolFlag();
                IC.LatchingOutput = Scanner.ReadBoolFlag();
                IC.Fault = Scanner.ReadBoolFlag();
                IC.Name = Scanner.ReadString(40).TrimEnd();
                IC.Parent = _CurrentControlUnit;
                AddToDoc(IC);
            }
        }

        private void SkipDeletedSensors(StreamReader SR)
        {
            // Consumes every line that starts with T.
            while (SR.Peek() == 'T')
            {
                SR.ReadLine();
            }
        }

        private void SkipChangedSensorModes(StreamReader SR)
        {
            // Checked before the loop, so the message is added once per unit however many A lines
            // follow.
            bool fChangedSensorModes = SR.Peek() == 'A';

            while (SR.Peek() == 'A')
            {
                SR.ReadLine();
            }
            if (fChangedSensorModes)
            {
                _Messages.Add(string.Format(Resources.ImportChangedSensorModes, _CurrentControlUnit.Id));
            }
        }

        private void ImportNumberOfConfiguredLoopUnits(StreamReader SR)
        {
            // After the leading letter, a 3-digit count of programmed loop units.
            StringScanner Scanner = new StringScanner(SR.ReadLine().Substring(1));
            _CurrentControlUnit.NumberOfProgrammedLoopUnits = Scanner.ReadInt(3);
        }

        private void ImportControlUnitMisc(StreamReader SR)
        {
            // Reads four flags in a fixed order, with one position skipped before the last one.
            // The fault latching flag goes to the tag because it is only settled across all units
            // in UpdateFaultLatching.
            StringScanner Scanner = new StringScanner(SR.ReadLine().Substring(1));
            _CurrentControlUnit.UsePreWarning = Scanner.ReadBoolFlag();
            _CurrentControlUnitTag.UseFaultLatching = Scanner.ReadBoolFlag();
            _CurrentControlUnit.Printer = Scanner.ReadBoolFlag();
            Scanner.Skip(1);     // Chipcard not used 
            _CurrentControlUnit.SuppressBuzzerDuringFault = Scanner.ReadBoolFlag();          
        }

        private void ImportSelectiveAlarmPresentation(StreamReader SR)
        {
            // The whole line, leading letter included, is kept. UpdateSelectiveAlarmPresentation
            // therefore starts reading at position 1.
            _CurrentControlUnitTag.SelectiveAlarmPresentation = SR.ReadLine();
        }

        private void ImportLEDIndications(StreamReader SR)
        {
            // Any line other than the fixed text only adds a message; nothing is imported from it.
            if (SR.ReadLine() != "K000")
            {
                _Messages.Add(string.Format(Resources.ImportLEDIndicationsNotConfigurableInSystem512G3, _CurrentControlUnit.Id));
            }
        }

        private void ImportExpansionBoards(StreamReader SR)
        {
            // Each line starting with P begins one expansion board, and the board's own lines
            // follow it.
            while (SR.Peek() == 'P')
            {
                ImportExpansionBoard(SR);
            }
        }

        /// <summary>
        /// Header after the letter: 1-digit address and 1-digit board type. Supported types build a
        /// board that is registered here; display boards (FBP_1587) add display units directly;
        /// unsupported types only leave a message.
        /// </summary>
        private void ImportExpansionBoard(StreamReader SR)
        {
            ExpansionBoard EB = null;
            string boardType = string.Empty;
            StringScanner Scanner = new StringScanner(SR.ReadLine());
            Scanner.Skip(1);
            int id = Scanner.ReadInt(1);
            eWin512ExpansionBoardType Type = (eWin512ExpansionBoardType)Scanner.ReadInt(1);

            // NoExpansionboard and unknown type numbers match no case and consume nothing beyond
            // the header line.
            switch (Type)
            {
                case eWin512ExpansionBoardType.RE8_1581:
                    EB = Import1581(SR);
                    boardType = "1581";
                    break;
                case eWin512ExpansionBoardType.BFT_1582:
                    // Skip1582 reads no further lines, so any body lines of such a board are left
                    // for the next reader.
                    Skip1582(SR, id);
                    break;
                case eWin512ExpansionBoardType.DET8_1580:
                    EB = Import1580(SR);
                    boardType = "1580";
                    break;
                case eWin512ExpansionBoardType.FBF_1583:
                    EB = Import1583(SR);
                    boardType = "1583";
                    break;
                case eWin512ExpansionBoardType.BS4:
                    Skip1584(SR, id);
                    break;
                case eWin512ExpansionBoardType.FBP_1587:
                    Import1587(SR, Scanner, id);
                    break;
            }

            // On an address clash the board takes SuggestId's value. For example, if board 3
            // already exists the new one gets the suggested id, and the message gives the type, 3
            // and the new id.
            if (EB != null)
            {
                EB.Id = (uint)id;
                if (_CurrentControlUnit.ExpansionBoards.IdExist(EB))
                {
                    EB.Id = _CurrentControlUnit.ExpansionBoards.SuggestId();
                    _Messages.Add(string.Format(Resources.ImportAddressConflictExpansionboard, boardType, id, EB.Id));
                }
                AddToDoc(EB);
            }

        }

        /// <summary>
        /// Reads the display-unit count from the rest of the board's header line, then one line per
        /// unit. Each unit keeps its file id in the lookup key even when its document Id has to
        /// change.
        /// </summary>
        private void Import1587(StreamReader SR, StringScanner sc, int address)
        {
            int Items = sc.ReadInt(3);
            while (Items > 0)
            {
                DisplayUnit DU = new DisplayUnit();
                sc = new StringScanner(SR.ReadLine());
                // Codes 0 and 1 are swapped and any other code is kept: 0 becomes 1, 1 becomes 0
                // and 2 stays 2.
                DU.Type = sc.ReadInt(3);
                if (DU.Type == 0)
                {
                    DU.Type = 1;
                }
                else if (DU.Type == 1)
                {
                    DU.Type = 0;
                }
                DU.Id = sc.ReadUInt(3);
                DU.Parent = _CurrentControlUnit.DisplayUnits;
                sc.Skip(1);
                DU.BuzzerDisabled = sc.ReadBoolFlag();
                AddDUSelectors(sc, DU);
                DU.Name = sc.ReadString(40).TrimEnd();
                // A control unit holds at most 16 display units; once 16 exist, further units are
                // reported and dropped, and their texts are ignored later.
                if (_CurrentControlUnit.DisplayUnits.Count == 16)
                {
                    _Messages.Add(string.Format(Resources.ImportMaxNumberOfDisplayUnits,_CurrentControlUnit.Id, DU.Id, address));
                }
                else
                {
                    // The file id is kept, so rows in the text file, which use it, still find the
                    // unit after a renumbering.
                    uint ID = DU.Id;
                    if (_CurrentControlUnit.DisplayUnits.IdExist(DU))
                    {
                        uint newId = _CurrentControlUnit.DisplayUnits.SuggestId();
                        _Messages.Add(string.Format(Resources.ImportDisplayUnitIdAlreadyImported, DU.Id, DU.Id, address, _CurrentControlUnit.Id, newId));
                        DU.Id = newId;
                    }
                    AddToDoc(DU);
                    // When a board lists the same display Id twice, the key refers to the last
                    // such unit.
                    _DisplayUnits[string.Format("D{0:00}{1}{2:00}", _CurrentControlUnit.Id, address, ID)] = DU;
                }



                Items--;
            }
        }

        /// <summary>
        /// Reads a 3-digit count of intervals, then for each one a 3-digit function code followed
        /// by the operands that function needs. Each operand is three digits wide.
        /// </summary>
        private static void AddDUSelectors(StringScanner sc, DisplayUnit du)
        {
            int numberOfIntervals = sc.ReadInt(3);
            while (numberOfIntervals > 0)
            {
                DisplayUnitSelector dus = new DisplayUnitSelector(); ;

                eWin512SelectorFunction w = (eWin512SelectorFunction)sc.ReadInt(3);
                // None, KeyCabinet and unknown codes read no operands, but a selector with its
                // default function is still added.
                switch (w)
                {
                    case eWin512SelectorFunction.ConsecutiveControlUnits:
                        dus.SelectorFunction = DisplayUnitSelectorFunction.ConsecutiveControlUnits;
                        dus.CU1 = sc.ReadUInt(3);
                        dus.CU2 = sc.ReadUInt(3);
                        break;
                    case eWin512SelectorFunction.ConsecutiveZoneAddress:
                        dus.SelectorFunction = DisplayUnitSelectorFunction.ConsecutiveZoneAddress;
                        dus.Z1 = sc.ReadUInt(3);
                        dus.A1 = sc.ReadUInt(3);
                        dus.Z2 = sc.ReadUInt(3);
                        dus.A2 = sc.ReadUInt(3);
                        break;
                    case eWin512SelectorFunction.ConsecutiveZones:
                        dus.SelectorFunction = DisplayUnitSelectorFunction.ConsecutiveZones;
                        dus.Z1 = sc.ReadUInt(3);
                        dus.Z2 = sc.ReadUInt(3);
                        break;
                    case eWin512SelectorFunction.ControlUnit:
                        dus.SelectorFunction =  DisplayUnitSelectorFunction.ControlUnit;
                        dus.CU1 = sc.ReadUInt(3);
                        break;
                    case eWin512SelectorFunction.Zone:
                        dus.SelectorFunction = DisplayUnitSelectorFunction.Zone;
                        dus.Z1 = sc.ReadUInt(3);
                        break;
                    case eWin512SelectorFunction.ZoneAddress:
                        dus.SelectorFunction = DisplayUnitSelectorFunction.ZoneAddress;
                        dus.Z1 = sc.ReadUInt(3);
                        dus.A1 = sc.ReadUInt(3);
                        break;
                }
                du.SelectiveAlarmPresentationIntervals.Add(dus);
                numberOfIntervals--;
            }
        }

        /// <summary>
        /// Only reports; no body lines are consumed.
        /// </summary>
        private void Skip1582(StreamReader SR, int id)
        {
            _Messages.Add(string.Format(Resources.Import1582NotSupported, _CurrentControlUnit.Id,id));
        }

        /// <summary>
        /// Reports, then consumes every following D line, every following J line and one more line.
        /// </summary>
        private void Skip1584(StreamReader SR, int id)
        {
            _Messages.Add(string.Format(Resources.Import1584NotSupported,_CurrentControlUnit.Id, id));
            while (SR.Peek() == 'D')
            {
                SR.ReadLine();
            }
            while (SR.Peek() == 'J')
            {
                SR.ReadLine();
            }
            SR.ReadLine();
        }

        /// <summary>
        /// Reads the board's single relay output line and maps the board's supervised input 4 to
        /// input type 23. This line's signal period uses a different offset from
        /// ImportOutputCommonStuff.
        /// </summary>
        private ExpansionBoard Import1583(StreamReader SR)
        {
            GFBP4583 ex = new GFBP4583();
            FormParameters p = new FormParameters();
            _Doc.PrepareGeneralParameters(p, _CurrentControlUnit);
            p.Parent = _CurrentControlUnit;
            _Doc.SuggestInitialValues(ex, p);
            ex.Parent = _CurrentControlUnit;
            RelayOutput Rel01 = ex.RelayOutput;

            StringScanner Scanner = new StringScanner(SR.ReadLine());
            Scanner.Skip(1);
            Rel01.Id = Scanner.ReadUInt(3);
            Rel01.Type = Scanner.ReadUInt(1);
            Rel01.Activation = Scanner.ReadBoolFlag();
            Scanner.Skip(2);
            int TempInt = Scanner.ReadInt(3);
            if (TempInt > 0)
            {
                // A 1-based index into this unit's expressions; 0 leaves the output's suggested
                // expression unchanged.
                Rel01.ControlExpression = Parser.FromShortCodes(_ControlExpressions[TempInt - 1]);
            }

            // The stored value minus 2 picks the period: 5 gives index 3. Results below 0 or past
            // the end fall back to index 0.
            TempInt = Scanner.ReadInt(2) - 2;
            if (TempInt >= 0 && TempInt < _Doc.OutputSignalPeriods.Count)
            {
                Rel01.SignalPeriod = _Doc.OutputSignalPeriods[TempInt];
            }
            else
            {
                Rel01.SignalPeriod = _Doc.OutputSignalPeriods[0];
            }

            TempInt = Scanner.ReadInt(3);
            // 0xff is turned into 0x3ff, the same mapping used for every interlocking index in
            // this import.
            Rel01.InterlockingIndex = TempInt == 0xff ? 0x3ff :TempInt;
            Scanner.Skip(1);
            Rel01.Name = Scanner.ReadString(40).TrimEnd();  // Get output name
            ex.SupervisedInputs[4].Type = Application.Instance.GetInputType(23);
            ex.SupervisedInputs[4].Supervised = true;
            return ex;
        }

        /// <summary>
        /// Reads one line per DET line that the new board already contains, in that order.
        /// </summary>
        private ExpansionBoard Import1580(StreamReader SR)
        {
            DET4580 ex = new DET4580();
            FormParameters p = new FormParameters();
            _Doc.PrepareGeneralParameters(p, _CurrentControlUnit);
            p.Parent = _CurrentControlUnit;
            _Doc.SuggestInitialValues(ex, p);
            ex.Parent = _CurrentControlUnit;
            foreach (DETLine L in ex.DETLines)
            {
                ImportDETLine(L, SR);
            }
            return ex;
        }

        /// <summary>
        /// Line layout: 4 skipped characters, a 2-digit line type, a type-dependent block, one
        /// skipped character and a 40-character name.
        /// </summary>
        private void ImportDETLine(DETLine L, StreamReader SR)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine());
            Scanner.Skip(4);
            int iLineType = Scanner.ReadInt(2);

            // Type 25 is only reported, and its 16 characters are skipped so the name still lines
            // up.
            if (  iLineType == (int)eWin512InputType.AlarmFromCU)
            {
                _Messages.Add(string.Format(Resources.ImportAlarmFromCU, L.HierarchicalIdName));
                Scanner.Skip(16);
            }
            else if (iLineType != (int)eWin512LoopUnitType.NoLoopUnit)
            {
                L.LineType = eDETLineType.Conventional;
                // 24 is the value of ShortCircuit in eWin512InputType; only that type turns on
                // alarm at short circuit.
                L.AlarmWhenShortCircuit = iLineType == 24;
                Scanner.Skip(1);
                ImportAlarmPoint(L.DETAlarmPoint, Scanner, false);
                Scanner.Skip(1);
                L.DETAlarmPoint.NumberOfAlarmPoints = Scanner.ReadUInt(3);
            }
            Scanner.Skip(1);
            L.Name = Scanner.ReadString(40).TrimEnd();
        }

        /// <summary>
        /// Reads one output line for each relay output of the new board, in order.
        /// </summary>
        private ExpansionBoard Import1581(StreamReader SR)
        {
            RE4581 ex = new RE4581();
            FormParameters p = new FormParameters();
            _Doc.PrepareGeneralParameters(p, _CurrentControlUnit);
            p.Parent = _CurrentControlUnit;
            _Doc.SuggestInitialValues(ex, p);
            ex.Parent = _CurrentControlUnit;
            foreach (RelayOutput O in ex.Outputs)
            {
                ImportOutput(O, SR);
            }
            return ex;
        }




        private void ImportLoopUnits(StreamReader SR)
        {
            // Each line starting with J holds one loop unit, and some types are followed by extra
            // output or input lines.
            while (SR.Peek() == 'J')
            {
                ImportLoopUnit(SR);
            }
        }

        /// <summary>
        /// Header after the J: technical number, then a 2-digit type that picks the reader. Readers
        /// that return a unit get its Id and parent from the technical number here; Skip readers
        /// only report and consume that type's extra lines.
        /// </summary>
        private void ImportLoopUnit(StreamReader SR)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine());
            Scanner.Skip(1);    // Skip initial 'J'
            TechnicalNumber TempTechNumber = Scanner.ReadTechnicalNumber();
            eWin512LoopUnitType W512Type = (eWin512LoopUnitType)Scanner.ReadInt(2);
            LoopUnit LU = null;
            // Types without a case (DET8_Loop, the AUT types, the 3316 variants and unknown
            // numbers) produce no unit and consume only this line.
            switch (W512Type)
            {
                case eWin512LoopUnitType.OPT_OpticalSensor3304:
                    LU = Import3304(Scanner);
                    break;
                case eWin512LoopUnitType.IOUnit3361:
                    // The loop number is used directly as an index into Loops, so an out-of-range
                    // loop aborts the import.
                    LU = Import3361(TempTechNumber, Scanner, SR, _CurrentControlUnit.Loops[(int)TempTechNumber.Loop]);
                    break;
                case eWin512LoopUnitType.MIOForFanControl:
                    LU = ImportMIOForFanControl(Scanner,SR);
                    break;
                case eWin512LoopUnitType.AddressableSiren3377:
                    LU = ImportSounderOrSiren(Scanner, SR, new ASI3377());
                    break;
                case eWin512LoopUnitType.AddressableSounderbase3378:
                    LU = ImportSounderOrSiren(Scanner, SR, new ASB3378());
                    break;
                case eWin512LoopUnitType.SU2_TwoVoltageOutput:
                    LU = Import3364(Scanner, SR);
                    break;
                case eWin512LoopUnitType.AddressableBeacon:
                    LU = Import4380(Scanner, SR);
                    break;
                case eWin512LoopUnitType.HSE_HeatSensor3308:
                    LU = Import3308(Scanner);
                    break;
                case eWin512LoopUnitType.MSE_MultiSensor3316:
                    LU = Import3316(Scanner);
                    break;
                case eWin512LoopUnitType.MCP_ManualCallPoint:
                    LU = Import2333(Scanner);
                    break;
                case eWin512LoopUnitType.ManualCallPoint3333:
                    LU = Import3333(Scanner);
                    break;
                case eWin512LoopUnitType.ExternalPowerSupply3366:
                    LU = Import3366(Scanner);
                    break;
                case eWin512LoopUnitType.ASF_ShortCutIsolator:
                    LU = Import4370(Scanner);
                    break;
                case eWin512LoopUnitType.ZI_ZoneInterface:
                    LU = Import2821(Scanner);
                    break;
                case eWin512LoopUnitType.AAFControl:
                    LU = ImportAAFC(Scanner);
                    break;
                case eWin512LoopUnitType.OPT_OpticalSensor:
                    LU = Import2304(Scanner);
                    break;
                case eWin512LoopUnitType.ION_IonizationSensor:
                    LU = Import2300(Scanner);
                    break;
                case eWin512LoopUnitType.AHD_AddressableBaseEnclosedHeatDetector:
                    LU = Import2340(Scanner);
                    break;
                case eWin512LoopUnitType.RU4_FourRelayedOutput:
                    Skip2265(SR,TempTechNumber);
                    break;
                case eWin512LoopUnitType.SU4_FourVoltageOutput:
                    Skip2262(SR, TempTechNumber);
                    break;
                case eWin512LoopUnitType.ADB_AddressableIn2330Base:
                    LU = Import2330(Scanner,TempTechNumber);
                    break;
                case eWin512LoopUnitType.OPT_OpticalSensorIn2210Base:
                    Skip2202(Scanner,TempTechNumber);
                    break;
                case eWin512LoopUnitType.ION_IonizationSensorIn2210Base:
                    Skip2200(Scanner, TempTechNumber);
                    break;
                case eWin512LoopUnitType.UPI_UnitForProgrammableInputs:
                    Skip2276(Scanner, SR, TempTechNumber);
                    break;
                case eWin512LoopUnitType.PU_PresentationUnit:
                    Skip2235(Scanner,TempTechNumber);
                    break;
            }

            if (LU != null)
            {
                // The address becomes the unit's Id and the loop becomes its parent, overriding
                // any values the reader set.
                LU.Id = (uint)TempTechNumber.Address;
                LU.Parent = _CurrentControlUnit.Loops[(int)TempTechNumber.Loop];
                AddToDocSerializing(LU);
            }
        }

        private void Skip2235(StringScanner sc, TechnicalNumber tn)
        {
            _Messages.Add(string.Format(Resources.Import2235NotSupported, tn));
        }

        /// <summary>
        /// Reports, then consumes the eight lines that follow this unit's header.
        /// </summary>
        private void Skip2276(StringScanner sc, StreamReader SR,TechnicalNumber tn)
        {
            _Messages.Add(string.Format(Resources.Import2276NotSupported, tn));
            for (int k = 0; k < 8; k++)
            {
                SR.ReadLine();
            }
        }

        private void Skip2202(StringScanner sc, TechnicalNumber tn)
        {
            _Messages.Add(string.Format(Resources.Import2202NotSupported, tn));
        }

        private void Skip2200(StringScanner sc, TechnicalNumber tn)
        {
            _Messages.Add(string.Format(Resources.Import2200NotSupported, tn));
        }

        /// <summary>
        /// Reads the alarm point without the quiet flag, a 1-digit external-line code and a 2-digit
        /// value. Code 2 reports that the external line's alarm point is lost, and any code above 1
        /// turns on UseExternalLine.
        /// </summary>
        private LoopUnit Import2330(StringScanner sc, TechnicalNumber tn)
        {
            ADB2330 LU = new ADB2330();
            ImportAlarmPoint(LU.AlarmPoint, sc, false);
            int dca = sc.ReadInt(1);
            LU.UseExternalLine = dca > 1;
            int temp = sc.ReadInt(2);
            if (dca == 2)
            {
                string s = string.Format(Resources.Import2330ExternalLineAlarmPointLost, tn, LU.AlarmPoint.Zone, temp);
                _Messages.Add(s);
            }
            sc.Skip(3);
            LU.Name = sc.ReadString(40).TrimEnd();
            return LU;
        }

        /// <summary>
        /// Consumes the four lines that follow this unit's header before reporting.
        /// </summary>
        private void Skip2265(StreamReader SR,TechnicalNumber tn)
        {
            SR.ReadLine();
            SR.ReadLine();
            SR.ReadLine();
            SR.ReadLine();
            _Messages.Add(string.Format(Resources.Import2265NotSupported, tn));
        }

        private void Skip2262(StreamReader SR, TechnicalNumber tn)
        {
            SR.ReadLine();
            SR.ReadLine();
            SR.ReadLine();
            SR.ReadLine();
            _Messages.Add(string.Format(Resources.Import2262NotSupported, tn));
        }

        /// <summary>
        /// The alarm point here also reads the quiet flag, then 3 characters are skipped before the
        /// algorithm data and name.
        /// </summary>
        private LoopUnit Import2300(StringScanner sc)
        {
            ION2300 LU = new ION2300();
            ImportAlarmPoint(LU.AlarmPoint, sc);
            sc.Skip(3);
            ImportAlgorithmData(LU.AlgorithmData, sc);
            LU.Name = sc.ReadString(40).TrimEnd();
            return LU;
        }

        private LoopUnit Import2304(StringScanner sc)
        {
            OPT2304 LU = new OPT2304();
            ImportAlarmPoint(LU.AlarmPoint, sc);
            sc.Skip(3);
            ImportAlgorithmData(LU.AlgorithmData, sc);
            LU.Name = sc.ReadString(40).TrimEnd();
            return LU;
        }

        private LoopUnit Import2340(StringScanner sc)
        {
            AHD2340_2341 LU = new AHD2340_2341();
            ImportAlarmPoint(LU.AlarmPoint, sc, false);
            LU.Name = sc.ReadString(40).TrimEnd();
            return LU;
        }

        /// <summary>
        /// Reads the unit's zone and five zone/address pairs, three digits each, then the name.
        /// </summary>
        private LoopUnit ImportAAFC(StringScanner sc)
        {
            AlarmAcknowledgeFacilityControl LU = new AlarmAcknowledgeFacilityControl();
            LU.AAFCZone = sc.ReadUInt(3);
            for (int k = 0; k < 5; k++)
            {
                LU.ZoneAddresses[k].Zone = sc.ReadUInt(3);
                LU.ZoneAddresses[k].Address = sc.ReadUInt(3);
            }
            LU.Name = sc.ReadString(40).TrimEnd();
            return LU;
        }

        private LoopUnit Import2821(StringScanner sc)
        {
            ZI12821 LU = new ZI12821();
            ImportAlarmPoint(LU.AlarmPoint, sc, false);
            sc.Skip(3);
            LU.Name = sc.ReadString(40).TrimEnd();
            return LU;
        }

        private LoopUnit Import4370(StringScanner sc)
        {
            SCI4370 LU = new SCI4370();
            // A single digit holds the sequence number.
            LU.SequenceNumber = sc.ReadUInt(1);
            LU.Name = sc.ReadString(40).TrimEnd();
            return LU;
        }

        private LoopUnit Import3366(StringScanner sc)
        {
            EPS3366 LU = new EPS3366();
            LU.Name = sc.ReadString(40).TrimEnd();
            return LU;
        }

        private LoopUnit Import3333(StringScanner sc)
        {
            MCP3333 LU = new MCP3333();
            ImportAlarmPoint(LU.AlarmPoint, sc, false);
            LU.Name = sc.ReadString(40).TrimEnd();
            return LU;
        }

        private LoopUnit Import2333(StringScanner sc)
        {
            MCP2333 LU = new MCP2333();
            ImportAlarmPoint(LU.AlarmPoint, sc, false);
            LU.Name = sc.ReadString(40).TrimEnd();
            return LU;
        }

        /// <summary>
        /// The name is the rest of the header line, not a fixed 40 characters. One output line
        /// follows, and that output's name is replaced with the resource pattern formatted with 0.
        /// </summary>
        private LoopUnit Import4380(StringScanner sc, StreamReader SR)
        {
            AddressableBeacon4380 LU = new AddressableBeacon4380();
            LU.Name = sc.ReadLine().TrimEnd();
            Import4380Output(LU.Outputs[0], SR);
            LU.Outputs[0].Name = string.Format(Resources.DefaultNamePatternRelayOutput, 0);
            return LU;
        }

        /// <summary>
        /// A door-closing flag and the name come from the header; then three output lines fill the
        /// unit's first three outputs in order.
        /// </summary>
        private LoopUnit Import3364(StringScanner sc, StreamReader SR)
        {
            SU23364 LU = new SU23364();
            LU.FireDoorClosing = sc.ReadBoolFlag();
            LU.Name = sc.ReadString(40).TrimEnd();  // SU2 Name 
            ImportOutput(LU.Outputs[0], SR);
            ImportOutput(LU.Outputs[1], SR);
            ImportOutput(LU.Outputs[2], SR);
            return LU;
        }

        /// <summary>
        /// Three lines follow the header, for high, medium and low priority. Each holds a 1-digit
        /// sound type and the common output fields with no leading letter. Output names come from
        /// resources rather than the file.
        /// </summary>
        private LoopUnit ImportSounderOrSiren(StringScanner sc, StreamReader SR, SounderOrSiren LU)
        {
            LU.Name = sc.ReadString(40).TrimEnd();
            sc.Reset(SR.ReadLine());
            LU.HighPrioritySoundType =  (eSoundType)sc.ReadInt(1);
            ImportOutputCommonStuff(LU.HighPriorityOutput, sc);
            LU.HighPriorityOutput.Name = Resources.OUTPUT_HighPriorityOutput;
            sc.Reset(SR.ReadLine());
            LU.MediumPrioritySoundType = (eSoundType)sc.ReadInt(1);
            ImportOutputCommonStuff(LU.MediumPriorityOutput, sc);
            LU.MediumPriorityOutput.Name = Resources.OUTPUT_MediumPriorityOutput;
            sc.Reset(SR.ReadLine());
            LU.LowPrioritySoundType = (eSoundType)sc.ReadInt(1);
            ImportOutputCommonStuff(LU.LowPriorityOutput, sc);
            LU.LowPriorityOutput.Name = Resources.OUTPUT_LowPriorityOutput;
            return LU;
            
        }

        /// <summary>
        /// Reads two flags, a 2-digit extension card number kept in Tag for ImportIOMatrixFan, the
        /// name and one output line. The second output is built with fixed values instead of being
        /// read.
        /// </summary>
        private LoopUnit ImportMIOForFanControl(StringScanner sc,StreamReader SR)
        {
            MIO3361ForFanControl RetVal = new MIO3361ForFanControl()
            {
                InputSupervised = sc.ReadBoolFlag(),
                OutputLatched = sc.ReadBoolFlag()
            };
            RetVal.Tag = sc.ReadInt(2);     //Extension card number
            RetVal.Name = sc.ReadString(40).TrimEnd();
            RetVal.EnhancedFanControl = false;
            MIO3361ForFanControl MFC = RetVal as MIO3361ForFanControl;
            ImportOutput(MFC.Outputs[0], SR);
            // The unit's activation follows the activation of the output that was read.
            MFC.Activation = MFC.Outputs[0].Activation;
            MFC.Outputs[0].Name = Resources.FANCONTROL_OutputNameRe0;
            MFC.Outputs[1].Id = 1;
            MFC.Outputs[1].Name = Resources.FANCONTROL_OutputNameRe1;
            MFC.Outputs[1].Type = 0x05;
            MFC.Outputs[1].Activation = true;
            MFC.Outputs[1].SignalPeriod = _Doc.OutputSignalPeriods[0];
            // Collected so that the fan-control board of the same P file, read later, can link
            // this unit to its fan.
            _MIOForFanControls.Add(MFC);
            return RetVal;
        }

        /// <summary>
        /// MIO fan units of the current P file, reset by ImportPFile, waiting to be matched by
        /// extension card number.
        /// </summary>
        private List<MIO3361ForFanControl> _MIOForFanControls;

        /// <summary>
        /// Reads the name from the header, then one line for each of the two inputs and two
        /// outputs. The two input lines use different layouts, which is why there are two input
        /// readers.
        /// </summary>
        private LoopUnit Import3361(TechnicalNumber tn, StringScanner sc, StreamReader SR, Loop parent)
        {
            MIO3361 RetVal = new MIO3361()
            {
                Parent = parent,
                Name = sc.ReadString(40).TrimEnd(), // Get LoopUnit name
                Id =(uint) tn.Address
            };
            ImportMIOInput0(RetVal.Inputs[0], SR, RetVal);
            ImportMIOInput1(RetVal.Inputs[1], SR, RetVal);
            ImportOutput(RetVal.Outputs[0], SR);
            ImportOutput(RetVal.Outputs[1], SR);
            return RetVal;
        }

        private LoopUnit Import3308(StringScanner sc)
        {
            AHD3308 RetVal = new AHD3308();
            ImportAlarmPoint(RetVal.AlarmPoint, sc, true);
            sc.Skip(3);
            ImportAlgorithmData(RetVal.AlgorithmData, sc);
            RetVal.Name = sc.ReadString(40).TrimEnd();  // Get LU name
            return RetVal;
        }

        /// <summary>
        /// Maps the stored algorithm code to an index in the document's algorithm list; for example
        /// 0x0c gives 0 and 0x17 gives 18. Codes not listed, such as 0x01 or values above 0x17,
        /// give -1.
        /// </summary>
        private int GetG3AlgorithmIndex(int win512index)
        {
            switch (win512index)
            {
                case 0x00:
                    return 19;
                case 0x02:
                    return 20;
                case 0x05:
                    return 15;
                case 0x06:
                    return 12;
                case 0x07:
                    return 16;
                case 0x08:
                    return 13;
                case 0x09:
                    return 17;
                case 0x0a:
                    return 14;
                case 0x0b:
                    return 6;
                case 0x0c:
                    return 0;
                case 0x0d:
                    return 7;
                case 0x0e:
                    return 1;
                case 0x0f:
                    return 8;
                case 0x10:
                    return 2;
                case 0x11:
                    return 9;
                case 0x12:
                    return 3;
                case 0x13:
                    return 10;
                case 0x14:
                    return 4;
                case 0x15:
                    return 11;
                case 0x16:
                    return 5;
                case 0x17:
                    return 18;
            }
            return -1;
        }

        private LoopUnit Import3304(StringScanner sc)
        {
            OPT4301 RetVal = new OPT4301();
            ImportAlarmPoint(RetVal.AlarmPoint, sc, true);
            sc.Skip(3);
            ImportAlgorithmData(RetVal.AlgorithmData, sc);
            RetVal.Name = sc.ReadString(40).TrimEnd();  // Get LU name
            return RetVal;
        }

        /// <summary>
        /// Reads the smoke point with its quiet flag, 3 skipped characters and the smoke algorithm
        /// data, then the heat point without a quiet flag and the heat algorithm data with no skip
        /// in between. A 1-digit code then selects the functionality.
        /// </summary>
        private LoopUnit Import3316(StringScanner sc)
        {
            AMD4300 RetVal = new AMD4300();
            ImportAlarmPoint(RetVal.SmokeAlarmPoint, sc, true);         // Import smoke alarm point
            sc.Skip(3);
            ImportAlgorithmData(RetVal.SmokeAlgorithmData, sc);                 // Import smoke algorithm settings
            ImportAlarmPoint(RetVal.HeatAlarmPoint, sc, false);         // Import heat alarm point
            ImportAlgorithmData(RetVal.HeatAlgorithmData, sc);                  // Import heat algorithm settings
            // Codes 1 and 2 clear the heat point's tag, so UpdateAlarmPoints later leaves its
            // AlwaysOff channels alone. Code 1 also forces both heat algorithms to index 18. Code
            // 0 and unknown codes give 0.
            switch (sc.ReadInt(1))
            {
                case 0:
                    RetVal.Functionality = 0;
                    break;
                case 1:
                    RetVal.Functionality = 2;
                    RetVal.HeatAlarmPoint.Tag = null;
                    RetVal.HeatAlgorithmData.RegularAlgorithm = _Doc.Algorithms[18];
                    RetVal.HeatAlgorithmData.AlternativeAlgorithm = _Doc.Algorithms[18];
                    RetVal.HeatAlarmPoint.DisableTimeChannel = _Doc.AlwaysOff;
                    RetVal.HeatAlarmPoint.AlertAnnunciationTimeChannel = _Doc.AlwaysOff;
                    RetVal.HeatAlarmPoint.TwoUnitDependentTimeChannel = _Doc.AlwaysOff;
                    break;
                case 2:
                    RetVal.Functionality = 1;
                    RetVal.HeatAlarmPoint.Tag = null;
                    RetVal.HeatAlarmPoint.DisableTimeChannel = _Doc.AlwaysOff;
                    RetVal.HeatAlarmPoint.AlertAnnunciationTimeChannel = _Doc.AlwaysOff;
                    RetVal.HeatAlarmPoint.TwoUnitDependentTimeChannel = _Doc.AlwaysOff;
                    break;
                default:
                    RetVal.Functionality = 0;
                    break;
            }
            
            RetVal.Name = sc.ReadString(40).TrimEnd();      // Get LU name
            return RetVal;
        }

        /// <summary>
        /// Registers the data for UpdateUsedAlgorithmData, then maps a 3-digit regular and a
        /// 3-digit alternative code. An unmappable code adds a message and keeps the previous
        /// value. A 2-digit time channel code goes into Tag.
        /// </summary>
        private void ImportAlgorithmData(AlgorithmData ad, StringScanner sc)
        {
            // Added before any field is read, so the data is resolved later even if a code cannot
            // be mapped.
            _Algorithms.Add(ad);    // Save for later use
            int Temp = sc.ReadInt(3);
            int i = GetG3AlgorithmIndex(Temp);
            if (i != -1)
            {
                ad.RegularAlgorithm = _Doc.Algorithms[i];
            }
            else
            {
                _Messages.Add("Error reading algorithm");
            }

            Temp = sc.ReadInt(3);
            i = GetG3AlgorithmIndex(Temp);
            if (i != -1)
            {
                ad.AlternativeAlgorithm = _Doc.Algorithms[i];
            }
            else
            {
                _Messages.Add("Error reading algorithm");
            }
            ad.Tag = sc.ReadInt(2);
        }

        /// <summary>
        /// Reads 3-digit zone, 2-digit address, three flags and three 2-digit time channel codes,
        /// plus the quiet flag when asked. The codes wait in an AlarmPointData tag until
        /// UpdateAlarmPoints resolves them.
        /// </summary>
        private void ImportAlarmPoint(AlarmPoint ap, StringScanner sc, bool fReadQuietAlarm = true)
        {
            ap.Zone = sc.ReadUInt(3);
            ap.Address = sc.ReadUInt(2);
            AlarmPointData aptag = new AlarmPointData();
            aptag.AlwaysDependent = sc.ReadBoolFlag();
            ap.Delayed = sc.ReadBoolFlag();
            aptag.AlwaysAlert = sc.ReadBoolFlag();
            aptag.AlertAnnunciationTimeChannel = sc.ReadInt(2);
            aptag.DisableTimeChannel = sc.ReadInt(2);
            aptag.TwoUnitDependentTimeChannel = sc.ReadInt(2);
            if (fReadQuietAlarm)
            {
                ap.QuietAlarm = sc.ReadBoolFlag();
            }
            ap.Tag = aptag;
        }

        /// <summary>
        /// Raw time channel codes and "always" flags of one alarm point, kept in its Tag until
        /// every time channel exists.
        /// </summary>
        public class AlarmPointData
        {
            public bool AlwaysAlert;
            public bool AlwaysDependent;
            public int AlertAnnunciationTimeChannel;
            public int DisableTimeChannel;
            public int TwoUnitDependentTimeChannel;
        }

        /// <summary>
        /// Raw per-unit values that can only be applied once all control units are read.
        /// </summary>
        public class ControlUnitTag
        {
            public string SelectiveAlarmPresentation;
            public bool UseFaultLatching;
        }

        /// <summary>
        /// Technical number and output position of the output an activate-output input should
        /// drive, resolved by UpdateActivateOutput.
        /// </summary>
        public class ActivateOutputData
        {
            public TechnicalNumber TechNo;
            public int Output;
        }

        /// <summary>
        /// Reads one H line per loop of the unit. The loop is chosen by the digit in the line, not
        /// by the line's position, so the lines can come in any order.
        /// </summary>
        private void ImportLoops(StreamReader SR)
        {
            for (int k = 0; k < _CurrentControlUnit.Loops.Count; k++)
            {
                StringScanner Scanner = new StringScanner(SR.ReadLine());
                Scanner.Skip(1);    // Skip initial 'H'
                _CurrentLoop = _CurrentControlUnit.Loops[Scanner.ReadInt(1)]; //Get Loop number
                _CurrentLoop.Disabled = Scanner.ReadBoolFlag();
                Scanner.Skip(1);      // Skip text area number
                _CurrentLoop.Name = Scanner.ReadString(40).TrimEnd();     // Get loop name
                UpdateProgress();
            }
        }

        /// <summary>
        /// Counts one finished work unit and reports the new percentage to the Task.
        /// </summary>
        private void UpdateProgress()
        {
            _CurrentProgress++;
            FireOnProgress();
        }

        /// <summary>
        /// Six output lines in fixed order: four voltage outputs, then two relay outputs.
        /// </summary>
        private void ImportControlUnitOutputs(StreamReader SR)
        {
            ImportOutput(_CurrentControlUnit.VoltageOutputs[0], SR);
            ImportOutput(_CurrentControlUnit.VoltageOutputs[1], SR);
            ImportOutput(_CurrentControlUnit.VoltageOutputs[2], SR);
            ImportOutput(_CurrentControlUnit.VoltageOutputs[3], SR);
            ImportOutput(_CurrentControlUnit.RelayOutputs[0], SR);
            ImportOutput(_CurrentControlUnit.RelayOutputs[1], SR);
        }

        /// <summary>
        /// Same as the general reader, but a supervised flag sits between the common fields and the
        /// name.
        /// </summary>
        private void ImportOutput(SupervisedVoltageOutput O, StreamReader SR)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine());
            Scanner.Skip(1);    // Skip initial 'O'
            ImportOutputCommonStuff(O, Scanner);
            O.Supervised = Scanner.ReadBoolFlag();
            O.Name = Scanner.ReadString(40).TrimEnd();   // Get output name
        }

        /// <summary>
        /// The beacon output line may or may not hold a flag before its name; NextIsBoolFlag
        /// decides whether one is consumed so the name still lines up.
        /// </summary>
        private void Import4380Output(Output O, StreamReader SR)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine());
            Scanner.Skip(1);    // Skip initial 'O'
            ImportOutputCommonStuff(O, Scanner);
            if (Scanner.NextIsBoolFlag())
            {
                Scanner.ReadBoolFlag();
            }
            O.Name = Scanner.ReadString(40).TrimEnd();   // Get output name
        }

        private void ImportOutput(Output O, StreamReader SR)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine());
            Scanner.Skip(1);    // Skip initial 'O'
            ImportOutputCommonStuff(O, Scanner);
            O.Name = Scanner.ReadString(40).TrimEnd();   // Get output name
        }

        /// <summary>
        /// The line has no leading letter. Its sound type always goes to the high-priority setting,
        /// whichever output O is.
        /// </summary>
        private void ImportSounderOutput(Output O, StreamReader SR, SounderOrSiren LU)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine());
            LU.HighPrioritySoundType = (eSoundType)Scanner.ReadInt(1);
            ImportOutputCommonStuff(O, Scanner);
            O.Name = Scanner.ReadString(40).TrimEnd();   // Get output name
        }

        /// <summary>
        /// Shared field order of every output line: 3-digit id, 1-digit type, activation flag, 2
        /// skipped characters, 3-digit expression index, 2-digit signal period and 3-digit
        /// interlocking index.
        /// </summary>
        private void ImportOutputCommonStuff(Output O, StringScanner sc)
        {
            O.Id = sc.ReadUInt(3);                 // Get output ID
            O.Type = sc.ReadUInt(1);               // Get Output type
            O.Activation = sc.ReadBoolFlag();      // Get Output Activation
            sc.Skip(2);                            // Error Information Settings
            int TempInt = sc.ReadInt(3);           // Get Output Control Expression index
            if (TempInt > 0)
            {
                // The index is 1-based into this unit's expressions: 4 selects
                // _ControlExpressions[3]; 0 gives an empty expression.
                O.ControlExpression = Parser.FromShortCodes(_ControlExpressions[TempInt - 1]);
            }
            else
            {
                O.ControlExpression = string.Empty;
            }
            TempInt = sc.ReadInt(2);
            // The period number is 1-based, and 0 is treated as 1: 0 and 1 both pick
            // OutputSignalPeriods[0], and 5 picks index 4.
            if (TempInt == 0)
            {
                TempInt = 1;
            }
            O.SignalPeriod = _Doc.OutputSignalPeriods[TempInt - 1];

            TempInt = sc.ReadInt(3);     // Get Interlocking Index
            O.InterlockingIndex = TempInt == 0xff ? 0x3ff : TempInt;
        }

        /// <summary>
        /// External faults created in this import, used to keep their names unique; reset by Read.
        /// </summary>
        private List<ExternalFault> ExternalFaults { get; set; }

        /// <summary>
        /// Appends " (n)" until the name is free. The first clash gives "Pump (2)", and if that is
        /// taken too, "Pump (3)"; the counter starts at 1 and is raised before its first use.
        /// </summary>
        private string GetUniqueNameExternalFault( string s)
        {
            string original = s;
            int indx = 1;
            while (ExternalFaults.Exists(x => x.Name == s))
            {
                indx++;
                s = string.Format("{0} ({1})",original, indx);
            }

            return s;
        }

        /// <summary>
        /// Reads an 80-character fault name, makes it unique and reports a rename. The fault is
        /// recorded before being returned, so later clashes see it.
        /// </summary>
        private ExternalFault CreateUniqueExternalFault(Input I, StringScanner sc, uint id)
        {
            string s = sc.ReadString(80).TrimEnd();
            string s2 = GetUniqueNameExternalFault(s);
            if (s2 != s)
            {
                _Messages.Add(string.Format(Resources.ImportExternalFaultConflict,s,s2));
            }

            ExternalFault ex = new ExternalFault(s2, id, I);
            ExternalFaults.Add(ex);
            return ex;
        }


        /// <summary>
        /// Reads one input line: the leading letter, a 3-digit id, a 2-digit type and an activation
        /// flag, then type-specific fields and the name as the rest of the line. Triggers that are
        /// document objects are added only when fAddTrigger is true.
        /// </summary>
        private void ImportInput(Input I, StreamReader SR, bool fAddTrigger= true)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine());
            Scanner.Skip(1);          // Skip initial 'I'
            I.Id = Scanner.ReadUInt(3);
            int W512InputType = Scanner.ReadInt(2);
            I.Activation = Scanner.ReadBoolFlag();
            // Type codes not listed leave the input's type, name and trigger as they were.
            switch ((eWin512InputType)W512InputType)
            {
                case eWin512InputType.NotUsed:
                    I.Type = Application.Instance.GetInputType(0);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.AlarmKeyBox:
                    I.Type = Application.Instance.GetInputType(1);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.AlertAnnouncementAcknowledge:
                    I.Type = Application.Instance.GetInputType(2);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.AlertAnnouncementReset:
                    I.Type = Application.Instance.GetInputType(3);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.FaultSignalExternalPowerSupply:
                    I.Type = Application.Instance.GetInputType(4);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.FaultSignalExternalFuses:
                    I.Type = Application.Instance.GetInputType(5);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ExternalTimeChannel:
                    I.Type = Application.Instance.GetInputType(6);
                    // A 2-digit channel number builds the name "<resource text> n", which
                    // ConvertTimeChannel later searches for to resolve codes 15 to 63.
                    uint tcnr = Scanner.ReadUInt(2);
                    I.Trigger = new ExternalTimeChannel(Resources.GENERAL_ExternalTimechannel + " " + tcnr.ToString(), tcnr, I);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    if (fAddTrigger)
                    {
                        AddToDoc(I.Trigger);
                    }
                    break;
                case eWin512InputType.GeneralFire:
                    I.Type = Application.Instance.GetInputType(7);
                    uint zone = Scanner.ReadUInt(3);
                    uint address = Scanner.ReadUInt(2);
                    // The point gets AlwaysOff channels and no AlarmPointData tag, so
                    // UpdateAlarmPoints does not change them.
                    I.Trigger = new AlarmPoint()
                    {
                                Zone                        = zone,
                                Address                     = address,
                                DisableTimeChannel          = _Doc.AlwaysOff,
                                AlertAnnunciationTimeChannel = _Doc.AlwaysOff,
                                TwoUnitDependentTimeChannel = _Doc.AlwaysOff,
                                FreeText                    = "",
                                NumberOfAlarmPoints         = 1,
                                Parent                      = I,
                                Name                        = Scanner.ReadLine().TrimEnd()
                    };
                    if (fAddTrigger)
                    {
                        AddToDoc(I.Trigger);
                    }
                    break;
                case eWin512InputType.ActivatedRoutingEquipment:
                    I.Type = Application.Instance.GetInputType(8);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ActivatedExtinguishing:
                    I.Type = Application.Instance.GetInputType(18);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ActivatedFireVentilation:
                    I.Type = Application.Instance.GetInputType(17);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ExternalFault:
                    I.Type = Application.Instance.GetInputType(9);
                    uint id = Scanner.ReadUInt(3);
                    I.Trigger = CreateUniqueExternalFault(I, Scanner, id);
                    I.Trigger.Parent = I;
                    I.Name = Scanner.ReadLine().TrimEnd();
                    if (fAddTrigger)
                    {
                        AddToDoc(I.Trigger);
                    }
                    break;
                case eWin512InputType.ExtinguishingStart:
                    I.Type = Application.Instance.GetInputType(26);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ExtinguishingStop:
                    I.Type = Application.Instance.GetInputType(27);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.InterlockingInput:
                    I.Type = Application.Instance.GetInputType(10);
                    uint ILI = Scanner.ReadUInt(3);
                    I.Trigger = null;
                    // 0xff becomes 0x3ff as for outputs, so equal indices on inputs and outputs
                    // still match in UpdateInterlockingCombinations.
                    I.InterlockingIndex = ILI == 0xff ? 0x3ff : (int) ILI;
                    I.Name = Scanner.ReadLine().TrimEnd();
                    break;
                case eWin512InputType.FaultMainsExternalPowerSupply:
                    I.Type = Application.Instance.GetInputType(11);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.FaultChargingExternalPowerSupply:
                    I.Type = Application.Instance.GetInputType(12);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.FireDoorClosingTestInput:
                    I.Type = Application.Instance.GetInputType(13);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.PreAlarmInput:
                    I.Type = Application.Instance.GetInputType(14);
                    uint zone14 = Scanner.ReadUInt(3);
                    uint address14 = Scanner.ReadUInt(2);

                    I.Trigger = new PreAlarmPoint(zone14, address14)
                                        {
                                            Parent = I,
                                            Name = Scanner.ReadLine().TrimEnd()
                                        };
                    if (fAddTrigger)
                    {
                        AddToDoc(I.Trigger);
                    }
                    break;
                case eWin512InputType.EvacuateInput:
                    I.Type = Application.Instance.GetInputType(25);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ActivateOutput:
                    I.Type = Application.Instance.GetInputType(19);
                    // Layout: 3 skipped characters, a 6-digit technical number, 2 skipped
                    // characters and a 2-digit output position. The target is resolved later by
                    // UpdateActivateOutput, so the trigger starts with no output.
                    Scanner.Skip(3);
                    ActivateOutputData aptag = new ActivateOutputData();
                    aptag.TechNo = new TechnicalNumber(Scanner.ReadInt(6));
                    Scanner.Skip(2);
                    aptag.Output = Scanner.ReadInt(2);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = new TriggerActivateOutput(null, I);
                    I.Tag = aptag;
                    break;
                case eWin512InputType.ExtinguishingAlarm:
                    I.Type = Application.Instance.GetInputType(21);
                    uint zone21 = Scanner.ReadUInt(3);
                    uint address21 = Scanner.ReadUInt(2);
                    I.Trigger = new AlarmPoint(zone21, address21, _Doc.AlwaysOff,
                                               _Doc.AlwaysOff, false,_Doc.AlwaysOff,
                                               false, eAlarmSource.Extinguishing, "")
                                                {
                                                    Parent = I,
                                                    Name = Scanner.ReadLine().TrimEnd()
                                                };
                    if (fAddTrigger)
                    {
                        AddToDoc(I.Trigger);
                    }
                    break;
                case eWin512InputType.SilenceAlarms:
                    I.Type = Application.Instance.GetInputType(20);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.AlarmFromCU:
                    // Only reported; the input's type, name and trigger are left as they were.
                    _Messages.Add(string.Format(Resources.ImportAlarmFromCU,I.HierarchicalIdName));
                    break;
                case eWin512InputType.ZoneLineInput:
                    {
                        I.Type = Application.Instance.GetInputType(16);
                        ZoneLineAlarmPoint z = new ZoneLineAlarmPoint(1, 1, _Doc.AlwaysOff, _Doc.AlwaysOff, false, _Doc.AlwaysOff, false, eAlarmSource.Addressable, "") ;
                        // The quiet flag is read here and the tag is set, so UpdateAlarmPoints
                        // later resolves the point's time channel codes.
                        ImportAlarmPoint(z, Scanner);
                        I.Name = Scanner.ReadLine().TrimEnd();
                        I.Trigger = z;
                        I.Trigger.Parent = I;
                        if (fAddTrigger)
                        {
                            AddToDoc(I.Trigger);
                        }
                        break;
                    }
                // These codes carry no fields that are read here, so the input keeps its previous
                // values.
                case eWin512InputType.ConvDetLoopOffset:
                case eWin512InputType.ConvDetLoop:
                case eWin512InputType.ShortCircuit:
                    break;
            }
        }

        /// <summary>
        /// Same layout as ImportInput, except that every type has one more flag before the name,
        /// which is read and discarded, and a longer zone-line layout. Only the external time
        /// channel trigger is added to the document.
        /// </summary>
        private void ImportMIOInput0(Input I, StreamReader SR, MIO3361 mio)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine());
            Scanner.Skip(1);          // Skip initial 'I'
            I.Id = Scanner.ReadUInt(3);
            int W512InputType = Scanner.ReadInt(2);
            I.Activation = Scanner.ReadBoolFlag();
            switch ((eWin512InputType)W512InputType)
            {
                case eWin512InputType.NotUsed:
                    I.Type = Application.Instance.GetInputType(0);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.AlarmKeyBox:
                    I.Type = Application.Instance.GetInputType(1);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.AlertAnnouncementAcknowledge:
                    I.Type = Application.Instance.GetInputType(2);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.AlertAnnouncementReset:
                    I.Type = Application.Instance.GetInputType(3);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.FaultSignalExternalPowerSupply:
                    I.Type = Application.Instance.GetInputType(4);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.FaultSignalExternalFuses:
                    I.Type = Application.Instance.GetInputType(5);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ExternalTimeChannel:
                    I.Type = Application.Instance.GetInputType(6);
                    uint tcnr = Scanner.ReadUInt(2);
                    I.Trigger = new ExternalTimeChannel(Resources.GENERAL_ExternalTimechannel + " " + tcnr.ToString(), tcnr, I);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    AddToDoc(I.Trigger);
                    break;
                case eWin512InputType.GeneralFire:
                    I.Type = Application.Instance.GetInputType(7);
                    uint zone = Scanner.ReadUInt(3);
                    uint address = Scanner.ReadUInt(2);
                    I.Trigger = new AlarmPoint( zone, address, _Doc.AlwaysOff, _Doc.AlwaysOff, false,false, "")
                    {
                        TwoUnitDependentTimeChannel = _Doc.AlwaysOff,
                        Parent                      = I
                    };
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    break;
                case eWin512InputType.ActivatedRoutingEquipment:
                    I.Type = Application.Instance.GetInputType(8);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ActivatedExtinguishing:
                    I.Type = Application.Instance.GetInputType(18);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ActivatedFireVentilation:
                    I.Type = Application.Instance.GetInputType(17);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ExternalFault:
                    I.Type = Application.Instance.GetInputType(9);
                    uint id = Scanner.ReadUInt(3);
                    I.Trigger = CreateUniqueExternalFault(I, Scanner, id);
                    I.Trigger.Parent = I;
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    break;
                case eWin512InputType.ExtinguishingStart:
                    I.Type = Application.Instance.GetInputType(26);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ExtinguishingStop:
                    I.Type = Application.Instance.GetInputType(27);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.InterlockingInput:
                    I.Type = Application.Instance.GetInputType(10);
                    uint ILI = Scanner.ReadUInt(3);
                    I.Trigger = null;
                    I.InterlockingIndex = ILI == 0xff ? 0x3ff : (int)ILI;
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    break;
                case eWin512InputType.FaultMainsExternalPowerSupply:
                    I.Type = Application.Instance.GetInputType(11);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.FaultChargingExternalPowerSupply:
                    I.Type = Application.Instance.GetInputType(12);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.FireDoorClosingTestInput:
                    I.Type = Application.Instance.GetInputType(13);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.PreAlarmInput:
                    I.Type = Application.Instance.GetInputType(14);
                    uint zone14 = Scanner.ReadUInt(3);
                    uint address14 = Scanner.ReadUInt(2);
                    I.Trigger = new PreAlarmPoint(zone14, address14)
                                    {
                                        Parent = I,
                                    };
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    break;
                case eWin512InputType.EvacuateInput:
                    I.Type = Application.Instance.GetInputType(25);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ActivateOutput:
                    I.Type = Application.Instance.GetInputType(19);
                    Scanner.Skip(3);
                    ActivateOutputData aptag = new ActivateOutputData();
                    aptag.TechNo = new TechnicalNumber(Scanner.ReadInt(6));
                    Scanner.Skip(2);
                    aptag.Output = Scanner.ReadInt(2);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = new TriggerActivateOutput(null, I);
                    I.Tag = aptag;
                    break;
                case eWin512InputType.ExtinguishingAlarm:
                    I.Type = Application.Instance.GetInputType(21);
                    uint zone21 = Scanner.ReadUInt(3);
                    uint address21 = Scanner.ReadUInt(2);
                    I.Trigger = new AlarmPoint(zone21, address21, _Doc.AlwaysOff,
                                               _Doc.AlwaysOff, false, _Doc.AlwaysOff,
                                               false, eAlarmSource.Extinguishing, "")
                    {
                        Parent = I,
                    };
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    break;
                case eWin512InputType.SilenceAlarms:
                    I.Type = Application.Instance.GetInputType(20);
                    Scanner.ReadBoolFlag();
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.AlarmFromCU:
                    _Messages.Add(string.Format(Resources.ImportAlarmFromCU, I.HierarchicalIdName));
                    break;
                // MIO zone line: alarm point without quiet flag, the short-circuit flag for the
                // MIO's first input, a 3-digit alarm point count, the quiet flag and a source flag
                // where set means Conventional.
                case eWin512InputType.ZoneLineInput:
                    I.Type = Application.Instance.GetInputType(16);
                    ZoneLineAlarmPoint z = new ZoneLineAlarmPoint(1, 1, _Doc.AlwaysOff, _Doc.AlwaysOff, false, _Doc.AlwaysOff, false, eAlarmSource.Addressable, "");
                    ImportAlarmPoint(z, Scanner, false);
                    mio.AlarmAtShortCircuit[0] = Scanner.ReadBoolFlag();
                    z.NumberOfAlarmPoints = Scanner.ReadUInt(3);
                    z.QuietAlarm = Scanner.ReadBoolFlag();
                    z.AlarmSource = Scanner.ReadBoolFlag() ? eAlarmSource.Conventional : eAlarmSource.Addressable;
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = z;
                    I.Trigger.Parent = I;
                    break;
                case eWin512InputType.ConvDetLoopOffset:
                case eWin512InputType.ConvDetLoop:
                case eWin512InputType.ShortCircuit:
                    break;
            }
        }

        /// <summary>
        /// Layout for the MIO's second input: like ImportInput without the extra flag. Zone-line
        /// input is not handled, and only the external time channel trigger is added to the
        /// document.
        /// </summary>
        private void ImportMIOInput1(Input I, StreamReader SR, MIO3361 mio)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine());
            Scanner.Skip(1);          // Skip initial 'I'
            I.Id = Scanner.ReadUInt(3);
            int W512InputType = Scanner.ReadInt(2);
            I.Activation = Scanner.ReadBoolFlag();
            switch ((eWin512InputType)W512InputType)
            {
                case eWin512InputType.NotUsed:
                    I.Type = Application.Instance.GetInputType(0);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.AlarmKeyBox:
                    I.Type = Application.Instance.GetInputType(1);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.AlertAnnouncementAcknowledge:
                    I.Type = Application.Instance.GetInputType(2);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.AlertAnnouncementReset:
                    I.Type = Application.Instance.GetInputType(3);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.FaultSignalExternalPowerSupply:
                    I.Type = Application.Instance.GetInputType(4);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.FaultSignalExternalFuses:
                    I.Type = Application.Instance.GetInputType(5);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ExternalTimeChannel:
                    I.Type = Application.Instance.GetInputType(6);
                    uint tcnr = Scanner.ReadUInt(2);
                    I.Trigger = new ExternalTimeChannel(Resources.GENERAL_ExternalTimechannel + " " + tcnr.ToString(), tcnr, I);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    AddToDoc(I.Trigger);
                    break;
                case eWin512InputType.GeneralFire:
                    I.Type = Application.Instance.GetInputType(7);
                    uint zone = Scanner.ReadUInt(3);
                    uint address = Scanner.ReadUInt(2);
                    I.Trigger = new AlarmPoint(zone, address, _Doc.AlwaysOff, _Doc.AlwaysOff, false,false, "")
                    {
                        TwoUnitDependentTimeChannel = _Doc.AlwaysOff,
                        Parent                      = I
                    };
                    I.Name = Scanner.ReadLine().TrimEnd();
                    break;
                case eWin512InputType.ActivatedRoutingEquipment:
                    I.Type = Application.Instance.GetInputType(8);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ActivatedExtinguishing:
                    I.Type = Application.Instance.GetInputType(18);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ActivatedFireVentilation:
                    I.Type = Application.Instance.GetInputType(17);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ExternalFault:
                    I.Type = Application.Instance.GetInputType(9);
                    uint id = Scanner.ReadUInt(3);
                    I.Trigger = CreateUniqueExternalFault(I, Scanner, id);
                    I.Trigger.Parent = I;
                    I.Name = Scanner.ReadLine().TrimEnd();
                    break;
                case eWin512InputType.ExtinguishingStart:
                    I.Type = Application.Instance.GetInputType(26);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ExtinguishingStop:
                    I.Type = Application.Instance.GetInputType(27);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.InterlockingInput:
                    I.Type = Application.Instance.GetInputType(10);
                    uint ILI = Scanner.ReadUInt(3);
                    I.Trigger = null;
                    I.InterlockingIndex = ILI == 0xff ? 0x3ff : (int)ILI;
                    I.Name = Scanner.ReadLine().TrimEnd();
                    break;
                case eWin512InputType.FaultMainsExternalPowerSupply:
                    I.Type = Application.Instance.GetInputType(11);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.FaultChargingExternalPowerSupply:
                    I.Type = Application.Instance.GetInputType(12);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.FireDoorClosingTestInput:
                    I.Type = Application.Instance.GetInputType(13);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.PreAlarmInput:
                    I.Type = Application.Instance.GetInputType(14);
                    uint zone14 = Scanner.ReadUInt(3);
                    uint address14 = Scanner.ReadUInt(2);

                    I.Trigger = new PreAlarmPoint(zone14, address14)
                    {
                        Parent = I,
                    };
                    I.Name = Scanner.ReadLine().TrimEnd();
                    break;
                case eWin512InputType.EvacuateInput:
                    I.Type = Application.Instance.GetInputType(25);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.ActivateOutput:
                    I.Type = Application.Instance.GetInputType(19);
                    Scanner.Skip(3);
                    ActivateOutputData aptag = new ActivateOutputData();
                    aptag.TechNo = new TechnicalNumber(Scanner.ReadInt(6));
                    Scanner.Skip(2);
                    aptag.Output = Scanner.ReadInt(2);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = new TriggerActivateOutput(null, I);
                    I.Tag = aptag;
                    break;
                case eWin512InputType.ExtinguishingAlarm:
                    I.Type = Application.Instance.GetInputType(21);
                    uint zone21 = Scanner.ReadUInt(3);
                    uint address21 = Scanner.ReadUInt(2);
                    I.Trigger = new AlarmPoint(zone21, address21, _Doc.AlwaysOff,
                                               _Doc.AlwaysOff, false, _Doc.AlwaysOff,
                                               false, eAlarmSource.Extinguishing, "")
                    {
                        Parent = I
                    };
                    I.Name = Scanner.ReadLine().TrimEnd();
                    break;
                case eWin512InputType.SilenceAlarms:
                    I.Type = Application.Instance.GetInputType(20);
                    I.Name = Scanner.ReadLine().TrimEnd();
                    I.Trigger = null;
                    break;
                case eWin512InputType.AlarmFromCU:
                    _Messages.Add(string.Format(Resources.ImportAlarmFromCU, I.HierarchicalIdName));
                    break;
                case eWin512InputType.ZoneLineInput:
                case eWin512InputType.ConvDetLoopOffset:
                case eWin512InputType.ConvDetLoop:
                case eWin512InputType.ShortCircuit:
                    break;
            }
        }


        /// <summary>
        /// Four input lines in fixed order, with their triggers added to the document.
        /// </summary>
        private void ImportControlUnitInputs(StreamReader SR)
        {
            ImportInput(_CurrentControlUnit.Inputs[0],SR);
            ImportInput(_CurrentControlUnit.Inputs[1], SR);
            ImportInput(_CurrentControlUnit.Inputs[2], SR);
            ImportInput(_CurrentControlUnit.Inputs[3], SR);
        }

        /// <summary>
        /// Collects the expression text after the first four characters of every line starting with
        /// S, in file order, so list position plus one is the index that outputs refer to.
        /// </summary>
        private void ImportControlExpressions(StreamReader SR)
        {
            _ControlExpressions.Clear();
            while (SR.Peek() == 'S')
            {
                StringScanner Scanner = new StringScanner(SR.ReadLine());
                Scanner.Skip(4);
                _ControlExpressions.Add(Scanner.ReadLine());
            }
            ConvertControlExpressions();
        }

        /// <summary>
        /// Rewrites doubled operators into spaced single ones and each mnemonic into its short
        /// code, in place. For example "FA1&amp;&amp;SA2" becomes "_001 &amp; _010". TA1(nn)
        /// references are left for UpdateControlExpressions.
        /// </summary>
        private void ConvertControlExpressions() 
        {
            for (int k = 0; k < _ControlExpressions.Count; k++)
            {
                _ControlExpressions[k]= _ControlExpressions[k].Replace("!!", " ! ");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("||", " | ");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("&&", " & ");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("FA1", "_001");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("FA2", "_002");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("FA3", "_003");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("FA4", "_004");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("PF1", "_005");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("PF2", "_006");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("PF3", "_007");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("PF4", "_008");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("SA1", "_009");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("SA2", "_010");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("SA3", "_011");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("SA4", "_012");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("DD1", "_013");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("ZD2", "_048");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("IAA", "_014");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("IPA", "_015");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("GIA", "_016");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("CIA", "_017");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("AT1", "_018");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("AT2", "_019");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("AT3", "_020");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("ZDI", "_021");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("APD", "_022");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("GB1", "_023");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("GF1", "_024");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("CF2", "_025");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("RPU", "_026");  
                _ControlExpressions[k] = _ControlExpressions[k].Replace("AA1", "_028");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("AA2", "_029");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("DO1", "_045");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("DO2", "_030");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("KO1", "_031");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("CO2", "_032");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("CO1", "_046");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("AD1", "_033");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("AD2", "_047");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("FDC", "_034");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("SS1", "_035");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("AAFZ", "_037");
                // ALZA must be replaced before ALZ; in the other order "ALZA" would become
                // "_038A".
                _ControlExpressions[k] = _ControlExpressions[k].Replace("ALZA", "_039");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("ALZ", "_038");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("FATA", "_043");
                _ControlExpressions[k] = _ControlExpressions[k].Replace("FATB", "_044");
                // GE1 is replaced with localized resource text rather than a short code.
                _ControlExpressions[k] = _ControlExpressions[k].Replace("GE1", Resources.ImportGeneralEncapsulated);    
            }
        }

        /// <summary>
        /// Reads the system-wide file. A failed version check returns false, which stops the import
        /// of every later file; after that, each section is consumed in fixed order.
        /// </summary>
        private bool ImportPSDFile(string folder, string file)
        {
            using (StreamReader SR = new StreamReader(System.IO.Path.Combine(folder, file), _Encoding))
            {
                if (!CheckVersion(SR))
                {
                    return false;
                }
                // The line after the version is discarded.
                SR.ReadLine();      //Skip content line
                ImportConvention(SR);
                ImportSystemName(SR);
                ImportUserDefinedLCDText(SR);
                // The line before the time channel blocks is discarded.
                SR.ReadLine();      //Skip timechannelname starting with 'T'
                ImportTimeChannels(SR);
                ImportNationalHolidays(SR);
                ImportTwoZoneDependency(SR);
                ImportAlertAnnunciation(SR);
                ImportDoorIndicationAndDisablementOfRoutingEquipment(SR);
                ImportOutputSignalPeriods(SR);
                ImportAlgorithms(SR);
                ImportMisc(SR);
                ImportDoorClosingByTime(SR);
            }
            return true;
        }

        /// <summary>
        /// After the leading letter: an active flag, then 2-digit hour and 2-digit minute. The date
        /// part of the stored DateTime is a fixed constant, so only the time of day matters.
        /// </summary>
        private void ImportDoorClosingByTime(StreamReader SR)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine().Substring(1)); //Skip starting character
            _System.DoorClosingByTimeActive = Scanner.ReadBoolFlag();
            _System.DoorClosingTime = new DateTime(2012, 1, 1, Scanner.ReadInt(2), Scanner.ReadInt(2),0);
        }

        /// <summary>
        /// Reads in order: 3-digit alarm point delay, daylight saving flag, 1-digit reset method,
        /// two flags, a skipped flag, 3-digit mains loss delay and three more flags.
        /// </summary>
        private void ImportMisc(StreamReader SR)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine().Substring(1)); //Skip starting character
            _System.AlarmPointDelayTime = Scanner.ReadUShort(3);
            _System.UseDayLightSaving = Scanner.ReadBoolFlag();
            // Reset method codes 0 to 2 are mapped; any other digit leaves the current setting.
            switch (Scanner.ReadInt(1))
            {
                case 0:
                    _System.AlarmResetMethod = eAlarmResetMethod.Reset2Of4Physical;
                    break;
                case 1:
                    _System.AlarmResetMethod = eAlarmResetMethod.Reset1Of4Physical;
                    break;
                case 2:
                    _System.AlarmResetMethod = eAlarmResetMethod.Reset1Of4Virtual;
                    break;
            }
            _System.UseEnhancedDisablement = Scanner.ReadBoolFlag();
            _System.SilenceBuzzerWithDoorSwitch = Scanner.ReadBoolFlag();
            Scanner.ReadBoolFlag();     //Skip flag that indicates that all programming with CS512-programme is allowed outside menu.
            _System.MainPowerLossFaultDelayTime = Scanner.ReadUShort(3);
            // A cleared flag cannot be represented, so it is only reported.
            if (!Scanner.ReadBoolFlag())
            {
                _Messages.Add(Resources.ImportPointAlarmPresentation);
            }
            _System.FlashLEDOn3333 = Scanner.ReadBoolFlag();
            // The file's flag has the opposite sense to GlobalResetOfFanControlOutputs, so it is
            // negated.
            _System.GlobalResetOfFanControlOutputs = !Scanner.ReadBoolFlag();

        }

        private void ImportAlgorithms(System.IO.StreamReader SR)
        {
            // Joins the next 24 lines and compares them with this fixed text. Any difference only
            // adds a message, because the algorithm values are not imported. The 35 lines after
            // them are consumed without being read.
            string BackupAlgorithms2 = "Q000001010018022002Q001001020035045002Q002001010013022003Q003001020025045003Q004001045060100001Q005004092112180000008020Q006004046056090000004010Q007003100120180Q008003050060090Q009003128148180Q010003064074090Q011002026036150018006Q012002026036120018012Q013002026036150018002Q014002026036120018004Q015002022030150015005Q016002022030120015010Q017002022030150015002Q018002022030120015004Q019002018024150012004Q020002018024120012008Q021002018024150012002Q022002018024120012004Q023005050058050058";
            StringBuilder b = new StringBuilder();
            for (int k = 0; k < 24; k++)
            {
                b.Append(SR.ReadLine());
            }
            if (b.ToString() != BackupAlgorithms2)
            {
                _Messages.Add(Resources.ImportChangedAlgorithms);
            }
            for (int k = 0; k < 35; k++)
            {
                SR.ReadLine();
            }
        }

        /// <summary>
        /// Reads ten lines, each addressing a period by its own 2-digit 1-based id. An id of 3
        /// writes OutputSignalPeriods[2]; an id of 0 or above the list size throws.
        /// </summary>
        private void ImportOutputSignalPeriods(StreamReader SR)
        {
            for (int k = 0; k < 10; k++)
            {
                StringScanner Scanner = new StringScanner(SR.ReadLine().Substring(1));
                int id = Scanner.ReadInt(2);
                _Doc.OutputSignalPeriods[id - 1].Type = (uint)Scanner.ReadInt(1);
                _Doc.OutputSignalPeriods[id - 1].DelayTime = (uint)Scanner.ReadInt(3);
                _Doc.OutputSignalPeriods[id - 1].PulseLength = (uint)Scanner.ReadInt(3);
                _Doc.OutputSignalPeriods[id - 1].PulseOff = (uint)Scanner.ReadInt(3);
                _Doc.OutputSignalPeriods[id - 1].DeActivation = (uint)Scanner.ReadInt(3);
                _Doc.OutputSignalPeriods[id - 1].Name = Scanner.ReadString(40).TrimEnd();
            }
        }

        /// <summary>
        /// The first digit must be 0, otherwise a message is added. The second digit, 0 to 2, picks
        /// the routing-equipment door behaviour; other digits leave it unchanged.
        /// </summary>
        private void ImportDoorIndicationAndDisablementOfRoutingEquipment(StreamReader SR)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine().Substring(1));
            if (Scanner.ReadInt(1) != 0)
            {
                _Messages.Add(Resources.ImportIndicationOpenDoor);
            }
            switch (Scanner.ReadInt(1))
            {
                case 0:
                    _System.DisableRoutingEquipmentByDoorSwitch = eRoutingEquipmentDoorBehaviour.OnlyForStart;
                    break;
                case 1:
                    _System.DisableRoutingEquipmentByDoorSwitch = eRoutingEquipmentDoorBehaviour.AlwaysActive;
                    break;
                case 2:
                    _System.DisableRoutingEquipmentByDoorSwitch = eRoutingEquipmentDoorBehaviour.NotActive;
                    break;
            }
        }

        /// <summary>
        /// Values above the supported maximums are clamped and reported: an acknowledge time of 150
        /// becomes 120, and an investigation time of 12 becomes 9.
        /// </summary>
        private void ImportAlertAnnunciation(StreamReader SR)
        {
            StringScanner Scanner = new StringScanner(SR.ReadLine().Substring(1)); // Skip starting character
            _System.AlertAnnunciationAcknowledgementTime = (uint)Scanner.ReadInt(3);
            if (_System.AlertAnnunciationAcknowledgementTime > 120)
            {
                _Messages.Add(Resources.ImportAlertAnnunciationAcknowledgeTooLong);
                _System.AlertAnnunciationAcknowledgementTime = 120;
            }
            _System.AlertAnnunciationInvestigationTime = (uint)Scanner.ReadInt(3);
            if (_System.AlertAnnunciationInvestigationTime > 9)
            {
                _Messages.Add(Resources.ImportAlertAnnunciationInvestigationTooLong);
                _System.AlertAnnunciationInvestigationTime = 9;
            }
            _System.NumberOfAlertAnnunciationZones = (uint)Scanner.ReadInt(1);
            _System.AAFAcknowledgeTime = (ushort)Scanner.ReadInt(2);
            _System.AAFInvestigationTime = (ushort)Scanner.ReadInt(1);
            _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = Scanner.ReadBoolFlag();
        }

        /// <summary>
        /// Each B line holds a 3-digit zone and a 1-digit group. Groups 1 and above append the zone
        /// to group-1 as "zzz,", and group 0 is ignored.
        /// </summary>
        private void ImportTwoZoneDependency(StreamReader SR)
        {
            while (SR.Peek() == 'B')
            {
                StringScanner Scanner = new StringScanner(SR.ReadLine().Substring(1));
                int zone = Scanner.ReadInt(3);
                int dependency = Scanner.ReadInt(1);
                if (dependency > 0)
                {
                    // For example zones 12 and 7, both in group 2, make TwoZoneDependencies[1]
                    // "012,007," before the trim below.
                    _System.TwoZoneDependencies[dependency - 1] += string.Format("{0:000},", zone);
                }
            }
            for (int k = 0; k < _System.TwoZoneDependencies.Count; k++)
            {
                // Removes the trailing comma from every group, giving "012,007".
                _System.TwoZoneDependencies[k] = _System.TwoZoneDependencies[k].TrimEnd(new char[] { ',' });
            }

        }

        /// <summary>
        /// Each H line holds a 4-digit year, 2-digit month, 2-digit day and a recurring flag. An
        /// impossible date makes the DateTime constructor throw, which aborts the import.
        /// </summary>
        private void ImportNationalHolidays(StreamReader SR)
        {
            while (SR.Peek() == 'H')
            {
                StringScanner Scanner = new StringScanner(SR.ReadLine().Substring(1));
                NationalHoliday NIH = new NationalHoliday(_System);
                int Year = Scanner.ReadInt(4);
                // A stored year of 127 is replaced by the year at import time.
                if (Year == 127)
                {
                    Year = DateTime.Now.Year;
                }
                NIH.Date = new DateTime(Year, Scanner.ReadInt(2), Scanner.ReadInt(2));
                NIH.Recurring = Scanner.ReadBoolFlag();
                _Doc.NationalHolidays.Add(NIH);
            }
        }

        private bool CheckVersion(StreamReader SR)
        {
            // Any first line other than this fixed text rejects the whole PSD file.
            if (SR.ReadLine() != "V00700")          // Software version on G3
            {
                _Messages.Add(Resources.ImportWrongVersion);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts from 0h5m granularity to 0h1m
        /// </summary>
        /// <param name="hour">5 min granularized hour, from 0 to 23, inclusive</param>
        /// <param name="minute">5 min granularized minute from, 0 to 55, inclusive</param>
        /// <returns>Converted time in 0h1m granularity</returns>
        private int G2TC2G3TC(int hour, int minute)
        {
            // Returns the number of five-minute steps since midnight: 08:30 gives 8*60/5 + 30/5 =
            // 96 + 6 = 102, and the 24:00 marker added by GetTimeChannelRecords gives 288.
            return hour*60/5 + minute/5;
        }

        /// <summary>
        /// Reads 13 channel blocks, each made of seven day lines and one holiday line, into
        /// InternalTimeChannels[2] to [14]. Eight more lines are then checked against a fixed text.
        /// </summary>
        private void ImportTimeChannels(StreamReader SR)
        {
            for (int k = 0; k < 13; k++)
            {
                List<TCRecord> Records = GetTimeChannelRecords(SR, 7);
                int TcInRecords = 0;
                while (TcInRecords < Records.Count)      //We need at least to intervals in our pairs
                {
                    // An on-record followed by any record forms one interval; a record that cannot
                    // start a pair is stepped over. The interval goes to the day of its on-record.
                    if (Records[TcInRecords].OnOff && TcInRecords + 1 < Records.Count)
                    {
                        Interval I = new Interval(G2TC2G3TC(Records[TcInRecords].Hour, Records[TcInRecords].Minute),
                                                  G2TC2G3TC(Records[TcInRecords + 1].Hour, Records[TcInRecords + 1].Minute));
                        // Day 0 is Monday and day 6 is Sunday, in the order of the day lines in
                        // the block.
                        switch (Records[TcInRecords].Day)
                        {
                            case 0:
                                _Doc.InternalTimeChannels[k + 2].MondayIntervals.Add(I);
                                break;
                            case 1:
                                _Doc.InternalTimeChannels[k + 2].TuesdayIntervals.Add(I);
                                break;
                            case 2:
                                _Doc.InternalTimeChannels[k + 2].WednesdayIntervals.Add(I);
                                break;
                            case 3:
                                _Doc.InternalTimeChannels[k + 2].ThursdayIntervals.Add(I);
                                break;
                            case 4:
                                _Doc.InternalTimeChannels[k + 2].FridayIntervals.Add(I);
                                break;
                            case 5:
                                _Doc.InternalTimeChannels[k + 2].SaturdayIntervals.Add(I);
                                break;
                            case 6:
                                _Doc.InternalTimeChannels[k + 2].SundayIntervals.Add(I);
                                break;
                        }
                        TcInRecords = TcInRecords + 2;
                    }
                    else
                    {
                        TcInRecords++;
                    }
                }
                //Now import holidays
                Records = GetTimeChannelRecords(SR, 1);
                TcInRecords = 0;
                while (TcInRecords < Records.Count)      //We need at least to intervals in our pairs
                {
                    if (Records[TcInRecords].OnOff && TcInRecords + 1 < Records.Count)
                    {
                        Interval I = new Interval(G2TC2G3TC(Records[TcInRecords].Hour, Records[TcInRecords].Minute),
                                                  G2TC2G3TC(Records[TcInRecords + 1].Hour,
                                                            Records[TcInRecords + 1].Minute));
                        _Doc.InternalTimeChannels[k + 2].NHIntervals.Add(I);
                        TcInRecords = TcInRecords + 2;
                    }
                    else
                    {
                        TcInRecords++;
                    }
                }
            }

            string proof = string.Empty;
            // The eight lines after the blocks are joined and compared with a fixed text; any
            // difference only adds a message, since those lines are not imported.
            for (int k = 0; k < 8; k++)
            {
                proof = proof + SR.ReadLine();
            }
            if (proof !=
                "T14100000000000000000000T14200000000000000000000T14300000000000000000000T14400000000000000000000T14500000000000000000000T14600000000000000000000T14700000000000000000000T14800000000000000000000")
            {
                _Messages.Add(Resources.ImportTimeChannel14NotImported);
            }
        }

        /// <summary>
        /// One switching point of a time channel: the day index, the hour and minute as stored, and
        /// whether the channel turns on or off there.
        /// </summary>
        internal class TCRecord
        {
            public int Day;
            public int Hour;
            public int Minute;
            public bool OnOff;
            public override string ToString()
            {
                return string.Format("Day {0}: {1:00}:{2:00} ", Day, Hour, Minute) + (OnOff ? "ON" : "Off");
            }
        }

        /// <summary>
        /// Reads ndays lines of four switching points each and cleans them into a list in which on-
        /// and off-records alternate within each day. Runs that cross midnight or wrap from the
        /// last day to the first are split at 24:00 and 00:00.
        /// </summary>
        static private List<TCRecord> GetTimeChannelRecords(StreamReader SR, int ndays)
        {
            List<TCRecord> allRecords = null;
            void CreateAllRecords()
            {
                allRecords = new List<TCRecord>();
                for (int k = 0; k < ndays; k++)
                {
                    // The first four characters of each line are skipped; the line's position
                    // gives its day index.
                    StringScanner Scanner = new StringScanner(SR.ReadLine().Substring(4));
                    allRecords.AddRange(GetOneDaysRecords(Scanner, k));
                }
            }

            TCRecord[] GetOneDaysRecords(StringScanner r, int day)
            {
                // Array elements and their initializers are evaluated in written order, so the
                // four records consume the line from left to right.
                TCRecord[] Records = new[]
                                         {
                                             new TCRecord()
                                                 {
                                                     Day    = day,
                                                     Hour   = r.ReadInt(2),
                                                     Minute = r.ReadInt(2),
                                                     OnOff  = r.ReadBoolFlag()
                                                 },
                                             new TCRecord()
                                                 {
                                                     Day    = day,
                                                     Hour   = r.ReadInt(2),
                                                     Minute = r.ReadInt(2),
                                                     OnOff  = r.ReadBoolFlag()
                                                 },
                                             new TCRecord()
                                                 {
                                                     Day    = day,
                                                     Hour   = r.ReadInt(2),
                                                     Minute = r.ReadInt(2),
                                                     OnOff  = r.ReadBoolFlag()
                                                 },
                                             new TCRecord()
                                                 {
                                                     Day    = day,
                                                     Hour   = r.ReadInt(2),
                                                     Minute = r.ReadInt(2),
                                                     OnOff  = r.ReadBoolFlag()
                                                 }
                                         };
                return Records;
            }

            // Passes every record to Debug.WriteLine, so each clean-up step below can be followed.
            void DebugAllRecords()
            {
                foreach (TCRecord record in allRecords)
                {
                    Debug.WriteLine(record, "Import", "GetTimeChannelRecords");
                }
            }

            // Handles a run still on at the end of the last day. Example: last record Sunday 20:00
            // on and first record Monday 06:00 off give an added Sunday 24:00 off and an inserted
            // Monday 00:00 on, that is, intervals Monday 00:00–06:00 and Sunday 20:00–24:00.
            void AdjustSundayToMonday()
            {
                if (allRecords[allRecords.Count - 1].OnOff)
                {
                    allRecords.Add(new TCRecord()
                    {
                        Day = allRecords[allRecords.Count - 1].Day,
                        Hour = 24,
                        Minute = 0,
                        OnOff = false,
                    });
                    // If the first day already starts with an on-record, that record is moved to
                    // 00:00 instead of a new one being inserted.
                    if (allRecords[0].OnOff)
                    {
                        allRecords[0].Hour = 0;
                        allRecords[0].Minute = 0;
                    }
                    else
                    {
                        allRecords.Insert(0, new TCRecord()
                        {
                            Day = allRecords[0].Day,
                            Hour = 0,
                            Minute = 0,
                            OnOff = true,
                        });
                    }
                }
                else
                {
                    // Without a wrap, a leading off-record has no run to close and is dropped.
                    // RemoveDuplicates never removes the first record, so the list is not empty
                    // when this check runs.
                    if (!allRecords[0].OnOff)
                    {
                        allRecords.RemoveAt(0);
                    }
                }
            }
            // An on-record followed by a record of a later day is closed at 24:00 and reopened at
            // 00:00 of the next day. For example Monday 22:00 on, Tuesday 06:00 off becomes Monday
            // 22:00 on, Monday 24:00 off, Tuesday 00:00 on, Tuesday 06:00 off.
            void SplitMidnightRuns()
            {
                for (int k = 0; k < allRecords.Count; k++)
                {
                    if (allRecords[k].OnOff && k + 1 < allRecords.Count)
                    {
                        if(allRecords[k].Day < allRecords[k+1].Day)
                        {
                            allRecords.Insert(
                               k + 1, new TCRecord()
                               {
                                   Day = allRecords[k].Day,
                                   Hour = 24,
                                   Minute = 0,
                                   OnOff = false,
                               });
                           allRecords.Insert(
                               k + 2, new TCRecord()
                               {
                                   Day = allRecords[k].Day + 1,
                                   Hour = 0,
                                   Minute = 0,
                                   OnOff = true,
                               });
                            // Together with the loop's increment this jumps past both inserted
                            // records to the original next record, so the inserted 00:00 on is not
                            // examined again.
                            k = k + 2;
                        }
                    }
                }
            }

            // Walks backwards and removes a record when the record before it on the same day has
            // the same state or the same time. For example Monday 08:00 on, 17:00 off, 00:00 off,
            // 00:00 off keeps only 08:00 on and 17:00 off.
            void RemoveDuplicates()
            {
                for (int k = allRecords.Count - 1; k > 0; k--)
                {
                    if (allRecords[k].Day == allRecords[k-1].Day)
                    {
                        if (allRecords[k].OnOff == allRecords[k-1].OnOff ||
                           (allRecords[k].Hour == allRecords[k-1].Hour && allRecords[k].Minute == allRecords[k-1].Minute))
                        {
                            allRecords.RemoveAt(k);
                        }
                    }
                }
            }

            // Duplicates are removed first so that the midnight split sees alternating records;
            // the wrap fix comes last because it looks at the final first and last records.
            CreateAllRecords();
            Debug.WriteLine("All records", "Import", "GetTimeChannelRecords");
            DebugAllRecords();

            RemoveDuplicates();
            Debug.WriteLine("Duplicates removed", "Import", "GetTimeChannelRecords");
            DebugAllRecords();

            SplitMidnightRuns();
            Debug.WriteLine("Midnights split", "Import", "GetTimeChannelRecords");
            DebugAllRecords();

            AdjustSundayToMonday();
            Debug.WriteLine("Final result", "Import", "GetTimeChannelRecords");
            DebugAllRecords();

            return allRecords;
        }

        private void ImportUserDefinedLCDText(StreamReader SR)
        {
            // Everything after the leading letter is taken as the system text.
            _System.UserDefinableText = SR.ReadLine().Substring(1);
        }

        private void ImportSystemName(StreamReader SR)
        {
            // Skips two characters and takes the next 22 as the name, so a line shorter than 24
            // characters throws and aborts the import.
            _System.Name = SR.ReadLine().Substring(2).Substring(0, 22).TrimEnd();      // Skip initial 'S' characters
        }

        private enum DoorBlockATR
        {
            NoBlockATR = 0,
            ControlUnitDoorsBlockATR = 1,
            AnyDoorBlockATR = 2,
        }

        private enum TrigDoorOpenLED
        {
            AnyDoor = 0,
            AnyControlUnitDoor = 1,
            ControlUnitOrOwnFBP = 2,
            ControlUnit = 3,
        }

        /// <summary>
        /// Numbered 0 to 23 in declaration order, the same numbers that ImportConvention passes to
        /// FindBySSDConstant.
        /// </summary>
        enum Win512Conventions
        {
            SwedishFSAB = 0,
            GermanVDS,
            BrittishBS,
            OKI,
            DanishDBI,
            FinnishFS,
            NorwegianFG,
            CzechishCS,
            PolishVDS,
            ChineseBS,
            SlovakianSS,
            BelgianBS,
            IrishIS,
            HollandHS,
            SpainishSS,
            PoruguesePS,
            ItalianIS,
            HungarianHS,
            UkraineUS,
            AustralianAS,
            BulgarianBS,
            EmiranES,
            EgyptianES,
            NewZealandNS
        };

        /// <summary>
        /// Board type codes as read from the second digit of each expansion board header line.
        /// </summary>
        private enum eWin512ExpansionBoardType
        {
            NoExpansionboard = 0,
            RE8_1581 = 1,
            BFT_1582 = 2,
            FBF_1583 = 3,
            DET8_1580 = 4,
            BS4 = 5,
            FBP_1587 = 6,
        }

        /// <summary>
        /// LastInputType has the same value as SilenceAlarms, and LastMIOInputType the same as
        /// ZoneLineInput, so they describe ranges rather than extra types.
        /// </summary>
        private enum eWin512InputType
        {
            NotUsed = 0,
            AlarmKeyBox = 1,
            AlertAnnouncementAcknowledge = 2,
            AlertAnnouncementReset = 3,
            FaultSignalExternalPowerSupply = 4,
            FaultSignalExternalFuses = 5,
            ExternalTimeChannel = 6,
            GeneralFire = 7,
            ActivatedRoutingEquipment = 8,
            ActivatedExtinguishing = 9,
            ActivatedFireVentilation = 10,
            ExternalFault = 11,
            ExtinguishingStart = 12,
            ExtinguishingStop = 13,
            InterlockingInput = 14,
            FaultMainsExternalPowerSupply = 15,
            FaultChargingExternalPowerSupply = 16,
            FireDoorClosingTestInput = 17,
            PreAlarmInput = 18,
            EvacuateInput = 19,
            ActivateOutput = 20,
            ExtinguishingAlarm = 21,
            ConvDetLoopOffset = 22,
            ConvDetLoop = 23,
            ShortCircuit = 24,
            AlarmFromCU = 25,
            SilenceAlarms = 26,
            LastInputType = 26,
            ZoneLineInput = 99,
            LastMIOInputType = 99,
        }

        /// <summary>
        /// Loop unit type codes as read from each J line. Codes without a case in ImportLoopUnit
        /// create nothing.
        /// </summary>
        private enum eWin512LoopUnitType
        {
            NoLoopUnit = 0,
            OPT_OpticalSensor = 1,
            ION_IonizationSensor = 2,
            ADB_AddressableIn2330Base = 3,
            UPI_UnitForProgrammableInputs = 4,
            ZI_ZoneInterface = 5,
            MCP_ManualCallPoint = 6,
            AHD_AddressableBaseEnclosedHeatDetector = 7,
            OPT_OpticalSensorIn2210Base = 8,
            ION_IonizationSensorIn2210Base = 9,
            ASF_ShortCutIsolator = 10,
            DET8_Loop = 11,
            OPT_OpticalSensor3304 = 12,
            HSE_HeatSensor3308 = 13,
            MSE_MultiSensor3316 = 14,
            AUT_Sensor = 15,
            AUT_MCP = 16,
            AUT_ZI1 = 17,
            RU4_FourRelayedOutput = 20,
            PU_PresentationUnit = 21,
            SU4_FourVoltageOutput = 22,
            MSE_MultiSensor3316Smoke = 23,
            MSE_MultiSensor3316Heat = 24,
            IOUnit3361 = 25,
            ManualCallPoint3333 = 26,
            AddressableSounderbase3378 = 27,
            AddressableSiren3377 = 28,
            SU2_TwoVoltageOutput = 29,
            ExternalPowerSupply3366 = 30,
            MIOForFanControl = 31,
            AAFControl = 32,
            AddressableBeacon = 33,
            MSE_MultiSensor3316WithDecision = 999,
        }

        /// <summary>
        /// Selector function codes in display unit lines; only codes 1 to 6 read operands in
        /// AddDUSelectors.
        /// </summary>
        private enum eWin512SelectorFunction
        {
            None = 0,
            ControlUnit = 1,
            ConsecutiveControlUnits = 2,
            Zone = 3,
            ConsecutiveZones = 4,
            ZoneAddress = 5,
            ConsecutiveZoneAddress = 6,
            KeyCabinet = 7,
        }

        private void ImportConvention(StreamReader SR)
        {

            // The line after its leading letter must be a whole number: "x5" gives FinnishFS.
            // Non-numeric text throws and aborts the import.
            Win512Conventions con = (Win512Conventions)Int32.Parse(SR.ReadLine().Substring(1));

            Convention C = null;
            switch (con)
            {

                case Win512Conventions.SwedishFSAB:
                    C = Convention.FindBySSDConstant(0);
                    break;
                case Win512Conventions.GermanVDS:
                    C = Convention.FindBySSDConstant(1);
                    break;
                case Win512Conventions.BrittishBS:
                    C = Convention.FindBySSDConstant(2);
                    break;
                case Win512Conventions.OKI:
                    C = Convention.FindBySSDConstant(3);
                    break;
                case Win512Conventions.DanishDBI:
                    C = Convention.FindBySSDConstant(4);
                    break;
                case Win512Conventions.FinnishFS:
                    C = Convention.FindBySSDConstant(5);
                    break;
                case Win512Conventions.NorwegianFG:
                    C = Convention.FindBySSDConstant(6);
                    break;
                case Win512Conventions.CzechishCS:
                    C = Convention.FindBySSDConstant(7);
                    break;
                case Win512Conventions.PolishVDS:
                    C = Convention.FindBySSDConstant(8);
                    break;
                case Win512Conventions.ChineseBS:
                    C = Convention.FindBySSDConstant(9);
                    break;
                case Win512Conventions.SlovakianSS:
                    C = Convention.FindBySSDConstant(10);
                    break;
                case Win512Conventions.BelgianBS:
                    C = Convention.FindBySSDConstant(11);
                    break;
                case Win512Conventions.IrishIS:
                    C = Convention.FindBySSDConstant(12);
                    break;
                case Win512Conventions.HollandHS:
                    C = Convention.FindBySSDConstant(13);
                    break;
                case Win512Conventions.SpainishSS:
                    C = Convention.FindBySSDConstant(14);
                    break;
                case Win512Conventions.PoruguesePS:
                    C = Convention.FindBySSDConstant(15);
                    break;
                case Win512Conventions.ItalianIS:
                    C = Convention.FindBySSDConstant(16);
                    break;
                case Win512Conventions.HungarianHS:
                    C = Convention.FindBySSDConstant(17);
                    break;
                case Win512Conventions.UkraineUS:
                    C = Convention.FindBySSDConstant(18);
                    break;
                case Win512Conventions.AustralianAS:
                    C = Convention.FindBySSDConstant(19);
                    break;
                case Win512Conventions.BulgarianBS:
                    C = Convention.FindBySSDConstant(20);
                    break;
                case Win512Conventions.EmiranES:
                    C = Convention.FindBySSDConstant(21);
                    break;
                case Win512Conventions.EgyptianES:
                    C = Convention.FindBySSDConstant(22);
                    break;
                case Win512Conventions.NewZealandNS:
                    C = Convention.FindBySSDConstant(23);
                    break;
            }
            // Numbers outside 0 to 23, or conventions that FindBySSDConstant cannot find, leave
            // ConventionId unchanged.
            if (C != null)
            {
                _Doc.ConventionId = (int)C.Id;
            }
        }

        /// <summary>
        /// This serializer only imports; both Write overloads always throw.
        /// </summary>
        public void Write(IDocument Doc, Stream S)
        {
            throw new NotSupportedException();
        }

        public void Write(IDocument Doc, Stream S, ControlUnit CU)
        {
            throw new NotSupportedException();
        }

        public int VersionNumber
        {
            get { throw new NotSupportedException(); }
        }

        public IOMatrixBoard ReadIOMatrixBoard(IDocument Doc, StreamReader SR, bool fAddChildren)
        {
            throw new NotSupportedException();
        }

        public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter SW)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Imported content is reported as SystemG3, whatever panel type the files described.
        /// </summary>
        public eDocumentType DocumentType
        {
            get { return eDocumentType.SystemG3; }
        }

        /// <summary>
        /// Backup reading is not supported by this serializer.
        /// </summary>
        public void ReadFromBackup(IDocument Doc, Stream S,bool fFirstControlUnit)
        {
            throw new NotSupportedException();
        }
    }
}
