/*
 * Packs the document into zip archives and reads it back from them, builds a new document from a
 * line-based wizard text, exposes the document's collections, and suggests free zone and address
 * pairs and default settings for new units. Saving to an archive swaps FilePath to a fresh
 * temporary folder, calls Save(true), restores FilePath, and zips that folder; loading extracts
 * the archive with ExtractZipTo and opens the .ebl file it finds. ToArray and FromArray wrap this
 * round trip as byte arrays. The alarm point suggesters probe the sorted _AlarmPoints list with
 * BinarySearch, so every caller must keep that list sorted between lookups.
 */
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class DocumentG3 : IDocument
    {
        #region PublicMethods

        /// <summary>
        /// Decompresses only the first entry of the archive in data, using the entry's declared
        /// Size as the buffer length, and returns null when the archive has no entries.
        /// </summary>
        public static byte[] DoUnzip(byte[] data)
        {
            ZipInputStream stream = new ZipInputStream(new MemoryStream(data))
            {
                IsStreamOwner = false
            };
            ZipEntry nextEntry = stream.GetNextEntry();
            if (nextEntry != null)
            {
                byte[] destinationArray = new byte[nextEntry.Size];
                int destinationIndex = 0;
                int bytesRead = -1;
                // Read returns 0 at the end of the entry or once the buffer is full, because the
                // requested count is then 0. Example: a Size of 1000 might read 600, then 400,
                // then 0, and the loop stops.
                while (bytesRead != 0)
                {
                    bytesRead = stream.Read(destinationArray, destinationIndex, destinationArray.Length - destinationIndex);
                    destinationIndex += bytesRead;
                }
                // The decompressed bytes go to ValidateZipCRC together with the entry before they
                // are returned.
                ValidateZipCRC(nextEntry, destinationArray);
                return destinationArray;
            }
            return null;
        }

        /// <summary>
        /// Restores the document from a backup held as a zipped byte array. It decompresses the
        /// first entry the same way DoUnzip does, checks the version text, and hands the bytes to a
        /// serializer. Document events stay suspended from start to finish, and FilePath is cleared
        /// afterwards, so the restored document is not tied to any file on disk.
        /// </summary>
        public void Unzip(byte[] B, bool fFirstControlUnit)
        {
            SuspendEvents(this);
            ZipInputStream stream = new ZipInputStream(new MemoryStream(B))
            {
                IsStreamOwner = false
            };
            ZipEntry nextEntry = stream.GetNextEntry();
            if (nextEntry != null)
            {
                byte[] destinationArray = new byte[nextEntry.Size];
                int destinationIndex = 0;
                int bytesRead = -1;
                while (bytesRead != 0)
                {
                    bytesRead = stream.Read(destinationArray, destinationIndex, destinationArray.Length - destinationIndex);
                    destinationIndex += bytesRead;
                }
                ValidateZipCRC(nextEntry, destinationArray);
                MemoryStream dataToDeserialize = new MemoryStream(destinationArray);
                // The version check runs on the decompressed bytes before any serializer is
                // created. Data whose version text does not start with "G3 3.7.0" throws
                // FileVersionException before the document is modified.
                if (!G3SerializerFactory.GetVersionString(dataToDeserialize).StartsWith("G3 3.7.0"))
                {
                    throw new FileVersionException();
                }
                IDocumentSerializer serializer = SerializerFactory.Instance.CreateSerializer(dataToDeserialize);
                // IsSerializing is true only while ReadFromBackup runs; fFirstControlUnit is
                // passed through to it unchanged.
                IsSerializing = true;
                serializer.ReadFromBackup(this, dataToDeserialize, fFirstControlUnit);
                IsSerializing = false;
            }
            // FilePath is cleared even when the archive had no entry and nothing was read.
            FilePath = string.Empty;
            ResumeEvents(this);
        }

        private string GetTempDir()
        {
            // GetTempFileName creates a unique empty file. Deleting that file and creating a
            // directory at the same path gives a unique, empty working folder.
            string tempFileName = Path.GetTempFileName();
            File.Delete(tempFileName);
            Directory.CreateDirectory(tempFileName);
            return tempFileName;
        }

        private void DeleteTempDir(string dir)
        {
            // The recursive delete also removes the saved .ebl file and anything else in the
            // folder.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Writes every file entry of the archive below targetDir, recreating directory entries and
        /// skipping entries that are neither files nor directories. A non-null pw is used as the
        /// archive password.
        /// </summary>
        private static void ExtractZipTo(string zipFileName, string targetDir, string pw)
        {
            string baseDir = Path.GetFullPath(targetDir);
            // The trailing separator makes the prefix test below exact. Without it, a base of
            // "...\tmpA" would also accept "...\tmpAB\x".
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            using (ZipFile zipFile = new ZipFile(zipFileName))
            {
                if (pw != null)
                {
                    zipFile.Password = pw;
                }
                foreach (ZipEntry entry in zipFile)
                {
                    // Each entry name is resolved against the base folder. A name that climbs out
                    // of it, such as "..\x.ebl", throws InvalidDataException and stops extraction;
                    // entries processed before it stay on disk. The comparison ignores case.
                    string entryPath = Path.GetFullPath(Path.Combine(baseDir, entry.Name));
                    if (!entryPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new InvalidDataException("Zip entry path is outside the target folder: " + entry.Name);
                    }
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(entryPath);
                        continue;
                    }
                    if (!entry.IsFile)
                    {
                        continue;
                    }
                    // Parent folders are created for each file because an archive can list a
                    // nested file without a separate directory entry.
                    Directory.CreateDirectory(Path.GetDirectoryName(entryPath));
                    // File.Create overwrites a file that already exists at the entry's path.
                    using (Stream input = zipFile.GetInputStream(entry))
                    using (FileStream output = File.Create(entryPath))
                    {
                        input.CopyTo(output);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the document as "ebl.ebl" in a fresh temporary folder, zips that folder without
        /// recursion or filters into a temporary file, and moves the archive to path. A non-null pw
        /// sets the archive password. UnzipAndOpen relies on the fixed inner name "ebl.ebl".
        /// </summary>
        public void ZipAndSave(string path, string pw = null)
        {
            string tempDir = GetTempDir();
            // FilePath is swapped only so that Save(true) writes into the temporary folder; the
            // caller's path is restored right after the save.
            string filePath = FilePath;
            FilePath = Path.Combine(tempDir, "ebl.ebl");
            Save(true);
            FilePath = filePath;
            FastZip zip = new FastZip();
            string tempFileName = Path.GetTempFileName();
            // File.Move throws when the destination exists, so an existing file at path is deleted
            // first.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            if (pw != null)
            {
                zip.Password = pw;
            }
            zip.CreateZip(tempFileName, tempDir, false, "", "");
            File.Move(tempFileName, path);
            DeleteTempDir(tempDir);
        }

        /// <summary>
        /// Mirror of ZipAndSave: extracts the archive into a fresh temporary folder and opens the
        /// "ebl.ebl" inside it through OpenEBLWin with both flags false.
        /// </summary>
        public void UnzipAndOpen(string path, string pw = null)
        {
            string tempDir = Path.GetTempFileName();
            File.Delete(tempDir);
            Directory.CreateDirectory(tempDir);
            ExtractZipTo(path, tempDir, pw);
            string eblFileName = Path.Combine(tempDir, "ebl.ebl");
            OpenEBLWin(eblFileName, false, false);
        }

        /// <summary>
        /// Works like ZipAndSave but names the inner file "EBLCloud.ebl" and returns the path of
        /// the temporary archive instead of moving it. The caller is responsible for the returned
        /// file.
        /// </summary>
        public string ZipForEBLCloud(string pw = null)
        {
            string tempDir = GetTempDir();
            string filePath = FilePath;
            FilePath = Path.Combine(tempDir, "EBLCloud.ebl");
            Save(true);
            FilePath = filePath;
            FastZip zip = new FastZip();
            string tempFileName = Path.GetTempFileName();
            if (pw != null)
            {
                zip.Password = pw;
            }
            zip.CreateZip(tempFileName, tempDir, false, "", "");
            DeleteTempDir(tempDir);
            return tempFileName;
        }

        /// <summary>
        /// Counterpart of ZipForEBLCloud: expects "EBLCloud.ebl" in the archive and passes true as
        /// the last argument to OpenEBLWin.
        /// </summary>
        public void UnzipForEBLCloud(string filename, string pw = null)
        {
            string tempDir = Path.GetTempFileName();
            File.Delete(tempDir);
            Directory.CreateDirectory(tempDir);
            ExtractZipTo(filename, tempDir, pw);
            string eblFileName = Path.Combine(tempDir, "EBLCloud.ebl");
            OpenEBLWin(eblFileName, false, true);
        }

        /// <summary>
        /// Serializes the document to a zip byte array by running ZipAndSave without a password
        /// into a temporary file, reading it back, and deleting it.
        /// </summary>
        public byte[] ToArray()
        {
            string fileName = Path.GetTempFileName();
            ZipAndSave(fileName, null);
            byte[] buffer = File.ReadAllBytes(fileName);
            File.Delete(fileName);
            return buffer;
        }

        /// <summary>
        /// Checks only the top level of path and returns the first file whose name ends in ".ebl",
        /// in the order Directory.GetFiles gives. The match is case-sensitive. Returns null when
        /// there is no match.
        /// </summary>
        private string FindEBLFile(string path)
        {
            foreach (string current in Directory.GetFiles(path))
            {
                if (current.EndsWith(".ebl"))
                {
                    return current;
                }
            }
      return null;
    }

    /// <summary>
    /// Inverse of ToArray. The .ebl file is found by its extension rather than a fixed name, so
    /// archives written by ZipAndSave ("ebl.ebl") and by ZipForEBLCloud ("EBLCloud.ebl") both load.
    /// </summary>
    public void FromArray(byte[] buff)
    {
      string tempFileName = Path.GetTempFileName();
      string tempDir = GetTempDir();
      File.WriteAllBytes(tempFileName, buff);
      ExtractZipTo(tempFileName, tempDir, null);
      string eblFile = this.FindEBLFile(tempDir);
      this.Open(eblFile, false);
    }

    public void HandleEBLOneWizardBackup(string wizard)
    {
      string[] lines = wizard.Split('\n');
      // The same id both sets up the document and selects its Convention through
      // GetIndexFromConventionId. AutoAddFirstControlUnit runs next so that
      // ControlUnits[0].Loops[0] exists for the units added below.
      this.New(int.Parse(lines[1]), (EBLObject) Convention.Conventions[Convention.GetIndexFromConventionId(int.Parse(lines[1]))], eDocumentType.EBLOne);
      this.AutoAddFirstControlUnit();
      // The default users are cleared so the list holds only wizard users plus the blank padding
      // added below.
      this.FireAlarmSystem.UserDataList.Clear();
      int userLineIndex = 2;
      int userCount = 0;
      while (lines[userLineIndex] != "END")
      {
        ++userCount;
        string[] userFields = lines[userLineIndex].Split(',');
        string Name = userFields[0];
        UserData.AccessType accessLevel = (UserData.AccessType) int.Parse(userFields[1]);
        string Password;
        // The password is left-padded with zeros to at least six characters. For example, "42"
        // becomes "000042", while "1234567" stays unchanged.
        for (Password = userFields[2]; Password.Length < 6; Password = "0" + Password)
          ;
        StringBuilder stringBuilder = new StringBuilder();
        // Initials come from the first letters of a two-word name, so "Fire Chief" gives "FC". Any
        // other name gives its first two characters ("Admin" gives "Ad"), a one-character name
        // gives that character, and an empty name gives "". A double space makes three parts, so
        // the first-two-characters rule applies.
        string[] nameParts = Name.Split(' ');
        if (nameParts.Length == 2)
        {
          if (nameParts[0].Length > 0)
            stringBuilder.Append(nameParts[0][0]);
          if (nameParts[1].Length > 0)
            stringBuilder.Append(nameParts[1][0]);
        }
        else if (Name.Length > 1)
          stringBuilder.Append(Name.Substring(0, 2));
        else if (Name.Length > 0)
          stringBuilder.Append(Name.Substring(0, 1));
        // Web access is granted only to users with the InformationOnly access level.
        this.FireAlarmSystem.UserDataList.Add(new UserData()
        {
          AccessEBL = true,
          AccessLevel = accessLevel,
          AccessWEB = (accessLevel == UserData.AccessType.InformationOnly),
          UserInitials = stringBuilder.ToString(),
          Password = Password,
          UserName = Name
        });
        ++userLineIndex;
      }
      // Pads the list up to 10 entries with disabled blank users. When 10 or more users were read,
      // nothing is added.
      for (; userCount < 10; ++userCount)
        this.FireAlarmSystem.UserDataList.Add(new UserData()
        {
          AccessEBL = false,
          AccessLevel = UserData.AccessType.InformationOnly,
          AccessWEB = false,
          UserInitials = "",
          Password = "",
          UserName = ""
        });
      // The unit section starts on the line after the users' END.
      int unitLineIndex = userLineIndex + 1;
      while (lines[unitLineIndex] != "END")
      {
        string[] unitFields = lines[unitLineIndex].Split(',');
        // Every unit goes into the first loop of the first control unit. Defaults are suggested
        // before the Id from the text is applied, so that Id replaces the suggested one.
        LoopUnit loopUnit = CheckLoopHelper.CreateLoopUnitFromSSDTypeCode(byte.Parse(unitFields[0]));
        FormParameters Param = new FormParameters();
        Param.Parent = this.ControlUnits[0].Loops[0];
        loopUnit.Parent = Param.Parent;
        this.PrepareFormParameters(Param, loopUnit);
        this.SuggestInitialValues(loopUnit, Param);
        loopUnit.Id = uint.Parse(unitFields[1]);
        // With four fields, the first alarm point's suggested zone and address are overwritten,
        // and the next line is consumed as its free text.
        if (unitFields.Length == 4)
        {
          AlarmPoint[] alarmPoints = loopUnit.GetAlarmPoints();
          alarmPoints[0].Zone = uint.Parse(unitFields[2]);
          alarmPoints[0].Address = uint.Parse(unitFields[3]);
          ++unitLineIndex;
          alarmPoints[0].FreeText = lines[unitLineIndex];
        }
        this.Add((IDocument) this, loopUnit);
        // Steps past the unit line, or past its free-text line when one was read.
        ++unitLineIndex;
      }
    }

    #endregion

    #region Properties
    public HistoryList History { get; private set; }

    public BindingList<InterlockingCombination> InterlockingCombinations { get; private set; }

    /// <summary>
    /// Proxy to FireAlarmSystem. Assigning a new list fires an update and marks every control unit
    /// as needing a download; editing the returned list in place does neither.
    /// </summary>
    public List<string> TwoZoneDependencies
    {
      get
      {
        return this.FireAlarmSystem.TwoZoneDependencies;
      }
      set
      {
        this.FireAlarmSystem.TwoZoneDependencies = value;
        this.FireOnUpdated((IDocument) this, (EBLObject) this.FireAlarmSystem, true);
        this.UpdateDownloadRequiredAllControlUnits(true);
      }
    }

    /// <summary>
    /// Same proxy behaviour as TwoZoneDependencies: only assignment fires the update and the
    /// download flag.
    /// </summary>
    public BindingList<ZoneGroup> ZoneGroups
    {
      get
      {
        return this.FireAlarmSystem.ZoneGroups;
      }
      set
      {
        this.FireAlarmSystem.ZoneGroups = value;
        this.FireOnUpdated((IDocument) this, (EBLObject) this.FireAlarmSystem, true);
        this.UpdateDownloadRequiredAllControlUnits(true);
      }
    }

    /// <summary>
    /// Same proxy behaviour as TwoZoneDependencies: only assignment fires the update and the
    /// download flag.
    /// </summary>
    public BindingList<OutputGroup> OutputGroups
    {
      get
      {
        return this.FireAlarmSystem.OutputGroups;
      }
      set
      {
        this.FireAlarmSystem.OutputGroups = value;
        this.FireOnUpdated((IDocument) this, (EBLObject) this.FireAlarmSystem, true);
        this.UpdateDownloadRequiredAllControlUnits(true);
      }
    }

    public EBLObjectCollection<TechnicalWarning> TechnicalWarnings
    {
      get
      {
        return this._TechnicalWarnings;
      }
    }

    public EBLObjectCollection<NationalHoliday> NationalHolidays
    {
      get
      {
        return this._NationalHolidays;
      }
    }

    public AlarmPoint[] AlarmPoints
    {
      get
      {
        return this._AlarmPoints.ToArray();
      }
    }

    public AlarmPoint[] PreAlarmPoints
    {
      get
      {
        return this._PreAlarmPoints.ToArray();
      }
    }

    public EBLObjectCollection<Algorithm> Algorithms
    {
      get
      {
        return this._Algorithms;
      }
    }

    public ControlUnit[] ControlUnits
    {
      get
      {
        return this._ControlUnits.ToArray();
      }
    }

    public Input[] Inputs
    {
      get
      {
        return this._Inputs.ToArray();
      }
    }

    public Output[] Outputs
    {
      get
      {
        return this._Outputs.ToArray();
      }
    }

    public EBLObjectCollection<OutputSignalPeriod> OutputSignalPeriods
    {
      get
      {
        return this._OutputSignalPeriods;
      }
    }

    public EBLObjectCollection<InternalTimeChannel> InternalTimeChannels
    {
      get
      {
        return this._InternalTimeChannels;
      }
    }

    public EBLObjectCollection<ExternalTimeChannel> ExternalTimeChannels
    {
      get
      {
        return this._ExternalTimeChannels;
      }
    }

    public EBLObjectCollection<ExternalFault> ExternalFaults
    {
      get
      {
        return this._ExternalFaults;
      }
    }

    /// <summary>
    /// Builds a new list on each call, with internal time channels first and external ones after
    /// them.
    /// </summary>
    public List<EBLObject> AllTimeChannels
    {
      get
      {
        List<EBLObject> eblObjectList = new List<EBLObject>();
        eblObjectList.AddRange((IEnumerable<EBLObject>) this._InternalTimeChannels.Items.ToArray());
        eblObjectList.AddRange((IEnumerable<EBLObject>) this._ExternalTimeChannels.Items.ToArray());
        return eblObjectList;
      }
    }

    public ZoneCollection Zones { get; set; }

    public EBLObjectCollection<EBLObject> FanPhaseFaults { get; set; }

    /// <summary>
    /// Steady is entry 0 of _OutputSignalPeriods and Intermittent is entry 1; the output suggesters
    /// read entry 0 directly.
    /// </summary>
    private  OutputSignalPeriod Steady
    {
      get
      {
        return this._OutputSignalPeriods[0];
      }
    }

    private  OutputSignalPeriod Intermittent
    {
      get
      {
        return this._OutputSignalPeriods[1];
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Finds a free zone and address for A within CU and resets A's time channels and flags. The
    /// search starts at _LastUsedAlarmPoint, or (1,1) if there is none. It skips zones that another
    /// control unit owns, raises the address while the pair is valid and already present in the
    /// sorted _AlarmPoints, and moves to the next zone at address 1 once the address becomes
    /// invalid. Example: start (3,5), with (3,5) and (3,6) taken and zone 3 owned by CU, gives
    /// (3,7).
    /// </summary>
    protected void SuggestAlarmPoint(ControlUnit CU, AlarmPoint A)
    {
      uint Zone1 = 1U;
      uint Address1 = 1U;
      if (this._LastUsedAlarmPoint != null)
      {
        Zone1 = this._LastUsedAlarmPoint.Zone;
        Address1 = this._LastUsedAlarmPoint.Address;
      }
      AlarmPoint A1 = new AlarmPoint(Zone1, Address1, (EBLObject) null, (EBLObject) null, false, (EBLObject) null, "");
      bool found = false;
      bool wrapped = false;
      while (!found)
      {
        ControlUnit controlUnitWithZone = this.FindControlUnitWithZone(A1.Zone);
        // A zone owned by CU itself, or by no control unit, may be used; a zone owned by any other
        // unit is skipped entirely.
        if (controlUnitWithZone != null && controlUnitWithZone != CU)
        {
          ++A1.Zone;
          A1.Address = 1U;
          continue;
        }
        // BinarySearch works only while _AlarmPoints.Items stays sorted, which is why
        // SuggestAlarmPoints sorts after every addition.
        while (A1.Valid((IDocument) this) && this._AlarmPoints.Items.BinarySearch(A1) >= 0)
          ++A1.Address;
        if (!A1.Valid((IDocument) this))
        {
          ++A1.Zone;
          A1.Address = 1U;
          // Past MaxZone the search restarts at (1,1) once. A second overflow breaks out of the
          // loop, and A receives (1,1) without a further check.
          if (A1.Zone > this.Constants.MaxZone)
          {
            Zone1 = 1U;
            Address1 = 1U;
            A1 = new AlarmPoint(Zone1, Address1, (EBLObject) null, (EBLObject) null, false, (EBLObject) null, "");
            if (wrapped)
              break;
            wrapped = true;
          }
        }
        else
          found = true;
      }
      A.Zone = A1.Zone;
      A.Address = A1.Address;
      A.AlertAnnunciationTimeChannel = (EBLObject) this.AlwaysOff;
      A.DisableTimeChannel = (EBLObject) this.AlwaysOff;
      A.TwoUnitDependentTimeChannel = (EBLObject) this.AlwaysOff;
      A.Dependent = false;
      A.QuietAlarm = false;
      A.FreeText = "";
    }

    /// <summary>
    /// Looks for the first zone, counting up from 1, that no control unit owns, including CU
    /// itself; the address comes from the ZoneLineAlarmPoint constructor. If the zone runs out of
    /// range without finding one, it falls back to SuggestAlarmPoint, which allows zones owned by
    /// CU.
    /// </summary>
    protected void SuggestZoneLineAlarmPoint(ControlUnit CU, AlarmPoint A)
    {
      uint num = 1;
      ZoneLineAlarmPoint A1 = new ZoneLineAlarmPoint(num, (EBLObject) null, (EBLObject) null, false, (EBLObject) null, "");
      while (this.FindControlUnitWithZone(((AlarmPoint) A1).Zone) != null && ((AlarmPoint) A1).Valid((IDocument) this))
        ++((AlarmPoint) A1).Zone;
      if (((AlarmPoint) A1).Valid((IDocument) this))
      {
        A.Zone = ((AlarmPoint) A1 ).Zone;
        A.Address = ((AlarmPoint) A1).Address;
        A.AlertAnnunciationTimeChannel = (EBLObject) this.AlwaysOff;
        A.DisableTimeChannel = (EBLObject) this.AlwaysOff;
        A.TwoUnitDependentTimeChannel = (EBLObject) this.AlwaysOff;
        A.Dependent = false;
        A.QuietAlarm = false;
        A.FreeText = "";
      }
      else
        this.SuggestAlarmPoint(CU, A);
    }

    /// <summary>
    /// Continues from A's own zone and address, applying Inc while the pair is taken and still
    /// valid. Only Zone and Address are changed; the time channels and flags are left as they were.
    /// </summary>
    protected void SuggestAlarmPointAfter(AlarmPoint A)
    {
      AlarmPoint A1 = new AlarmPoint(A.Zone, A.Address, (EBLObject)null, (EBLObject)null, false, (EBLObject)null, "");
      while (this._AlarmPoints.Items.BinarySearch(A1) >= 0 && A1.Valid((IDocument)this))
        A1.Inc((IDocument)this);
      A.Zone = A1.Zone;
      A.Address = A1.Address;
    }

    /// <summary>
    /// Suggests addresses for all the points of one unit. Each point is added to _AlarmPoints and
    /// the list is re-sorted before the next suggestion, so later points skip earlier ones.
    /// Example: with the next free pair at (2,4), three points get (2,4), (2,5) and (2,6) if those
    /// are free. Afterwards the points are removed again, leaving _AlarmPoints as it was.
    /// </summary>
    public  void SuggestAlarmPoints(ControlUnit CU, AlarmPoint[] AA)
    {
      int index = 0;
      AlarmPoint[] alarmPointArray = AA;
      int length = alarmPointArray.Length;
      while (index < length)
      {
        AlarmPoint A = alarmPointArray[index];
        this.SuggestAlarmPoint(CU, A);
        this._AlarmPoints.Add(A);
        this._AlarmPoints.Sort();
        ++index;
      }
      int removeIndex = 0;
      alarmPointArray = AA;
      int removeLength = alarmPointArray.Length;
      while (removeIndex < removeLength)
      {
        AlarmPoint alarmPoint = alarmPointArray[removeIndex];
        this._AlarmPoints.Remove(alarmPoint);
        ++removeIndex;
      }
    }

    /// <summary>
    /// Same add-then-remove pattern as SuggestAlarmPoints, but built on SuggestAlarmPointAfter and
    /// the document's Add and Remove instead of direct list calls.
    /// </summary>
    public  void SuggestAlarmPointsAfter(AlarmPoint[] AA)
    {
      int index = 0;
      AlarmPoint[] alarmPointArray = AA;
      int length = alarmPointArray.Length;
      while (index < length)
      {
        AlarmPoint A = alarmPointArray[index];
        this.SuggestAlarmPointAfter(A);
        this.Add((IDocument) this, (EBLObject) A);
        ++index;
      }
      int removeIndex = 0;
      alarmPointArray = AA;
      int removeLength = alarmPointArray.Length;
      while (removeIndex < removeLength)
      {
        AlarmPoint alarmPoint = alarmPointArray[removeIndex];
        this.Remove((IDocument) this, (EBLObject) alarmPoint);
        ++removeIndex;
      }
    }

    /// <summary>
    /// Sets Id to 0 and builds the name from that Id. The type is 5 under an IOMatrixBoard parent
    /// and 0 otherwise. The signal period is entry 0 of _OutputSignalPeriods.
    /// </summary>
    protected void SuggestOutputInitialValues(Output theOutput)
    {
      theOutput.Id = 0U;
      theOutput.Name = string.Format(ResManager.DefaultNamePatternRelayOutput, (object) theOutput.Id);
      theOutput.Activation = true;
      theOutput.SignalPeriod = this._OutputSignalPeriods[0];
      if (theOutput.Parent is IOMatrixBoard)
        theOutput.Type = 5U;
      else
        theOutput.Type = 0U;
      theOutput.ControlExpression = "";
      theOutput.Group = OutputGroup.None;
    }

    /// <summary>
    /// Unlike the single-argument overload, this leaves Id, Name and Group unchanged unless Parent
    /// is a generic IOMatrixBoard. In that case the device suggests the Id, the LED name pattern is
    /// used, and the type becomes 5.
    /// </summary>
    protected  void SuggestOutputInitialValues(Output theOutput, object Parent)
    {
      theOutput.Activation = true;
      theOutput.SignalPeriod = this._OutputSignalPeriods[0];
      theOutput.Type = 0U;
      theOutput.ControlExpression = "";
      if (!(Parent is IOMatrixBoard))
        return;
      IOMatrixBoard ioMatrixBoard = (IOMatrixBoard) Parent;
      if (ioMatrixBoard.BoardType != IOMatrixBoard.eBoardType.Generic)
        return;
      IOMatrixBoardGeneric device = (IOMatrixBoardGeneric) (object) ioMatrixBoard.Device;
      theOutput.Id = device.Outputs.SuggestId();
      theOutput.Name = string.Format(Resources.LEDOutputXPattern, (object) theOutput.Id);
      theOutput.Type = 5U;
    }

    /// <summary>
    /// Names the unit, suggests addresses for all its alarm points at once, sets both detection
    /// types to TypeOne with a disable time of 0, and uses AlwaysOff as the alternative time
    /// channel.
    /// </summary>
    protected void SuggestAspectLazeerInitialValues(AspectLazeer lu)
    {
      lu.Name = Resources.DefaultNameAspectLazeer;
      AlarmPoint[] alarmPoints = lu.GetAlarmPoints();
      this.SuggestAlarmPoints(lu.ParentControlUnit, alarmPoints);
      lu.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType(eAspectDetectionType.TypeOne);
      lu.SpecificInformation.DisableTime = 0;
      lu.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType(eAspectDetectionType.TypeOne);
      lu.SpecificInformation.AlternativeTypeTimeChannel = (EBLObject)this.AlwaysOff;
    }

    /// <summary>
    /// The Add variant keeps each point's current zone and moves it forward to the next free
    /// address, instead of searching from the last used point.
    /// </summary>
    protected void SuggestAspectLazeerInitialAddValues(AspectLazeer lu)
    {
      AlarmPoint[] alarmPoints = lu.GetAlarmPoints();
      this.SuggestAlarmPointsAfter(alarmPoints);
    }

    /// <summary>
    /// Names the unit, suggests all its alarm points together, and sets DisableTime to 0.
    /// </summary>
    protected void SuggestAspectNitroGrizzleInitialValues(AspectNitroGrizzle lu)
    {
      lu.Name = Resources.DefaultNameAspectNitroGrizzle;
      AlarmPoint[] alarmPoints = lu.GetAlarmPoints();
      this.SuggestAlarmPoints(lu.ParentControlUnit, alarmPoints);
      lu.DisableTime = 0;
    }

    /// <summary>
    /// Continues each alarm point from its current zone and address, as the AspectLazeer Add
    /// variant does.
    /// </summary>
    protected void SuggestAspectNitroGrizzleInitialAddValues(AspectNitroGrizzle lu)
    {
      AlarmPoint[] alarmPoints = lu.GetAlarmPoints();
      this.SuggestAlarmPointsAfter(alarmPoints);
    }

    /// <summary>
    /// Sets the default name and suggests one alarm point in the unit's control unit.
    /// </summary>
    protected void SuggestMCP3333InitialValues(MCP3333 LU, EBLObject theParent)
    {
      LU.Name = ResManager.DefaultName3333;
      this.SuggestAlarmPoint(LU.ParentControlUnit, (AlarmPoint)LU.AlarmPoint);
    }

    protected void SuggestMCP2333InitialValues(MCP2333 LU, EBLObject theParent)
    {
      LU.Name = ResManager.DefaultName2333;
      this.SuggestAlarmPoint(LU.ParentControlUnit, (AlarmPoint)LU.AlarmPoint);
    }

    protected void SuggestMCP4333InitialValues(MCP4433 LU, EBLObject theParent)
    {
      LU.Name = ResManager.DefaultName4433;
      this.SuggestAlarmPoint(LU.ParentControlUnit, (AlarmPoint)LU.AlarmPoint);
    }

    protected void SuggestZI12821InitialValues(ZI12821 theZI12821, EBLObject theParent)
    {
      theZI12821.Name = ResManager.DefaultName2821;
      this.SuggestAlarmPoint(theZI12821.ParentControlUnit, (AlarmPoint)theZI12821.AlarmPoint);
    }

    /// <summary>
    /// Only the name is set; no alarm point is suggested for this unit.
    /// </summary>
    protected void SuggestSCI4370InitialValues(SCI4370 theSCI4370, EBLObject theParent)
    {
      theSCI4370.Name = ResManager.DefaultNameSCI;
    }

    protected void SuggestSCI4415InitialValues(SCI4415 sci, EBLObject theParent)
    {
      sci.Name = Resources.DefaultName4415;
    }

    protected void SuggestEPS3366InitialValues(EPS3366 theEPS3366, EBLObject theParent)
    {
      theEPS3366.Name = ResManager.DefaultName3366;
    }

    /// <summary>
    /// Besides the name, sets fixed battery backup times of 30 on alarm and 24 on normal.
    /// </summary>
    protected void SuggestEPS4466InitialValues(PowerSupplyWithIsolator4466 lu, EBLObject theParent)
    {
      lu.Name = Resources.DefaultName4466;
      lu.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = 30f;
      lu.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = 24f;
    }

    /// <summary>
    /// Uses the fixed entry 8 of Algorithms as both the regular and the alternative algorithm, with
    /// an AlwaysOff alternative time channel.
    /// </summary>
    protected void SuggestOPT4301InitialValues(OPT4301 theOPT4301, EBLObject theParent)
    {
      theOPT4301.Name = ResManager.DefaultName4301;
      this.SuggestAlarmPoint(theOPT4301.ParentControlUnit, (AlarmPoint)theOPT4301.AlarmPoint);
      theOPT4301.AlgorithmData.RegularAlgorithm = this.Algorithms[8];
      theOPT4301.AlgorithmData.AlternativeAlgorithm = this.Algorithms[8];
      theOPT4301.AlgorithmData.AlternativeAlgorithmTimeChannel = this.AlwaysOff;
    }

    /// <summary>
    /// Uses Algorithms entry 21 for both algorithms, sets every time channel to AlwaysOff, and
    /// turns learning mode on.
    /// </summary>
    protected void SuggestAMD4400InitialValues(AMD4400 theAMD4400, EBLObject theParent)
    {
      theAMD4400.Name = Resources.DefaultName4400;
      this.SuggestAlarmPoint(theAMD4400.ParentControlUnit, (AlarmPoint)theAMD4400.AlarmPoint);
      theAMD4400.AlgorithmData.RegularAlgorithm = this.Algorithms[21];
      theAMD4400.AlgorithmData.AlternativeAlgorithm = this.Algorithms[21];
      theAMD4400.AlgorithmData.AlternativeAlgorithmTimeChannel = (EBLObject)this.AlwaysOff;
      theAMD4400.SmokeDetectorDisableTimeChannel = (EBLObject)this.AlwaysOff;
      theAMD4400.AlgorithmData.LearningMode = true;
    }

    /// <summary>
    /// Same as the 4400 setup but with Algorithms entry 29.
    /// </summary>
    protected void SuggestAMD4400iInitialValues(AMD4400i lu, EBLObject theParent)
    {
      lu.Name = Resources.DefaultName4400i;
      this.SuggestAlarmPoint(lu.ParentControlUnit, (AlarmPoint)lu.AlarmPoint);
      lu.AlgorithmData.RegularAlgorithm = this.Algorithms[29];
      lu.AlgorithmData.AlternativeAlgorithm = this.Algorithms[29];
      lu.AlgorithmData.AlternativeAlgorithmTimeChannel = (EBLObject)this.AlwaysOff;
      lu.SmokeDetectorDisableTimeChannel = (EBLObject)this.AlwaysOff;
      lu.AlgorithmData.LearningMode = true;
    }

    /// <summary>
    /// Uses Algorithms entry 40, turns learning mode off, and sets the detector mode to Normal.
    /// </summary>
    protected void SuggestAMD5400iInitialValues(AMD5400i lu, EBLObject theParent)
    {
      lu.Name = Resources.DefaultName5400i;
      this.SuggestAlarmPoint(lu.ParentControlUnit, (AlarmPoint)lu.AlarmPoint);
      lu.AlgorithmData.RegularAlgorithm = this.Algorithms[40];
      lu.AlgorithmData.AlternativeAlgorithm = this.Algorithms[40];
      lu.AlgorithmData.AlternativeAlgorithmTimeChannel = (EBLObject)this.AlwaysOff;
      lu.SmokeDetectorDisableTimeChannel = (EBLObject)this.AlwaysOff;
      lu.AlgorithmData.LearningMode = false;
      lu.DetectorMode = eDetectionMode.Normal;
    }

    /// <summary>
    /// Besides the alarm point and Algorithms entry 40, sets up three outputs with indices 0, 1 and
    /// 2; only the high-priority one passes true as the last argument.
    /// </summary>
    protected void SuggestWAMD4621InitialValues(WirelessMultiDetector4621 lu, EBLObject theParent)
    {
      lu.Name = Resources.DefaultName4621;
      this.SuggestAlarmPoint(lu.ParentControlUnit, lu.AlarmPoint);
      this.SuggestSirenOrSounderOutput(lu.HighPriorityOutput, 0U, ResManager.OUTPUT_HighPriorityOutput, true);
      this.SuggestSirenOrSounderOutput(lu.MediumPriorityOutput, 1U, ResManager.OUTPUT_MediumPriorityOutput, false);
      this.SuggestSirenOrSounderOutput(lu.LowPriorityOutput, 2U, ResManager.OUTPUT_LowPriorityOutput, false);
      lu.AlgorithmData.RegularAlgorithm = this.Algorithms[40];
      lu.AlgorithmData.AlternativeAlgorithm = this.Algorithms[40];
      lu.AlgorithmData.AlternativeAlgorithmTimeChannel = this.AlwaysOff;
      lu.SmokeDetectorDisableTimeChannel = (EBLObject)this.AlwaysOff;
      lu.DetectorMode = eDetectionMode.Normal;
    }

    /// <summary>
    /// The Add variant re-suggests only the alarm point and leaves the outputs and algorithms
    /// unchanged.
    /// </summary>
    protected void SuggestWAMD4621InitialAddValues(WirelessMultiDetector4621 lu)
    {
      this.SuggestAlarmPoint(lu.ParentControlUnit, lu.AlarmPoint);
    }

    #endregion
  }
}
