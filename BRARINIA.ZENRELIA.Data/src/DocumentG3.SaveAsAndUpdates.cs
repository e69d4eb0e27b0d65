using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Holds all head stations, controllers and repeaters.
    /// </summary>
    public partial class DocumentG3 : IDocument
    {
        #region Methods

        private static bool IsOutputGroupUsedInDisplayUnitCollection(OutputGroup g, DisplayUnitCollection dus, OutputGroup excludefromcheck = null)
        {
            foreach (DisplayUnit d in dus)
            {
                DisplayUnit5054GeneralControlPanel dgp = d as DisplayUnit5054GeneralControlPanel;
                if (dgp != null)
                {
                    if (dgp.IsOutputGroupUsed(g, excludefromcheck))
                        return true;
                }
            }
            return false;
        }

        public void RemoveOutputGroup(OutputGroup g)
        {
            // Every reference to the group is reset to OutputGroup.None before the group is
            // removed, so nothing points at a removed group.
            foreach (Output o in Outputs)
            {
                if (o.Group == g)
                    o.Group = OutputGroup.None;
            }
            foreach (ControlUnit cu in ControlUnits)
            {
                foreach (DisplayUnit du in cu.DisplayUnits)
                {
                    DisplayUnit5054GeneralControlPanel gcu = du as DisplayUnit5054GeneralControlPanel;
                    if (gcu != null)
                    {
                        foreach (BRARINIA.ZENRELIA.Data.Units.DU5054SubPanel sp in gcu.SubPanels)
                        {
                            if (sp.SubPanelObject == g)
                                sp.SubPanelObject = OutputGroup.None;
                        }
                    }
                }
                // DisplayUnits2 is a second display unit list and needs the same cleanup as
                // DisplayUnits.
                foreach (DisplayUnit du in cu.DisplayUnits2)
                {
                    DisplayUnit5054GeneralControlPanel gcu = du as DisplayUnit5054GeneralControlPanel;
                    if (gcu != null)
                    {
                        foreach (BRARINIA.ZENRELIA.Data.Units.DU5054SubPanel sp in gcu.SubPanels)
                        {
                            if (sp.SubPanelObject == g)
                                sp.SubPanelObject = OutputGroup.None;
                        }
                    }
                }
            }
            OutputGroups.Remove(g);
        }
        /// <summary>
        /// Reads all national holidays that are recurring annually or not before Today, sorted by date.
        /// </summary>
        /// <param name="max">Maximum numbers to return.</param>
        public NationalHoliday[] GetUpToDateList(uint max, DateTime Today)
        {
            List<NationalHoliday> tmplist = new List<NationalHoliday>();
            foreach (NationalHoliday nh in this._NationalHolidays)
            {
                // Recurring holidays are kept whatever their stored year. One-off holidays are
                // kept from Today onward, including Today itself.
                if (nh.Recurring || nh.Date >= Today)
                    tmplist.Add(nh);
            }
            tmplist.Sort(new NHComparer());
            // Trims from the end after sorting, so the earliest entries by NHComparer order are
            // kept. A max of 0 returns an empty array.
            while (tmplist.Count > max)
                tmplist.RemoveAt(tmplist.Count - 1);
            return tmplist.ToArray();
        }
        /// <summary>
        /// Colects all items that are outdated, means not recurring annually and date is before D.
        /// </summary>
        /// <param name="D">Reference Date</param>
        /// <returns>The Items</returns>
        public NationalHoliday[] GetOutdatedList(DateTime D)
        {
            List<NationalHoliday> tmplist = new List<NationalHoliday>();
            foreach (NationalHoliday nh in this._NationalHolidays)
            {
                // Strictly before D. The complement of GetUpToDateList, so a holiday dated D is
                // neither outdated nor removed.
                if (nh.Date < D && nh.Recurring == false)
                    tmplist.Add(nh);
            }
            return tmplist.ToArray();
        }
        /// <summary>
        /// Remove all non recurring NationalHolidays before Date D.
        /// </summary>
        /// <param name="D">Reference Date</param>
        public void RemoveBeforeDate(DateTime D)
        {
            // Iterates over a snapshot array, so removing entries from _NationalHolidays does not
            // invalidate the loop.
            foreach (NationalHoliday nh in GetOutdatedList(D))
                this._NationalHolidays.Remove(nh);
        }
        /// <summary>
        /// Holds the actual character mapper.
        /// </summary>
        public StringConverter StrConverter { get; set; }

        /// <summary>
        /// If true, save routines are running.
        /// </summary>
        private bool IsSerializing { get; set; }
        /// <summary>
        /// Asks for a file and saves the document into it.
        /// </summary>
        /// <param name="Parent">The active parent window.</param>
        public bool SaveAs(Form Parent)
        {
            string init_filename = Resources.DefaultNameUntitled;
            // The suggested file name reuses the current name only after the document has been
            // saved once.
            if (IsSavedOnce == true)
                init_filename = System.IO.Path.GetFileNameWithoutExtension(this.FilePath);
            if (Tools.BrowseForFileSave(Parent, Application.Instance.OpenSaveDialogFilter, init_filename, Application.Instance.UsrSettings.DefaultDocumentPath) == DialogResult.OK)
            {
                this.Save(Tools.BrowsedFile);
                SaveDefaultDocumentPath(Tools.BrowsedFile);
                return true;
            }
            return false;
        }

        private void SaveDefaultDocumentPath(string p)
        {
            // Guards against running without an application instance.
            if (Application.Instance != null)
                Application.Instance.UsrSettings.DefaultDocumentPath = System.IO.Path.GetDirectoryName(p);
        }

        /// <summary>
        /// Ask user to save document, throw away or cancel operation.
        /// </summary>
        /// <param name="Parent">The active parent window.</param>
        /// <returns>True for Yes or No, False for Cancel.</returns>
        public bool CheckClearDocument(Form Parent)
        {
            DialogResult dresult = DialogResult.No;
            if (this.Modified)
            {
                dresult = UserWarningBox.Show(Parent,
                    Resources.DocumentHasBeenChangedDoYouWantToSave,
                    MessageBoxButtons.YesNoCancel);
                if (dresult == DialogResult.Yes)
                {
                    // A document that was never saved needs a path, so the Save As dialog is
                    // shown; cancelling it returns false.
                    if (IsSavedOnce == true)
                    {
                        Save(false);
                        return true;
                    }
                    else
                        return SaveAs(Parent);
                }
                else if (dresult == DialogResult.No)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }
        /// <summary>
        /// Try to read all national holidays from Outlook.
        /// </summary>
        /// <returns>Collection of Mapped national Holidays.</returns>
        public List<NationalHoliday> GetHolidaysFromOutlook()
        {
            List<NationalHoliday> result = new List<NationalHoliday>();
            Microsoft.Office.Interop.Outlook._Application oApp = new Microsoft.Office.Interop.Outlook.Application();
            Microsoft.Office.Interop.Outlook.NameSpace oNS = oApp.GetNamespace("MAPI");
            Microsoft.Office.Interop.Outlook.MAPIFolder oCalFolder = oNS.GetDefaultFolder
                (Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar);
            // iterate the items
            foreach (object oItem in oCalFolder.Items)
            {
                // The calendar can hold items that are not appointments; those are skipped.
                Microsoft.Office.Interop.Outlook.AppointmentItem ItemAsAppointmentItem = oItem as Microsoft.Office.Interop.Outlook.AppointmentItem;
                if (ItemAsAppointmentItem != null)
                {
                    // Only appointments whose Categories string is exactly one of these two values
                    // are imported. Items with several categories do not match.
                    if (ItemAsAppointmentItem.Categories == "Feiertag" || ItemAsAppointmentItem.Categories == "Holiday")
                    {
                        NationalHoliday nh = new NationalHoliday(this.FireAlarmSystem) { Date = ItemAsAppointmentItem.Start, Recurring = ItemAsAppointmentItem.IsRecurring, Comment = ItemAsAppointmentItem.Subject };
                        result.Add(nh);
                    }
                }
            }
            // Releases the COM references so the Outlook process is not held open. The items
            // enumerated in the loop are not released here.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(oCalFolder);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(oNS);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(oApp);
            return result;
        }

        #region Loopunit Functions
        public void ConvertLoopUnit(LoopUnit LU, uint NewType)
        {
        }
        /// <summary>
        /// Search for a LoopUnit in "this" Controller
        /// </summary>
        /// <param name="LU">Device to find</param>
        /// <returns>True if it exists.</returns>
        private bool LoopUnitExist(LoopUnit LU)
        {
            foreach (ControlUnit C in this._ControlUnits)
                foreach (Loop L in C.Loops)
                    foreach (LoopUnit L_LU in L)
                        if (L_LU.Equals(LU))
                        return true;
            return false;
        }
        #endregion
        #region New Type Functions
        /// <summary>
        /// Updates the selective alarm presentation references in the Document.
        /// </summary>
        public void UpdateSelectiveAlarmPresentation()
        {
            AlarmPresentationSelectedControlUnit S;
            ControlUnit CU;
            foreach (ControlUnit CU_ in this.ControlUnits)
            {
                // The list is rebuilt so every entry points to the control unit instance in this
                // document. Ids that no longer resolve are dropped.
                SelectiveAlarmPresentationControlUnitCollection SAPCUC = new SelectiveAlarmPresentationControlUnitCollection();
                foreach (AlarmPresentationSelectedControlUnit SAPS in CU_.SelectiveAlarmPresentationControlUnits)
                {
                    CU = this.FindControlUnit(SAPS.Id);
                    if (CU != null)
                    {
                        S = new AlarmPresentationSelectedControlUnit(CU);
                        S.Parent = CU_.SelectiveAlarmPresentationControlUnits;
                        SAPCUC.Add(S);
                    }
                }
                // Cleared only after the loop above has finished enumerating this same collection,
                // so the collection is not modified during enumeration.
                CU_.SelectiveAlarmPresentationControlUnits.Clear();
                CU_.SelectiveAlarmPresentationControlUnits.AddRange(SAPCUC.ToArray());
            }
        }
        /// <summary>
        /// Update the FanControl references in LoopUnits which use the FanControlInput-Feature.
        /// </summary>
        public void UpdateFanControlForLoopUnits()
        {
            foreach (ControlUnit CU in this.ControlUnits)
                foreach (Loop L in CU.Loops)
                    foreach (LoopUnit LU in L.AllLoopUnits)
                    {
                        if (LU is IFanController)
                        {
                            IFanController IFC = LU as IFanController;
                            IFC.FanControl = this.FindFanControlWithSystemGlobalId(IFC.FanControlSystemGlobalId);
                        }
                    }
        }
        public void UpdateFanControlForInputs()
        {
            Input Input;
            for (int i = 0; i < Inputs.Length; i++)
            {
                Input = Inputs[i];

                //If the Input Type is FanControlInput
                if (Input.Type.Id == BRARINIA.ZENRELIA.Data.Units.Input.TypeFanPhaseFault)
                {
                    if (Input.Trigger != null)
                    {
                        //Assign the appropriate FanControl
                        Input.Trigger.Tag = this.FindFanControlWithSystemGlobalId((ushort)Input.Trigger.Id);
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Contains Code that needs to be rerun after every read-in.
        /// </summary>
        private void UpdateInterlockingCombinationsAfterRead()
        {
            Input I;
            Output O;
            foreach (ControlUnit CU in this.ControlUnits)
            {
                foreach (InterlockingCombination ILC in CU.InterlockingCombinations)
                {
                    // An interlocking combination is matched to its input and output by its own Id
                    // used as the interlocking index. Either result may be null.
                    I = this.FindInputWithInterlockingIndex(CU, (int)ILC.Id);
                    O = this.FindOutputWithInterlockingIndex(CU, (int)ILC.Id);
                    ILC.SelectedInput = I;
                    ILC.SelectedOutput = O;
                }
            }
        }

        /// <summary>
        /// Calls all user functions that rebuild internal references.
        /// </summary>
        public void UpdateReferencedObjectsAfterRead()
        {
            UpdateSelectiveAlarmPresentation();
            UpdateActivateOutputTriggers();
            UpdateFanControlForInputs();
            UpdateFanControlForLoopUnits();
            UpdateInterlockingCombinationsAfterRead();
            DocumentUpgradeHelper.AssignNullOutputGroups(this);
        }
        /// <summary>
        /// Extracts the first record of the specified upload and validates its checksum.
        /// </summary>
        /// <param name="B">The zipped upload.</param>
        public void Unzip(byte[] B, bool OnlyControlUnit, string tempfilename)
        {
            MemoryStream S = new MemoryStream(B);
            ZipInputStream s = new ZipInputStream(S);
            // The ZIP stream does not own the MemoryStream, so closing it leaves the caller's
            // buffer stream open.
            s.IsStreamOwner = false;
            ZipEntry theEntry = s.GetNextEntry();

            if (theEntry != null)
            {
                #region Debug
                this.Debug("Unzip, size = " + theEntry.Size.ToString());
                this.Debug("Unzip, crc  = " + theEntry.Crc.ToString());
                #endregion
                // The buffer is sized from the entry header, so the entry must state its
                // uncompressed size.
                byte[] data = new byte[theEntry.Size];
                int size = -1;
                int offset = 0;

                // Reads until Read returns 0, so the buffer holds the whole entry before the
                // checksum is taken. Read may return fewer bytes than asked, which is why the
                // offset is advanced by the count actually read.
                while (size != 0)
                {
                    size = s.Read(data, offset, data.Length - offset);
                    offset += size;
                }
                // Throws ChecksumFaultException when the CRC of the inflated bytes differs from
                // the CRC stored in the entry. Only the first entry is checked; any further
                // entries are ignored.
                ValidateZipCRC(theEntry, data);
            }
        }
        /// <summary>
        /// Checks the checksum of the ZIP package.
        /// </summary>
        /// <param name="theEntry">Compressed Package</param>
        /// <param name="Buffer">Decompressed Buffer</param>
        private static void ValidateZipCRC(ZipEntry theEntry, byte[] Buffer)
        {
            ICSharpCode.SharpZipLib.Checksum.Crc32 CheckCRC = new ICSharpCode.SharpZipLib.Checksum.Crc32();
            CheckCRC.Update(Buffer);
            // Compares the CRC of the decompressed bytes, not the compressed ones, with the value
            // recorded in the entry header.
            if (theEntry.Crc != CheckCRC.Value)
                throw new ChecksumFaultException(Resources.ERROR_ChecksumFaultInUploadedData);
        }
        public HistoryRecord NewestHistoryEntry
        {
            get
            {
                return this.History.NewestEntry;
            }
        }
        public string Version { get; private set; }
        public System.Guid SiteIdentifier { get => this._SiteIdentifier; set => this._SiteIdentifier = value; }
        /// <summary>
        /// Sorts the ControlUnits
        /// </summary>
        public void Sort()
        {
            this._ControlUnits.Sort();
        }
        #endregion Methods
        #region Events
        public event ValidateSuspendedResumedDelegate OnValidateSuspended;
        /// <summary>
        /// Is fired when any update is suspended.
        /// </summary>
        protected void FireOnValidateSuspended(object Source)
        {
            if (this.OnValidateSuspended != null)
            {
                this.OnValidateSuspended(Source);
            }
        }


        public event ValidateSuspendedResumedDelegate OnValidateResumed;
        /// <summary>
        /// Is fired when the suppressed updates are resumed to execute.
        /// </summary>
        protected void FireOnValidateResumed(object Source)
        {
            if (this.OnValidateResumed != null)
            {
                this.OnValidateResumed(Source);
            }
        }
        /// <summary>
        /// Occurs when any events are about to be suspended. For performance reasons it is recommended to capsulate many events into a function by calling SuspendEvents at the beginning and ResumeEvents at the end of the function.
        /// </summary>
        /// <param name="source">The source of the event, for internal comparisions.</param>
        public void SuspendEvents(object source)
        {
            // The suspended event is fired before the flag is set, and the resumed event after it
            // is cleared, so handlers always run with the events not yet suspended.
            this.FireOnEventsSuspended(source);
            this._EventsSuspended = true;
        }
        /// <summary>
        /// Occurs when the events are about to resume.  For performance reasons it is recommended to capsulate many events into a function by calling SuspendEvents at the beginning and ResumeEvents at the end of the function.
        /// </summary>
        /// <param name="source">The source of the event, for internal comparisions.</param>
        public void ResumeEvents(object source)
        {
            this._EventsSuspended = false;
            this.FireOnEventsResumed(source);
        }
        public AutoCompleteStringCollection AutoCompleteSourceAlarmTexts
        {
            get
            {
                AutoCompleteStringCollection strcol = new AutoCompleteStringCollection();
                foreach (AlarmPoint ap in this._AlarmPoints)
                {
                    // Empty texts are skipped. A null FreeText is not equal to string.Empty and
                    // would be passed to Add.
                    if (ap.FreeText != string.Empty)
                        strcol.Add(ap.FreeText);
                }
                return strcol;
            }
        }

        /// <summary>
        /// Occurs when a child EBLObject is getting suspended. Child Parents should propergate this event to their own parents unless they do not expose this event.
        /// </summary>
        /// <param name="source">The source of the event, for internal comparisions.</param>
        public void SuspendValidate(object source)
        {
            this.FireOnValidateSuspended(source);
        }
        /// <summary>
        /// Occurs when the suspended update of the FormDocument resumes.
        /// </summary>
        /// <param name="source">The source of the event, for internal comparisions.</param>
        public void ResumeValidate(object source)
        {
            this.FireOnValidateResumed(source);
        }
        #endregion Events

        #region IDocument Members



        public event BRARINIA.ZENRELIA.Data.RefreshLoopUnitDataGridViewDelegeate OnRefreshLoopUnitDataGridView;

        protected void FireOnRefreshLoopUnitDataGridView()
        {
            if (this.OnRefreshLoopUnitDataGridView != null)
            {
                this.OnRefreshLoopUnitDataGridView();
            }
        }
        #endregion

        #region ShortCircuitIsolator helper
        /// <summary>
        /// Compare to ShortCircuitIsolators by sequence number.
        /// </summary>
        /// <param name="iso1">The first SCI.</param>
        /// <param name="iso2">The second SCI.</param>
        /// <returns>-1 if iso1 is less then iso2, 0 if both are equal, 1 if iso1 is geater than iso2</returns>
        public static int CompareSequenceNumber(IShortCircuitIsolator iso1, IShortCircuitIsolator iso2)
        {
            // A null on either side counts as equal, so sorting does not throw on null entries.
            if (iso1 != null && iso2 != null)
                return iso1.SequenceNumber.CompareTo(iso2.SequenceNumber);
            else
                return 0;
        }
        /// <summary>
        /// Updates the sequencenumbers of a moved node.
        /// </summary>
        /// <param name="source_loop">Source Loop.</param>
        /// <param name="dest_loop">Destination Loop.</param>
        /// <param name="scis">List of ShortCircuits where SeqNumber is incrementing by one.</param>
        public void ArrangeMovedShortCircuitIsolators(ILoop source_loop, ILoop dest_loop, List<IShortCircuitIsolator> scis)
        {
            /* The sequence to our solution is that the sequence of moved sci's will be arranged at the destination loop
             * All sci's on destination loop needs to arrange, it does not matter if the modified one is higher then the iteration count
             * All sci's on the source loop with higher sequence numbers are decremented by the interval of the move.
             */
            if (scis.Count > 0)
            {
                // The interval is the span of sequence numbers covered by the moved block,
                // assuming scis is sorted ascending. Example: moving isolators 4..6 gives inc = 6
                // - 4 + 1 = 3.
                uint inc = 1;
                if (scis.Count > 1)
                    inc = scis[scis.Count - 1].SequenceNumber - scis[0].SequenceNumber + 1; //Calc the Interval.

                //Source Loop
                foreach (LoopUnit lu in source_loop.LoopUnits)
                {
                    IShortCircuitIsolator sci = lu as IShortCircuitIsolator;
                    if (sci != null)
                    {
                        // Only isolators above the last moved one close the gap. Example: with
                        // 4..6 moved away, isolator 7 becomes 4 and 8 becomes 5.
                        if (sci.SequenceNumber > scis[scis.Count - 1].SequenceNumber)
                            sci.SequenceNumber -= inc;
                    }
                }

                //Destination Loop
                //
                // Get maximum sequence number at destination loop
                //
                int max_sqe_no = -1;
                foreach (LoopUnit lu in dest_loop.LoopUnits)
                {
                    IShortCircuitIsolator sci = lu as IShortCircuitIsolator;
                    if (sci != null)
                    {
                        if (sci.SequenceNumber > max_sqe_no)
                            max_sqe_no = (int)sci.SequenceNumber;
                    }
                }
                // The moved isolators are appended after the highest existing number. Example: if
                // the destination maximum is 9, three moved isolators become 10, 11 and 12, in
                // list order.
                max_sqe_no++;
                foreach (IShortCircuitIsolator sci in scis)
                    sci.SequenceNumber = (uint)max_sqe_no++;

                // Both loops are refreshed because both had their sequence numbers changed.
                FireOnUpdated(this, source_loop as EBLObject, true);
                FireOnUpdated(this, dest_loop as EBLObject, true);
            }
        }

        /// <summary>
        /// Returns true when the sequence numbers in l match the highest numbers on the loop,
        /// meaning the block sits at the end of the loop. Both lists are sorted in place, so the
        /// caller's list order changes.
        /// </summary>
        public bool IsEndingRangeOnLoop(List<IShortCircuitIsolator> l, Loop loop)
        {
            List<IShortCircuitIsolator> lloop = new List<IShortCircuitIsolator>();
            foreach (LoopUnit lu in loop.LoopUnits)
            {
                if (lu is IShortCircuitIsolator)
                    lloop.Add((IShortCircuitIsolator)lu);
            }
            lloop.Sort(new SCIComparer());
            l.Sort(new SCIComparer());
            // Compares from the top end down. An empty l returns true. If l holds more isolators
            // than the loop, the index runs below zero and throws.
            for (int i = 0; i < l.Count; i++)
            {
                if (lloop[lloop.Count - i - 1].SequenceNumber != l[l.Count - i - 1].SequenceNumber)
                    return false;
            }
            return true;
        }
        #endregion

        #region User Functions

        /// <summary>
        /// Hook function to Convention to calculate the required battery total capacity();
        /// </summary>
        public float CalcRequiredBatteryTotal(float quiscent, float active)
        {
            return this.Convention.CalcRequiredBatteryTotal(quiscent, active);
        }

        #endregion
        /// <summary>
        /// Adds a new LoopUnit to a given Loop
        /// </summary>
        /// <param name="record">LoopUnit to add</param>
        private void AddAutoAddressLoopUnit(AutoAddressLoopUnitNode record, ref AutoAddressState _state)
        {
            LoopUnit res = (LoopUnit)record.LoopUnit;
            // The parent is resolved before the form parameters are prepared, because they read
            // the parent's control unit. SetLoopUnitParameters resolves the parent again.
            res.Parent = (EBLObject)IdentifyParent((byte)record.Parent, ref _state);

            FormParameters FP = new FormParameters();
            FP.Parent = (EBLObject)res.Parent;
            PrepareGeneralParameters(FP, res.Parent.ParentControlUnit);
            PrepareLoopUnitParameters(FP, res.Type, null);
            this.SuggestInitialValues(res, FP);
            SetLoopUnitParameters(res, record, ref _state);
            this.Add(this, res);
        }
        /// <summary>
        /// search a Loopunit
        /// </summary>
        /// <param name="id">id of the LU</param>
        /// <param name="_state">state holding the list</param>
        /// <returns>LoopUnit or null</returns>
        private LoopUnit FindLoopUnit(byte id, ref AutoAddressState _state)
        {
            foreach (LoopUnit lunit in _state.templist)
            {
                if (lunit.Id == (uint)id)
                    return lunit;
            }
            return null;
        }


        /// <summary>
        /// Sets the LoopUnit parameters before adding to the controlunit
        /// </summary>
        /// <param name="lunit">LoopUnit to modify</param>
        /// <param name="record">AutoReadResultrecord</param>
        private void SetLoopUnitParameters(LoopUnit lunit, AutoAddressLoopUnitNode record, ref AutoAddressState _state)
        {
            lunit.Parent = (EBLObject)IdentifyParent((byte)record.Parent, ref _state);
            // The address of the detected device becomes the loop unit Id.
            lunit.Id = (uint)record.Techno.Address;
            lunit.SerialNumber = record.SerialNumber;
            var isolator = lunit as IShortCircuitIsolator;
            if (isolator != null)
                isolator.SequenceNumber = (uint)record.SeqNo;
            if (lunit is ExitLight)
            {
                ExitLight el = lunit as ExitLight;
                // These type codes select the exit light arrow variant. Any other code leaves
                // LightType unchanged.
                if (record.TypeCode == 0x43)
                    el.LightType = BRARINIA.ZENRELIA.Types.ExitLightType.ExitLeftArrow;
                else if (record.TypeCode == 0x44)
                    el.LightType = BRARINIA.ZENRELIA.Types.ExitLightType.ExitRightArrow;
                else if (record.TypeCode == 0x42)
                    el.LightType = BRARINIA.ZENRELIA.Types.ExitLightType.ExitFourArrows;
            }
        }
        /// <summary>
        /// Identifies the parent of the loop unit
        /// </summary>
        /// <param name="address">Parent address</param>
        /// <returns>loop with possible repeater</returns>
        private ILoop IdentifyParent(int address, ref AutoAddressState _state)
        {
            //test for repeater
            var rep = _state.loop.FindLoopUnitWithId((uint)(byte)address) as Repeater4585;
            if (rep != null)
                return rep;
            rep = _state.loop.FindLoopUnitWithId((uint)(byte)address)?.ParentLoop as Repeater4585;
            if (rep != null)
                return rep;
            //is main loop
            return _state.loop;
        }

        /// <summary>
        /// State shared by the auto address helpers.
        /// </summary>
        private struct AutoAddressState
        {
            public List<AutoAddressLoopUnitNode> missrecords;
            public Loop loop;
            public DocumentG3 document;
            public List<AutoAddressLoopUnitNode> exprecords;
            public List<AutoAddressLoopUnitNode> records;
            public List<LoopUnit> templist;
        }

        /// <summary>
        /// Checks the external Faults for used faults and trigger inputs
        /// </summary>
        internal class ExternalFaultsAnalyzer
        {
            public class EFHolder
            {
                public ExternalFault Fault { get; set; }
                /// <summary>
                /// If null, no input uses this entry.
                /// </summary>
                public Input UsedBy { get; set; }
            }
            /// <summary>
            /// The Faults
            /// </summary>
            public List<EFHolder> Faults { get; set; }
            public List<Input> NotFound { get; set; }
            /// <summary>
            /// Analyzes the external faults
            /// </summary>
            /// <param name="doc">The document</param>
            public void Analyze(DocumentG3 doc)
            {
                Faults = new List<EFHolder>();
                NotFound = new List<Input>();
                foreach (ExternalFault ef in doc.ExternalFaults)
                {
                    Faults.Add(new EFHolder() { Fault = ef, UsedBy = null });
                }
                foreach (Input i in doc.Inputs)
                    if (i.Type.Id == 9)
                    {
                        if (i.Trigger == null)
                            NotFound.Add(i);
                        else
                        {
                            EFHolder tmp = Faults.Where(x => x.Fault.Id == i.Trigger.Id).FirstOrDefault();
                            if (tmp != null)
                                tmp.UsedBy = i;
                            else
                                NotFound.Add(i);
                        }
                    }
            }
        }
        /// <summary>
        /// Analyzes the ExternalTimeChannel for usage.
        /// </summary>
        internal class ExternalTimeChannelAnalyzer
        {
            #region Analyzer
            public class ETCHolder
            {
                public BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel TC { get; set; }
                /// <summary>
                /// If null, no input uses this entry.
                /// </summary>
                public BRARINIA.ZENRELIA.Data.Units.Input UsedBy { get; set; }
            }
            /// <summary>
            /// The Faults
            /// </summary>
            public List<ETCHolder> ExternalTimeChannels { get; set; }
            public List<Input> NotFound { get; set; }
            /// <summary>
            /// Analyzes the external faults
            /// </summary>
            /// <param name="doc">The document</param>
            public void Analyze(BRARINIA.ZENRELIA.Data.DocumentG3 doc)
            {
                ExternalTimeChannels = new List<ETCHolder>();
                NotFound = new List<Input>();
                foreach (BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel etc in doc.ExternalTimeChannels)
                {
                    ExternalTimeChannels.Add(new ETCHolder() { TC = etc, UsedBy = null });
                }
                foreach (BRARINIA.ZENRELIA.Data.Units.Input i in doc.Inputs)
                    if (i.Type.Id == BRARINIA.ZENRELIA.Data.Units.Input.TypeExternalTimeChannelInput)
                    {
                        if (i.Trigger == null)
                            NotFound.Add(i);
                        else
                        {
                            ETCHolder tmp = ExternalTimeChannels.Where(x => x.TC.Id == i.Trigger.Id).FirstOrDefault();
                            if (tmp != null)
                                tmp.UsedBy = i;
                            else
                                NotFound.Add(i);
                        }
                    }
            }
            #endregion
        }
    }

    public static class TestJSON
    {

        /// <summary>
        /// Known types let the serializer handle these derived or array members.
        /// </summary>
        private static readonly Type[] types = new Type[] { typeof(AlarmPoint[]), typeof(AlarmPoint), typeof(Input), typeof(G3ControlUnit) };

        public static void Save(DocumentG3 doc, string path)
        {
            var ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(DocumentG3), types);
            using (System.IO.FileStream fs = System.IO.File.Create(path))
            {
                ser.WriteObject(fs, doc);
            }
        }

        public static void SaveAlarmPoints(DocumentG3 doc, string path)
        {
            List<JSONAlarmPoint> list = new List<JSONAlarmPoint>();
            foreach (AlarmPoint ap in doc.AlarmPoints)
            {
                // Null alarm points are skipped rather than serialized.
                if (ap != null)
                    list.Add(new JSONAlarmPoint(ap));
            }
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(list, Newtonsoft.Json.Formatting.Indented);
            using (var tw = System.IO.File.CreateText(path))
            {
                tw.Write(json);
            }
        }
    }
}
