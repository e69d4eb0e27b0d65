using System;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Text;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Common;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
	#region G3DocumentSerializerV2_10
	/// <summary>
	/// This class contains logic for serializing a G3 EBL Document
	/// </summary>
	public partial class G3DocumentSerializerV2_10 : IDocumentSerializer
	{
		#region Read Methods

		/// <summary>
		/// This method reads in a Document and all probable sub-objects (System, Control Units, Etc...)
		/// </summary>
		/// <param name="S">The Stream to use</param>
		public void Read(IDocument doc, Stream S, bool fEBLWin = true )
		{			
			// Read always replaces this buffer, so it holds only the text of the most recent read.
			Globals.AllRead = new System.Text.StringBuilder();
			_fEBLWin = fEBLWin ;
			//First initialize our Document
			_Doc = doc;
			
			//Next get the System off of the Document
			_System = _Doc.FireAlarmSystem;
			
			// Files are UTF-16 (Encoding.Unicode), matching the writer in Write; reading with any
			// other encoding would misparse every line.
			_SR = new StreamReader(S,System.Text.Encoding.Unicode);
				
			using (_SR)
			{
				string[] args;
				//Read in the Version number
				RL();
				
				// The document type line directly follows the version line; Enum.Parse throws if
				// the text is not a member name of eDocumentType.
				ReadDocumentType();

				//Read in our SiteID if there is one
				string s = RL();
				// The site identifier line is optional, so a line starting with START is already
				// the first section header and must be split here, not skipped.
				if (s.StartsWith("START"))
				{
					args=s.Split(new char[] {' ','\t'},2);
				}
				else
				{
					// Throws FormatException if the line is neither a section header nor a valid
					// Guid.
					_Doc.SiteIdentifier = new Guid(s);
					args=NextLine();
				}

				//Keep going while there are args with at least two entries...
				while(args!=null && args.Length > 1)
				{
					if (args[0] == "START")
					{
						//We found an object...

						//The first thing we find is the DOCUMENTHISTORY which is assigned to the Document
						if (args[1] == "DOCUMENTHISTORY")
							ReadDocumentHistory();
						
						else if (args[1] == "CUID")
							ReadCUId();
							//Read in the Convention header
						else if (args[1] == "CONVENTION")
							ReadConvention();
							//Read in the Algorithms
						else if (args[1] == "ALGORITHMS")
							ReadAlgorithms();
							//Read the OutputSignalPeriods
						else if (args[1] == "OUTPUTSIGNALPERIODS")
							ReadOutputSignalPeriods();
							//Read in the System (with _SR, it ends with END SYSTEM,, it will go through and
							//read in everything including the ControlUnits.)
						else if (args[1] == "SYSTEM")
							ReadSystem();
						else if (args[1] == "EBLG3CONTROLUNIT")
						{
							// A fresh control unit is created for every EBLG3CONTROLUNIT section,
							// so several control units may follow one another in the file.
							_CurrentControlUnit = new G3ControlUnit("",0,_System); 
							ReadControlUnit();

							//Add the serializing object since we already know all objects that have been serialized
							_Doc.AddSerializing(this,_CurrentControlUnit);

							//Fix our Forward Input Pointers
							foreach (InterlockingCombination CLU in _CurrentControlUnit.InterlockingCombinations)
							{
								// Interlocking combinations are relinked only after the whole
								// control unit is read and registered, because the inputs and
								// outputs they point to may appear later in the section.
								CLU.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit,(int)CLU.Id);
								CLU.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit,(int)CLU.Id);
							}
						}
						else if (args[1] == "EBLG3CONTROLUNIT_V25")
						{
							// The V25 section creates the MB5012 variant; Write picks
							// WriteControlUnit_V25 for the same type, so the two stay symmetric.
							_CurrentControlUnit = new G3ControlUnitWithMB5012("",0,_System); 
							ReadControlUnit_V25();

							//Add the serializing object since we already know all objects that have been serialized
							_Doc.AddSerializing(this,_CurrentControlUnit);

							//Fix our Forward Input Pointers
							foreach (InterlockingCombination CLU in _CurrentControlUnit.InterlockingCombinations)
							{
								CLU.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit,(int)CLU.Id);
								CLU.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit,(int)CLU.Id);
							}
						}
					    else if (args[1] == "TEXTS")
						{
							// Existing records are cleared first so that reading into a document
							// that already has texts replaces them instead of appending
							// duplicates.
							_Doc.Texts.Records.Clear();
							ReadTexts(_Doc.Texts);
						}
						else if (args[1] == "TIMECHANNELS")
						{
							ReadTimeChannels();			
						}
						else if (args[1] == "NATIONALHOLIDAYS")
						{
							ReadNationalHolidays();
						}
						else if (args[1] == "EXTERNALFAULTS")
							ReadExternalFaults();
						else if (args[1] == "FANPHASEFAULTS")
							ReadFanPhaseFaults();
                        else if (args[1] == "TECHNICALWARNINGS")
							ReadTechnicalWarnings();
						else if(args[1] == "EXTERNALTIMECHANNELS")
							ReadExternalTimeChannels();
					}				
					// Unknown section names are passed over one line at a time; loading stops at
					// the first line that gives fewer than two tokens.
					args=NextLine();
				}
			}
			// Runs after the stream is closed because fan control boards from every control unit
			// must already exist.
			PopulateFanControlList();
			// Cross-references can only be resolved once all sections are loaded, since a section
			// may refer to objects that appear later in the file.
			_Doc.UpdateReferencedObjectsAfterRead();
			// Upgrading is skipped when fEBLWin is false.
			if(fEBLWin)
				DocumentUpgradeHelper.Upgrade(_Doc, 2100);

			//Clear out the modified flag
			_Doc.Modified = false;
		}

		/// <summary>
		/// Fan controls are gathered from every FanControlBoard on every loop of every control unit
		/// into the document-wide list. FanControls is not cleared first, so a second call adds
		/// every entry again.
		/// </summary>
		private void PopulateFanControlList()
		{
			#region Search For and Populate All Fan Control Objects in Document
			foreach (ControlUnit cu in _Doc.ControlUnits)
				foreach (Loop L in cu.Loops)
					foreach (IOMatrixBoard board in L.IOMatrixBoards.Items)
						if (board.BoardType == IOMatrixBoard.eBoardType.FanControl)
							foreach (FanControl fc in (board.Device as IOMatrixBoardFanControl).FanControls.Items)
								_Doc.FanControls.Add(fc);
			#endregion
		}
		/// <summary>
		/// Writes the last read text and the last written text to temporary files and opens them
		/// side by side in an external diff tool; it returns early unless both buffers exist.
		/// </summary>
		private void DebugGlobals()
		{
			if (Globals.AllRead == null || Globals.AllWrite == null)
				return;

			string readText = Globals.AllRead.ToString();
			string writtenText = Globals.AllWrite.ToString();

			string readTempFile = System.IO.Path.GetTempFileName();
			string writtenTempFile = System.IO.Path.GetTempFileName();
			System.IO.FileStream f1 = System.IO.File.OpenWrite(readTempFile);
			System.IO.FileStream f2 = System.IO.File.OpenWrite(writtenTempFile);

			System.IO.StreamWriter sw1 = new System.IO.StreamWriter(f1);
			sw1.Write(readText);
			sw1.Close();

			System.IO.StreamWriter sw2 = new System.IO.StreamWriter(f2);
			sw2.Write(writtenText);
			sw2.Close();

			Tools.LaunchProcess(@"C:\Program Files\WinMerge2011\WinMergeU.exe",@"""" + readTempFile + @""" """ + writtenTempFile + @"""");
		}

		/// <summary>
		/// Expects the first token of the line to be an eDocumentType name.
		/// </summary>
		private void ReadDocumentType()
		{
			string[] args = NextLine();
			_Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType),args[0]);
		}

		/// <summary>
		/// When fFirstControlUnit is false, every shared section is skipped and only control unit
		/// sections are read, so restoring a further backup adds control units without overwriting
		/// shared document data. Unlike Read, this method does not read a document type line, does
		/// not populate fan controls, relink references or upgrade the document.
		/// </summary>
		public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit)
		{
			//First initialize our Document
			_Doc = doc;
			
			//Next get the System off of the Document
			_System = _Doc.FireAlarmSystem;
			
			_SR = new StreamReader(S,System.Text.Encoding.Unicode);
				
			// The stream is closed when this block ends.
			using (_SR)
			{
				string[] args;
				//Read in the Version number
				RL();

				//Read in our SiteID if there is one
				string s = RL();
				if (s.StartsWith("START"))
				{
					args=s.Split(new char[] {' ','\t'},2);
				}
				else
				{
					_Doc.SiteIdentifier = new Guid(s);
					args=NextLine();
				}

				// Loading stops at the first line that gives fewer than two tokens.
				while(args!=null && args.Length > 1)
				{
					if (args[0] == "START")
					{
						//We found an object...

						//The first thing we find is the DOCUMENTHISTORY which is assigned to the Document
						if (args[1] == "DOCUMENTHISTORY")
							if (fFirstControlUnit)
								ReadDocumentHistory();
							else
								SkipToEND("DOCUMENTHISTORY");
						else if(args[1] == "CUID")
							if(fFirstControlUnit)
								ReadCUId();
							else
								SkipToEND("CUID");
						else if (args[1] == "CONVENTION")
							if (fFirstControlUnit)
								ReadConvention();
							else
								SkipToEND("CONVENTION");
						//Read in the Algorithms
						else if (args[1] == "ALGORITHMS")
							if (fFirstControlUnit)
								ReadAlgorithms();
							else
								SkipToEND("ALGORITHMS");
						//Read the OutputSignalPeriods
						else if (args[1] == "OUTPUTSIGNALPERIODS")
							if (fFirstControlUnit)
								ReadOutputSignalPeriods();
							else
								SkipToEND("OUTPUTSIGNALPERIODS");
						//Read in the System (with _SR, it ends with END SYSTEM,, it will go through and
						//read in everything including the ControlUnits.)
						else if (args[1] == "SYSTEM")
							if (fFirstControlUnit)
								ReadSystem();
							else
								SkipToEND("SYSTEM");
						else if (args[1] == "EBLG3CONTROLUNIT")
						{
							_CurrentControlUnit = new G3ControlUnit("",0,_System); 
							ReadControlUnit();
							//Add the serializing object since we already know all objects that have been serialized
							_Doc.AddSerializing(this,_CurrentControlUnit);

							//Fix our Forward Input Pointers
							foreach (InterlockingCombination CLU in _CurrentControlUnit.InterlockingCombinations)
							{
								CLU.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit,(int)CLU.Id);
								CLU.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit,(int)CLU.Id);
							}

						}
						else if (args[1] == "EBLG3CONTROLUNIT_V25")
						{
							_CurrentControlUnit = new G3ControlUnitWithMB5012("",0,_System);
							ReadControlUnit_V25();
							//Add the serializing object since we already know all objects that have been serialized
							_Doc.AddSerializing(this,_CurrentControlUnit);

							//Fix our Forward Input Pointers
							foreach (InterlockingCombination CLU in _CurrentControlUnit.InterlockingCombinations)
							{
								CLU.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit,(int)CLU.Id);
								CLU.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit,(int)CLU.Id);
							}

						}
						else if (args[1] == "TEXTS")
							if (fFirstControlUnit)
							{
								_Doc.Texts.Records.Clear();
								ReadTexts(_Doc.Texts);
							}
							else
								SkipToEND("TEXTS");
						else if (args[1] == "TIMECHANNELS")
							if (fFirstControlUnit)
								ReadTimeChannels();
							else
								SkipToEND("TIMECHANNELS");
						else if (args[1] == "NATIONALHOLIDAYS")
							if (fFirstControlUnit)
								ReadNationalHolidays();
							else
								SkipToEND("NATIONALHOLIDAYS");
						else if (args[1] == "EXTERNALFAULTS")
							if (fFirstControlUnit)
								ReadExternalFaults();
							else
								SkipToEND("EXTERNALFAULTS");
						else if (args[1] == "FANPHASEFAULTS")
							if (fFirstControlUnit)
								ReadFanPhaseFaults();
							else
								SkipToEND("FANPHASEFAULTS");
						else if (args[1] == "TECHNICALWARNINGS")
							if (fFirstControlUnit)
								ReadTechnicalWarnings();
							else
								SkipToEND("TECHNICALWARNINGS");
						else if (args[1] == "EXTERNALTIMECHANNELS")
							if (fFirstControlUnit)
								ReadExternalTimeChannels();
							else
								SkipToEND("EXTERNALTIMECHANNELS");
					}				
					args=NextLine();
				}
			}
			//Clear out the modified flag
			_Doc.Modified = false;
		}
		#endregion

		#region UpdateSelectiveAlarmPresentation
		/// <summary>
		/// Updates all ControlUnits that are part of the alarm presentation to contain all ControlUnits in the Document
		/// </summary>
		public void UpdateSelectiveAlarmPresentation()
		{
			// Each stored entry is rebuilt from the control unit the document finds for its Id;
			// ids with no matching control unit are silently dropped.
			foreach (ControlUnit theCU in _Doc.ControlUnits)
			{
				SelectiveAlarmPresentationControlUnitCollection cus = new SelectiveAlarmPresentationControlUnitCollection();
				foreach (AlarmPresentationSelectedControlUnit aspcu in theCU.SelectiveAlarmPresentationControlUnits)
				{
					ControlUnit c = _Doc.FindControlUnit(aspcu.Id);
					if (c != null)
					{
						AlarmPresentationSelectedControlUnit asp = new AlarmPresentationSelectedControlUnit(c);
						asp.Parent = theCU.SelectiveAlarmPresentationControlUnits;
						cus.Add(asp);
					}
				}
				// The list is cleared and refilled only after iteration, because changing it
				// inside the foreach would invalidate the enumerator.
				theCU.SelectiveAlarmPresentationControlUnits.Clear();
				theCU.SelectiveAlarmPresentationControlUnits.AddRange(cus.ToArray());
			}
		}
		#endregion
		/// <summary>
		/// Expects a line of at least 30 characters, one per control unit id from 0 to 29. Any
		/// character other than '0' counts as present, and a shorter line throws
		/// IndexOutOfRangeException. The second read consumes the END CUID line.
		/// </summary>
		private void ReadCUId()
		{
			DocumentG3 doc = (DocumentG3)_Doc;
			string args = RL().Trim();
			for (int i = 0; i < 30; i++)
			{
				if (args[i] == '0')
					doc.CUId[i] = false;
				else
					doc.CUId[i] = true;
			}
			args = RL();		
		}
		/// <summary>
		/// Returns 32 uppercase hex characters. The input is encoded as ASCII, so any non-ASCII
		/// character is hashed as '?'.
		/// </summary>
		public string CalculateMD5Hash(string input)
		{
			// step 1, calculate MD5 hash from input
			System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
			// Characters outside ASCII all become '?', so texts that differ only in such
			// characters give the same hash.
			byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
			byte[] hash = md5.ComputeHash(inputBytes);
			// step 2, convert byte array to hex string
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < hash.Length; i++)
			{
				// "X2" pads each byte to two digits; for example 0x0A becomes "0A", which keeps
				// the result at a fixed length of 32 characters.
				sb.Append(hash[i].ToString("X2"));
			}
			return sb.ToString();
		}
		#region Write Methods

		/// <summary>
		/// This method writes a Document to a stream
		/// </summary>
		/// <param name="S">The Stream to use</param>
		public void Write(IDocument doc, Stream S)
		{
			_Doc = doc;
			// The buffer is reset before writing so that the hash covers only this document's
			// output.
			Globals.AllWrite = new System.Text.StringBuilder();
			_SW = new StreamWriter(S,System.Text.Encoding.Unicode);

			using (_SW)
			{
				// The order of these sections must match the order Read expects: version, document
				// type, then the optional site identifier. After that, Read finds sections by
				// name.
				WriteVersion();
				WriteDocumentType();
				WriteSiteIdentifier();
				WriteCUIds();
				WriteDocumentHistory();
        
				WriteConvention();
				WriteAlgorithms();
				WriteOutputSignalPeriods();
				WriteTimeChannels();
				// An empty indent writes these sections at the top level.
				WriteExternalTimeChannels(string.Empty);
				WriteExternalFaults(string.Empty);
				WriteFanPhaseFaults(string.Empty);
                WriteTechnicalWarnings(string.Empty);
				WriteNationalHolidays();
				WriteSystem();
				WriteTexts(_Doc.Texts, string.Empty);
          
				// Each control unit is written as its own section after the texts, and the
				// matching variant is chosen by runtime type.
				foreach (ControlUnit theCU in _Doc.ControlUnits)
				{
					_CurrentControlUnit = theCU;
					if (theCU is G3ControlUnitWithMB5012)
						WriteControlUnit_V25(theCU,false);
					else
						WriteControlUnit(theCU,false);
				}
				// The hash line is written last, over everything collected in AllWrite; it is
				// written through _SW directly and is not part of AllWrite itself.
				_SW.WriteLine(CalculateMD5Hash(Globals.AllWrite.ToString()));
			}
		}
      
		/// <summary>
		/// This method is only used by the Legacy Upload tool
		/// See MainForm on the Legacy Tool to see how it is used
		/// </summary>
		public void Write(IDocument doc, Stream S, ControlUnit C)
		{
			// Unlike the full Write, this overload writes no document type, document history or
			// texts, and only the one given control unit.
			_CurrentControlUnit = C;
			_Doc = doc;
			_SW = new StreamWriter(S,System.Text.Encoding.Unicode);

			using (_SW)
			{
				//Write the Version Number
				WriteVersion();
				//Write the System Object ID
				WriteSiteIdentifier();
				// The CUID bit field still describes every control unit in the document, not only
				// C.
				WriteCUIds();
				//Write the Convention header
				WriteConvention();
				//Write the Algorithms
				WriteAlgorithms();
				WriteOutputSignalPeriods();
				//Write out our Time Channels
				WriteTimeChannels();
				WriteExternalTimeChannels(string.Empty);
				WriteExternalFaults(string.Empty);
				WriteFanPhaseFaults(string.Empty);
                WriteTechnicalWarnings(string.Empty);
				//Write Out our NationalHolidays
				WriteNationalHolidays();

				//Write out the System (Writing the SystemObject ID, Name, Automatic Stage Two DELAY, Rebroadcast Data...)
				//When WriteSystem is finished it will write out the ControlUnits
				WriteSystem();
				if (C is G3ControlUnitWithMB5012)
					WriteControlUnit_V25(C,true);
				else
					WriteControlUnit(C,true);
			}
		}
		/// <summary>
		/// This determines whether the Control Unit exist or not (0-29)
		/// </summary>
		private bool ControlUnitIdExist(uint Id)
		{
			foreach (ControlUnit ctmp in _Doc.ControlUnits)
			{
				if (ctmp.Id == Id)
					return true;
			}
			return false;
		}
        
		/// <summary>
		/// This method writes a true or false value for each CU Id (only 30) to create a bit field
		/// </summary>
		private void WriteCUIds()
		{
			// Writes a line of 30 characters for ids 0 to 29, '1' where a control unit with that
			// id exists; ReadCUId reads this line back. Ids of 30 or more are never recorded.
			WL("START CUID");
			W("\t");
			for (uint i = 0; i < 30; i++)
			{
				if (ControlUnitIdExist(i))
					W("1");
				else
					W("0");
			}
			WL();
			WL("END CUID");
		}
    
		#endregion

		#region Our FanControl Sub-objects

		#region Read IOMatrixBoard
		/// <summary>
		/// This method reads the Version number for this Serialization type, useful if you want
		/// to distinguish earlier file readers with newer file readers.
		/// </summary>
		public int VersionNumber
		{
			get
			{
				return 1;
			}
		}


		/// <summary>
		/// Fields may appear in any order and unknown keys are ignored. The same n is reused, so a
		/// missing ID keeps whatever value was read earlier in this call.
		/// </summary>
		private FanControl ReadFanControl(StreamReader R)
		{
			uint n = 0;
			string s = string.Empty;
			FanControl fanControl = new FanControl();
			string[] args = NextLine(R);
			while (args != null && args.Length != 0 && !CheckEnd(args,"FANCONTROL"))
			{
				if (args[0] == "NAME")
				{
					Assign(ref s,args);
					fanControl.Name = s;
				}
				else if (args[0] == "ID")
				{
					Assign(ref n,args);
					fanControl.Id = n;
				}
				else if (args[0] == "GID")
				{
					Assign(ref n,args);
					// GID is narrowed to byte and SGID to ushort, so values too large for those
					// types wrap around. For example, a GID of 256 becomes 0.
					fanControl.GlobalFanControlId = (byte)n;
				}
				else if (args[0] == "SGID")
				{
					Assign(ref n,args);
					fanControl.SystemGlobalFanControlId = (ushort)n;
				}
				args = NextLine(R);
			}
			return fanControl;
		}

		private void ReadFanControls(EBLObjectCollection<FanControl> F)
		{
			ReadFanControls(SR,F);
		}
		private void ReadFanControls(StreamReader R,EBLObjectCollection<FanControl> F)
		{
			string[] args = NextLine(R);
			while (args != null && args.Length != 0 && !CheckEnd(args,"FANCONTROLS"))
			{
				if (args[0] == "START")
				{
					if (args[1] == "FANCONTROL")
					{
						F.Add(ReadFanControl(R));
					}
				}
				args = NextLine(R);
			}
		}

		#endregion
		#region Write IOMatrixBoard
		private void WriteFanControl(FanControl F,string Indent)
		{
			WL(Indent + "START FANCONTROL");
			WL(Indent + "\tNAME " + F.Name);
			WL(Indent + "\tID " + F.Id.ToString());
			WL(Indent + "\tGID " + F.GlobalFanControlId.ToString());
			WL(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());
			WL(Indent + "END FANCONTROL");
		}
		/// <summary>
		/// The W parameter is not used; output goes through WL like the other overload.
		/// </summary>
		private void WriteFanControl(StreamWriter W,FanControl F,string Indent)
		{
			WL(Indent + "START FANCONTROL");
			WL(Indent + "\tNAME " + F.Name);
			WL(Indent + "\tID " + F.Id.ToString());
			WL(Indent + "\tGID " + F.GlobalFanControlId.ToString());
			WL(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());
			WL(Indent + "END FANCONTROL");
		}

		private void WriteFanControls(EBLObjectCollection<FanControl> F,string Indent)
		{
			WriteFanControls(SW,F,Indent);
		}
		private void WriteFanControls(StreamWriter W,EBLObjectCollection<FanControl> F,string Indent)
		{
			WL(Indent + "START FANCONTROLS");
			foreach (FanControl fc in F.Items)
			{
				WriteFanControl(W,fc,Indent + "\t");
			}
			WL(Indent + "END FANCONTROLS");
		}

		private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B,string Indent)
		{
			WL(Indent + "START IOMATRIXBOARDS");
			foreach (IOMatrixBoard m in B.Items)
			{
				WriteIOMatrixBoard(m,Indent + "\t",SW);
			}
			WL(Indent + "END IOMATRIXBOARDS");
		}

		public void WriteIOMatrixBoard(IOMatrixBoard B,string Indent,StreamWriter W)
		{
			WL(Indent + "START IOMATRIXBOARD");
			WL(Indent + "\tNAME " + B.Name);
			WL(Indent + "\tID " + B.Id.ToString());
			WL(Indent + "\tLED " + B.LEDTestOnLastInput.ToString());
			WL(Indent + "\tTYPE " + B.BoardType.ToString());
			// Board types other than the three handled here write only the header fields.
			if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
			{
				IOMatrixBoardGeneric d = (IOMatrixBoardGeneric)B.Device ;
				WL(Indent + "\tO " + d.Outputs.Count.ToString());
				WL(Indent + "\tI " + d.Inputs.Count.ToString());
				WriteOutputs(d.Outputs.Items.ToArray(),Indent + "\t");
				WriteInputs(d.Inputs.Items.ToArray(),Indent + "\t");
			}
			else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
			{
				IOMatrixBoardFanControl fc = (IOMatrixBoardFanControl)B.Device ;
				WriteFanControls(W,fc.FanControls,Indent + "\t");
			}
			else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
			{
				IOMatrixBoardZoneControl zcb = (IOMatrixBoardZoneControl)B.Device ;
				WL(Indent + "\tSTART ZONES");
				// Exactly MaxZonesInZoneControl lines are written, one per zone; the reader
				// expects the same count.
				for (int i = 0;i < (uint)_Doc.Constants.MaxZonesInZoneControl;i++)
				{
					WL(Indent + "\t\t" + zcb.Zones[i].ToString()) ;
				}
				WL(Indent + "\tEND ZONES");
			}
			WL(Indent + "END IOMATRIXBOARD");
		}
		#endregion
		#region Read IOMatrixBoard
		/// <summary>
		/// Reads in an IOMatrixBoard for a loop
		/// </summary>
		public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, ILoop parent, bool fAddChildren)
		{
			IOMatrixBoard b = new IOMatrixBoard(string.Empty,0,(EBLObject)parent);
			int Outputs = 0;
			int Inputs = 0;
			string s = string.Empty;
			uint n = 0;
			bool fLED = false;
			string[] args = NextLine(R);
			while (args != null && args.Length != 0 && !CheckEnd(args,"IOMATRIXBOARD"))
			{
				if (args[0] == "NAME")
				{
					Assign(ref s,args);
					b.Name = s;
				}
				else if (args[0] == "ID")
				{
					Assign(ref n,args);
					b.Id = n;
				}
				else if (args[0] == "LED")
				{
					Assign(ref fLED,args);
					b.LEDTestOnLastInput = fLED;
				}
				else if (args[0] == "TYPE")
				{
					// Device is cast according to BoardType further down, so TYPE must come before
					// any nested section.
					b.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType),args[1]);
				}
				else if (args[0] == "I")
				{
					Assign(ref Inputs,args);
				}
				else if (args[0] == "O")
				{
					Assign(ref Outputs,args);
				}
				else if (args[0] == "START")
				{
					if (args[1] == "INPUTS")
					{
						IOMatrixBoardGeneric d = (IOMatrixBoardGeneric)b.Device;
						// A count of zero gives an empty array.
						Input[] inputs = new Input[Inputs];
						for (int i = 0;i < Inputs;i++)
						{
							inputs[i] = new Input();
							inputs[i].Parent = b;
							// Inputs are added to the board before they are filled in, while
							// outputs are not added to the board in this method.
							d.Inputs.Add(inputs[i]);
						}
						ReadInputs(R,inputs,fAddChildren);
						if (fAddChildren)
						{
							foreach (Input input in inputs)
							{
								_Doc.AddSerializing(this,input);							
							}
						}
					}
					else if (args[1] == "OUTPUTS")
					{
						IOMatrixBoardGeneric d = (IOMatrixBoardGeneric)b.Device;
						Output[] outputs = new Output[Outputs];
						for (int i = 0;i < Outputs;i++)
						{
							outputs[i] = new RelayOutput();
							outputs[i].Parent = b;
						}
						ReadOutputs(R,outputs);
						if (fAddChildren)
						{
							foreach (Output output in outputs)
							{
								_Doc.AddSerializing(this,output);							
							}
						}
					}
					else if (args[1] == "FANCONTROLS")
					{
						IOMatrixBoardFanControl d = (IOMatrixBoardFanControl)b.Device;
						ReadFanControls(R,d.FanControls);
						foreach (FanControl f in d.FanControls.Items)
							f.Parent = b;
					}
					else if (args[1] == "ZONES")
					{
						IOMatrixBoardZoneControl zcb = (IOMatrixBoardZoneControl)b.Device;
						// Reads exactly MaxZonesInZoneControl lines with no END check, parsing the
						// first token of each; a line that is not a number throws.
						for (int i = 0;i < (uint)_Doc.Constants.MaxZonesInZoneControl;i++)
						{
							args = NextLine(R);
							zcb.Zones[i] = uint.Parse(args[0]);
						}
					}
				}
				args = NextLine(R);
			}

			return b;
		}

		private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards,ILoop theLoop)
		{
			string[] args = NextLine();
			while (args != null && args.Length != 0 && !CheckEnd(args,"IOMATRIXBOARDS"))
			{
				if (args[0] == "START")
				{
					if (args[1] == "IOMATRIXBOARD")
					{
						IOMatrixBoard b = ReadIOMatrixBoard(_Doc,SR,theLoop,true);
						_Doc.AddSerializing(this,b);
					}
				}
				args = NextLine();
			}
		}
		#endregion
		/// <summary>
		/// Relinks each fan-controller loop unit to the FanControl with its stored system-global
		/// id. This needs the document's fan control list to be filled first.
		/// </summary>
		public void UpdateFanControlLoopUnits()
		{
			foreach (ControlUnit cu in _Doc.ControlUnits)
				foreach (Loop l in cu.Loops)
					foreach (LoopUnit lu in l.AllLoopUnits)
						if (lu is IFanController)
							(lu as IFanController).FanControl = _Doc.FindFanControlWithSystemGlobalId((lu as IFanController).FanControlSystemGlobalId);
		}
		public void UpdateFanControlForInputs()
		{
			foreach (Input i in _Doc.Inputs)
			{
				// Only inputs whose type Id is 33 get their trigger's Tag set to a fan control,
				// looked up from the trigger Id taken as a system-global fan control id.
				if ((uint)33 == i.Type.Id)
					if (i.Trigger != null)
						i.Trigger.Tag = _Doc.FindFanControlWithSystemGlobalId((UInt16)i.Trigger.Id);
			}
		}
    
		#endregion
	}
	#endregion
}
