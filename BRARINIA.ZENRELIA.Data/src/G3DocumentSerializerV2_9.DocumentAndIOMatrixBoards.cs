/*
 * Loads and saves a fire alarm document as a line-based Unicode text format made of named
 * START/END sections, and handles the IO matrix board, fan control and webserver unit sections
 * inside it. Read and ReadFromBackup share one pattern: consume the version line and, for Read,
 * the document type, then an optional site GUID, then dispatch each START line to a section
 * reader. Readers and writers share the document, current control unit, reader and writer fields,
 * so the entry method must set them before any section method runs. After a full Read, post-passes
 * turn stored ids into object references, which needs every control unit and board already loaded.
 * Write emits sections in a fixed order and ends with an MD5 line over the text gathered in
 * Globals.AllWrite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Collections;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_9 : IDocumentSerializer
	{
		#region Document reading

		/// <summary>
		/// Reads a complete document. fEBLWin is kept in _fEBLWin for later section readers and
		/// also decides whether the document is upgraded at the end. Globals.AllRead is reset first
		/// so it starts empty for this load.
		/// </summary>
		public void Read(IDocument doc, Stream S, bool fEBLWin = true)
		{
            Globals.AllRead = new StringBuilder();
			_fEBLWin = fEBLWin;
			_Doc = doc;
			_System = _Doc.FireAlarmSystem;
			_SR = new StreamReader(S, Encoding.Unicode);
			try
			{
				string[] Ary = null;

				// Read version number of the file.
				RL();

				// Read document type.
				this.ReadDocumentType();

				// Read site id
				string line = RL();
				// The line after the document type is either a site GUID or already the first
				// section header; a header is split into at most two parts so Ary[1] holds the
				// section name.
				if(line.StartsWith("START"))
				{
					// No site id
					Ary = line.Split(new char[] { ' ', '\t' }, 2);
				}
				else
				{
					_Doc.SiteIdentifier = new Guid(line);
					Ary = NextLine();
				}

				// Sections are dispatched by name, so their order in the file does not matter; a
				// line that gives fewer than two parts, or the end of the stream, stops the loop.
				while(Ary != null && Ary.Length > 1)
				{
					if(Ary[0] == "START")
					{
						if(Ary[1] == "DOCUMENTHISTORY")
							ReadDocumentHistory();
						else if(Ary[1] == "CUID")
							ReadCUId();
						else if(Ary[1] == "CONVENTION")
							ReadConvention();
						else if(Ary[1] == "ALGORITHMS")
							ReadAlgorithms();
						else if(Ary[1] == "OUTPUTSIGNALPERIODS")
							ReadOutputSignalPeriods();
						else if(Ary[1] == "SYSTEM")
							ReadSystem();
						else if(Ary[1] == "EBLG3CONTROLUNIT")
						{
							// Each control unit section creates a fresh unit in
							// _CurrentControlUnit, which the nested readers use as the parent of
							// what they read.
							_CurrentControlUnit = new G3ControlUnit("", 0, _System);
							ReadControlUnit();
							_Doc.AddSerializing(this, _CurrentControlUnit);

							// Assign selected input/output.
							foreach(InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
							{
								// Runs after the unit is added to the document; each combination's
								// Id is used as the interlocking index to look up its input and
								// output within this unit.
								IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
								IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
							} // End foreach
						} // End if
						else if (Ary[1] == "EBLG3CONTROLUNIT_V25")
						{
							_CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
							ReadControlUnit_V25();
							_Doc.AddSerializing(this, _CurrentControlUnit);

							// Assign selected input/output.
							foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
							{
								IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
								IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
							} // End foreach
						} // End if
	                    else if(Ary[1] == "TEXTS")
						{
							// Cleared first so the file's texts replace the document's existing
							// records instead of being appended to them.
							_Doc.Texts.Records.Clear();

							ReadTexts(_Doc.Texts);
						} // End if
	                    else if(Ary[1] == "TIMECHANNELS")
	                        ReadTimeChannels();
	                    else if(Ary[1] == "NATIONALHOLIDAYS")
	                        ReadNationalHolidays();
	                    else if(Ary[1] == "EXTERNALFAULTS")
	                        ReadExternalFaults();
	                    else if(Ary[1] == "FANPHASEFAULTS")
	                        ReadFanPhaseFaults();
	                    else if(Ary[1] == "TECHNICALWARNINGS")
	                        ReadTechnicalWarnings();
	                    else if(Ary[1] == "EXTERNALTIMECHANNELS")
	                        ReadExternalTimeChannels();
	                } // End if
					Ary = NextLine();
				}
			} // End try
			finally
			{ 
				// The reader is disposed even if a section reader throws, so the stream passed in
				// is not usable afterwards.
				if(_SR != null) ((IDisposable) _SR).Dispose();
			} // End finally

            // These fix-ups run only after the whole file is read, because the stored ids may
            // refer to control units or fan controls that appear later in the file.
            UpdateSelectiveAlarmPresentation();
            UpdateFanControlLoopUnits();
            UpdateFanControlForInputs();

            if (fEBLWin)
            {
                DocumentUpgradeHelper.Upgrade(_Doc, Upgrade_NecessaryVersion.NecessaryVersion_2v80);
            }

			// Set last so that neither loading nor the upgrade leaves the document marked as
			// changed.
			_Doc.Modified = false;
		}

        /// <summary>
        /// Compares what was read and written: it returns unless both Globals.AllRead and
        /// Globals.AllWrite exist, writes each to a new temp file and opens an external diff
        /// program on the pair.
        /// </summary>
        private void DebugGlobals()
        {
            if (Globals.AllRead == null || Globals.AllWrite == null)
            {
                return;
            }

            string AllR = Globals.AllRead.ToString();
            string AllW = Globals.AllWrite.ToString();

            string tmpR = Path.GetTempFileName();
            string tmpW = Path.GetTempFileName();

            FileStream fR = File.OpenWrite(tmpR);
            FileStream fW = File.OpenWrite(tmpW);

            StreamWriter swR = new StreamWriter(fR);
            swR.Write(AllR);
            swR.Close();

            StreamWriter swW = new StreamWriter(fW);
            swW.Write(AllW);
            swW.Close();

            Tools.LaunchProcess(@"C:\Program Files\WinMerge2011\WinMergeU.exe", "\"" + tmpR + "\" \"" + tmpW + "\"");
        }

		private void ReadDocumentType()
		{
			string[] Ary = NextLine();
			// The first token must be exactly an eDocumentType member name; Enum.Parse throws
			// otherwise.
			_Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), Ary[0]);
		}

		/// <summary>
		/// Reads a file in the single control unit layout written by Write(doc, S, C): there is no
		/// document type line, so the site id follows the version directly. Shared sections are
		/// taken only when fFirstControlUnit is true; later files skip them with SkipToEND, while
		/// control unit sections are always read and added. No id fix-up or upgrade runs here.
		/// </summary>
		public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit)
		{
			_Doc = doc;
			_System = _Doc.FireAlarmSystem;
			_SR = new StreamReader(S, Encoding.Unicode);
			try
			{
				string[] Ary = null;

				// Read version number of the file.
				RL();

				// Read site id
				string line = RL();
				if(line.StartsWith("START"))
				{
					// No site id
					Ary = line.Split(new char[] { ' ', '\t' }, 2);
				}
				else
				{
					_Doc.SiteIdentifier = new Guid(line);
					Ary = NextLine();
				}

				while(Ary != null && Ary.Length > 1)
				{
					if(Ary[0] == "START")
					{
						if(Ary[1] == "DOCUMENTHISTORY")
						{
							// For every file after the first, the shared section is skipped to its
							// END line so values already loaded from the first file are not
							// overwritten.
							if(fFirstControlUnit)
								ReadDocumentHistory();
							else
								SkipToEND("DOCUMENTHISTORY");
						}
						else if(Ary[1] == "CUID")
						{
							if(fFirstControlUnit)
								ReadCUId();
							else
								SkipToEND("CUID");
						}
						else if(Ary[1] == "CONVENTION")
						{
							if(fFirstControlUnit)
								ReadConvention();
							else
								SkipToEND("CONVENTION");
						}
						else if(Ary[1] == "ALGORITHMS")
						{
							if(fFirstControlUnit)
								ReadAlgorithms();
							else
								SkipToEND("ALGORITHMS");
						}
						else if(Ary[1] == "OUTPUTSIGNALPERIODS")
						{
							if(fFirstControlUnit)
								ReadOutputSignalPeriods();
							else
								SkipToEND("OUTPUTSIGNALPERIODS");
						}
						else if(Ary[1] == "SYSTEM")
						{
							if(fFirstControlUnit)
								ReadSystem();
							else
								SkipToEND("SYSTEM");
						}
						else if(Ary[1] == "EBLG3CONTROLUNIT")
						{
							// Control units are read from every file, so a series of backups
							// builds up one document holding all their units.
							_CurrentControlUnit = new G3ControlUnit("", 0, _System);
							ReadControlUnit();
							_Doc.AddSerializing(this, _CurrentControlUnit);

							// Assign selected input/output.
							foreach(InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
							{
								IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
								IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
							} // End foreach
						}
						else if (Ary[1] == "EBLG3CONTROLUNIT_V25")
						{
							_CurrentControlUnit = new G3ControlUnitWithMB5012("", 0, _System);
							ReadControlUnit_V25();
							_Doc.AddSerializing(this, _CurrentControlUnit);

							// Assign selected input/output.
							foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
							{
								IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
								IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
							} // End foreach
						} // End if
						else if(Ary[1] == "TEXTS")
						{
							if(fFirstControlUnit)
							{
								_Doc.Texts.Records.Clear();
								ReadTexts(_Doc.Texts);
							}
							else
								SkipToEND("TEXTS");
						} // End if
						else if(Ary[1] == "TIMECHANNELS")
						{
							if(fFirstControlUnit)
								ReadTimeChannels();
							else
								SkipToEND("TIMECHANNELS");
						}
						else if(Ary[1] == "NATIONALHOLIDAYS")
						{
							if(fFirstControlUnit)
								ReadNationalHolidays();
							else
								SkipToEND("NATIONALHOLIDAYS");
						}
						else if(Ary[1] == "EXTERNALFAULTS")
						{
							if(fFirstControlUnit)
								ReadExternalFaults();
							else
								SkipToEND("EXTERNALFAULTS");
						}
						else if(Ary[1] == "TECHNICALWARNINGS")
						{
							if(fFirstControlUnit)
								ReadTechnicalWarnings();
							else
								SkipToEND("TECHNICALWARNINGS");
						}
						else if(Ary[1] == "EXTERNALTIMECHANNELS")
						{
							if(fFirstControlUnit)
								ReadExternalTimeChannels();
							else
								SkipToEND("EXTERNALTIMECHANNELS");
						}
					} // End if
					Ary = NextLine();
				}
			}
			finally
			{ 
				if(_SR != null) ((IDisposable) _SR).Dispose();
			}

			_Doc.Modified = false;
		}

		/// <summary>
		/// After reading, each selected control unit entry carries only an Id. Each list is rebuilt
		/// with new entries that wrap the matching control unit; Ids with no matching unit are
		/// dropped. The temporary collection avoids changing the list while it is enumerated.
		/// </summary>
		public void UpdateSelectiveAlarmPresentation()
		{
			foreach(ControlUnit CU in _Doc.ControlUnits)
			{
				SelectiveAlarmPresentationControlUnitCollection tempcollection = new SelectiveAlarmPresentationControlUnitCollection();

				foreach(AlarmPresentationSelectedControlUnit s in CU.SelectiveAlarmPresentationControlUnits)
				{
					ControlUnit found_cu = _Doc.FindControlUnit(s.Id);
					if(found_cu != null)
					{
						AlarmPresentationSelectedControlUnit a = new AlarmPresentationSelectedControlUnit(found_cu);
						a.Parent = CU.SelectiveAlarmPresentationControlUnits;
						tempcollection.Add(a);
					}
				}
				CU.SelectiveAlarmPresentationControlUnits.Clear();
				CU.SelectiveAlarmPresentationControlUnits.AddRange(tempcollection.ToArray());
			}
		}

		/// <summary>
		/// Reads the flag line written by WriteCUIds: character i is false for '0' and true for
		/// anything else. The trimmed line must hold at least 30 characters or indexing throws.
		/// </summary>
		private void ReadCUId()
		{
			DocumentG3 sd = (DocumentG3)_Doc;

			string data = RL().Trim();
			for (int i=0; i<30; i++)
			{
				if (data[i] == '0')
					sd.CUId[i] = false;
				else
					sd.CUId[i] = true;
			}
			// Consumes the END CUID line so the main loop continues at the next section header.
			string str = RL();
		}

		/// <summary>
		/// Hashes the text as ASCII bytes, so any non-ASCII character is encoded as '?' before
		/// hashing. The 16 hash bytes become 32 uppercase hex digits through "X2".
		/// </summary>
		public string CalculateMD5Hash(string input)
		{
			// step 1, calculate MD5 hash from input
			MD5 md5 = System.Security.Cryptography.MD5.Create();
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

		#region Document writing
        /// <summary>
        /// Writes the full document. Version, document type and site id must come first because
        /// Read takes them by position; the other sections are found by name. Globals.AllWrite is
        /// reset before writing so the closing hash covers only this write.
        /// </summary>
        public void Write(IDocument doc, Stream S)
		{
            _Doc = doc;
            Globals.AllWrite = new StringBuilder();
            _SW = new StreamWriter(S, Encoding.Unicode);
            try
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
                WriteFanPhaseFaults(string.Empty);
                WriteTechnicalWarnings(string.Empty);
                WriteNationalHolidays();
                WriteSystem();
                WriteTexts(_Doc.Texts, string.Empty);
                foreach (ControlUnit CU in _Doc.ControlUnits)
                {
                    _CurrentControlUnit = CU;
                    // Units of type G3ControlUnitWithMB5012 go through the V25 writer, matching
                    // the EBLG3CONTROLUNIT_V25 branch on the read side.
                    if (CU is G3ControlUnitWithMB5012)
                    {
                        WriteControlUnit_V25(CU, false);
                    }
                    else
                    {
                        WriteControlUnit(CU, false);
                    }
                }

                // The hash line comes last and is written through _SW directly.
                _SW.WriteLine(CalculateMD5Hash(Globals.AllWrite.ToString()));
            }
            finally
            {
                if (_SW != null) ((IDisposable)_SW).Dispose();
            }
        }

		/// <summary>
		/// Writes one control unit with the shared sections in the layout ReadFromBackup expects:
		/// no document type, document history, fan phase faults or texts, and no hash line.
		/// </summary>
		public void Write(IDocument doc, Stream S, ControlUnit C) 
		{
			_CurrentControlUnit = C;
			_Doc = doc;
			_SW = new StreamWriter(S, Encoding.Unicode);
			try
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
				if (C is G3ControlUnitWithMB5012)
				{
					WriteControlUnit_V25(C, true);
				}
				else
				{					
					WriteControlUnit(C, true);
				}
			}
			finally
			{
				if(_SW != null) ((IDisposable) _SW).Dispose();
			}
		}

        /// <summary>
        /// Linear scan over all control units; a duplicate Id still just returns true.
        /// </summary>
        private bool ControlUnitIdExist(uint Id)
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
		/// Writes one character per possible control unit Id 0 to 29: for example, with units 0 and
		/// 2 present the line is a tab followed by "101" and 27 zeros.
		/// </summary>
		private void WriteCUIds()
		{
			WL("START CUID");
			W("\t");
			for (uint i = 0; i < 30u; i++)
			{
                if(ControlUnitIdExist(i))
					W("1");
				else
					W("0");
		    }
			WL();
			WL("END CUID");
		}
		#endregion//	Document writing

		/// <summary>
		/// A fixed value returned by this serializer.
		/// </summary>
		public int VersionNumber
		{
			get { return 1; }
		}


		#region FanControls

        /// <summary>
        /// Reads keyed lines until END FANCONTROL, an empty line or end of stream; keys it does not
        /// know are ignored. GID is cast to byte and SGID to ushort, so in an unchecked context
        /// only the low bits remain, e.g. a GID of 300 becomes 44.
        /// </summary>
        private FanControl ReadFanControl(StreamReader R)
        {
            uint iData = 0;
            string sData = String.Empty;

            FanControl FanControl = new FanControl();

            for (string[] A = NextLine(R); ((A != null) && (A.Length != 0) && (!CheckEnd(A, "FANCONTROL"))); A = NextLine(R))
            {
                if (A[0] == "NAME")
                {
                    Assign(ref sData, A);
                    FanControl.Name = sData;
                }
                else if (A[0] == "ID")
                {
                    Assign(ref iData, A);
                    FanControl.Id = iData;
                }
                else if (A[0] == "GID")
                {
                    Assign(ref iData, A);
                    FanControl.GlobalFanControlId = (byte)iData;
                }
                else if (A[0] == "SGID")
                {
                    Assign(ref iData, A);
                    FanControl.SystemGlobalFanControlId = (ushort)iData;
                }
            }

            return FanControl;
        }

        private void ReadFanControls(EBLObjectCollection<FanControl> F)
        {
            // Uses SR, the serializer's shared reader, for callers that do not pass a reader.
            ReadFanControls(SR, F);
        }

        /// <summary>
        /// Read FanControls: calls ReadFanControl
        /// </summary>
        private void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
        {
            // Only START FANCONTROL lines start a new entry; any other line inside the block is
            // skipped.
            for (string[] A = NextLine(R); ((A != null) && (A.Length != 0) && (!CheckEnd(A, "FANCONTROLS"))); A = NextLine(R))
            {
                if ((A[0] == "START") && (A[1] == "FANCONTROL"))                
                    F.Add(ReadFanControl(R));                 
            }
        }

        private void WriteFanControl(FanControl F, string Indent)
        {
            // The field order and keys here must match those ReadFanControl looks for.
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

        /// <summary>
        /// Write FanControl Collection: calls WriteFanControl
        /// </summary>
        private void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
        {
            WriteFanControls(SW, F, Indent);
        }


        private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
        {
            // Each fan control is indented one tab deeper than the enclosing START/END FANCONTROLS
            // lines.
            WL(Indent + "START FANCONTROLS");
            foreach (FanControl FC in F.Items)
            {
                WriteFanControl(W, FC, Indent + "\t");
            }
            WL(Indent + "END FANCONTROLS");
        }

		#endregion// FanControls


        #region IOMatrixBoard

        /// <summary>
        /// Writes every board of the collection, each one tab deeper, through the shared writer SW.
        /// </summary>
        private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
        {
            WL(Indent + "START IOMATRIXBOARDS");
            foreach (var b in B.Items)
            {
                WriteIOMatrixBoard(b, Indent + "\t", SW);
            }
            WL(Indent + "END IOMATRIXBOARDS");
        }

         public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent,StreamWriter W)
        {
            WL(Indent + "START IOMATRIXBOARD");
            WL(Indent + "\tNAME " + B.Name);
            WL(Indent + "\tID " + B.Id.ToString());
            WL(Indent + "\tLED " + B.LEDTestOnLastInput.ToString());
            // TYPE is written before any type-specific block because the reader casts Device to
            // the board kind only when that block arrives.
            WL(Indent + "\tTYPE " + B.BoardType.ToString());

            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                var B1 = (IOMatrixBoardGeneric)B.Device;

                WL(Indent + "\tO " + B1.Outputs.Count.ToString());
                WL(Indent + "\tI " + B1.Inputs.Count.ToString());
                                
                WriteOutputs(B1.Outputs.Items.ToArray(), Indent + "\t");
                WriteInputs(B1.Inputs.Items.ToArray(), Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                var B1 = (IOMatrixBoardFanControl)B.Device;

                WriteFanControls(W, B1.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                var B1 = (IOMatrixBoardZoneControl)B.Device;

                WL(Indent + "\tSTART ZONES");
                // Writes exactly MaxZonesInZoneControl zone numbers, one per line, which the
                // reader reads back by count rather than by looking for END ZONES.
                for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                {
                    WL(Indent + "\t\t" + B1.Zones[i].ToString());
                }
                WL(Indent + "\tEND ZONES");
            }
            WL(Indent + "END IOMATRIXBOARD");
        }

       public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, ILoop parent, bool fAddChildren)
        {
            IOMatrixBoard IO = new IOMatrixBoard(String.Empty, 0, (EBLObject)parent);

            int OutputsS = 0;
            int InputsS = 0;
            string sData = String.Empty;
            uint iData = 0;

            bool bData = false;

            for (string[] A = NextLine(R); ((A != null) && (A.Length != 0) && (!CheckEnd(A, "IOMATRIXBOARD"))); A = NextLine(R))
            {
                if (A[0] == "NAME")
                {
                    Assign(ref sData, A);
                    IO.Name = sData;
                }
                else if (A[0] == "ID")
                {
                    Assign(ref iData, A);
                    IO.Id = iData;
                }
                else if (A[0] == "LED")
                {
                    Assign(ref bData, A);
                    IO.LEDTestOnLastInput = bData;
                }
                else if (A[0] == "TYPE")
                {
                    // Enum.Parse throws if the value is not a member name of eBoardType.
                    IO.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), A[1]);
                }
                else
                {
                    if ((A[0] == "I"))
                    {
                        Assign(ref InputsS, A);
                    }
                    else if ((A[0] == "O"))
                    {
                        Assign(ref OutputsS, A);
                    }
                    else if ((A[0] == "START"))
                    {
                        if (A[1] == "INPUTS")
                        {
                            var DeviceBoard = (IOMatrixBoardGeneric)IO.Device;

                            Input[] Inputs = new Input[InputsS];

                            for (int A0 = 0; (A0 < InputsS); A0++)
                            {
                                // Inputs are attached to the board before ReadInputs fills them
                                // in.
                                Inputs[A0] = new Input { Parent = IO };
                                DeviceBoard.Inputs.Add(Inputs[A0]);
                            }

                            ReadInputs(R, Inputs, fAddChildren);

                            if (fAddChildren)
                            {
                                foreach (Input I in Inputs)
                                {
                                    _Doc.AddSerializing(this, I);
                                }
                            }
                        }
                        else if (A[1] == "OUTPUTS")
                        {
                            var DeviceBoard = (IOMatrixBoardGeneric)IO.Device;

                            Output[] Outputs = new Output[OutputsS];

                            for (int A0 = 0; (A0 < OutputsS); A0++)
                            {
                                // Every output of the block is created as a RelayOutput with the
                                // board as its parent.
                                Outputs[A0] = new RelayOutput { Parent = IO };
                            }

                            ReadOutputs(R, Outputs);

                            if (fAddChildren)
                            {
                                foreach (Output O in Outputs)
                                {
                                    _Doc.AddSerializing(this, O);
                                }
                            }
                        }
                        else if (A[1] == "FANCONTROLS")
                        {
                            var DeviceBoard = (IOMatrixBoardFanControl)IO.Device;

                            ReadFanControls(R, DeviceBoard.FanControls);

                            // Fan controls read from the block are given the board as parent
                            // afterwards, since ReadFanControl creates them without one.
                            foreach (FanControl FC in DeviceBoard.FanControls.Items)
                            {
                                FC.Parent = IO;
                            }
                        }
                        else if (A[1] == "ZONES")
                        {
                            var DeviceBoard = (IOMatrixBoardZoneControl)IO.Device;

                            // Reads a fixed number of lines here; the END ZONES line that follows
                            // goes back to the outer loop and is handled by none of the key
                            // checks.
                            for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                            {
                                A = NextLine(R);
                                // uint.Parse throws on a line that is not an unsigned number.
                                DeviceBoard.Zones[i] = uint.Parse(A[0]);
                            }
                        }
                    }
                }
            }

            return IO;
        }

       /// <summary>
       /// Reads boards from the shared reader SR until END IOMATRIXBOARDS and hands each one to the
       /// document with its children added.
       /// </summary>
       private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, ILoop theLoop)
       {
           for (string[] A = NextLine(); ((A != null) && (A.Length != 0) && (!CheckEnd(A, "IOMATRIXBOARDS"))); A = NextLine())
           {
               if ((A[0] == "START") && (A[1] == "IOMATRIXBOARD"))
               {
                   var b = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                   this._Doc.AddSerializing(this, b);
               }
           }
       }

       #endregion IOMatrixBoard


        /// <summary>
        /// Resolves, for every loop unit that implements IFanController, its stored system-wide fan
        /// control id into the FanControl object. Fan controls belong to IO matrix boards, so this
        /// runs after the whole document is read.
        /// </summary>
        public void UpdateFanControlLoopUnits()
        {
            foreach (ControlUnit CU in _Doc.ControlUnits)
            {
                foreach (Loop L in CU.Loops)
                {
                    foreach (LoopUnit LU in L.AllLoopUnits)
                    {
                        if (LU is IFanController)
                        {
                            (LU as IFanController).FanControl = _Doc.FindFanControlWithSystemGlobalId((LU as IFanController).FanControlSystemGlobalId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For inputs whose type Id is 33 and that have a trigger, the trigger's Id is cast to
        /// ushort, looked up as a system-wide fan control id, and the result is stored in the
        /// trigger's Tag.
        /// </summary>
        public void UpdateFanControlForInputs()
        {
            foreach (Input I in _Doc.Inputs)
            {
                if ((I.Type.Id == 33) && (I.Trigger != null))
                {
                    I.Trigger.Tag = _Doc.FindFanControlWithSystemGlobalId((ushort)I.Trigger.Id);
                }
            }
        }


        #region webserverunit
        /// <summary>
        /// Reads NAME, ID and HID until END WEBSERVERUNIT. The unit's parent is
        /// _CurrentControlUnit, so this must be called while a control unit is being read.
        /// </summary>
        private WebserverUnit ReadWebserverUnit()
        {
            WebserverUnit WU = new WebserverUnit("", 0,_CurrentControlUnit);
            uint nData = 0;
            string hData = string.Empty;

            for (string[] H = NextLine(); H != null && H.Length != 0 && !CheckEnd(H, "WEBSERVERUNIT"); H = NextLine())
            {
                if (H[0] == "NAME")
                {
                    Assign(ref hData, H);
                    WU.Name = hData;
                }
                else if (H[0] == "ID")
                {
                    Assign(ref nData, H);
                    WU.Id = nData;
                }
                else if (H[0] == "HID")
                {
                    Assign(ref hData, H);
                    WU.HardwareId = hData;
                }
            } // End for
            
            // _fEBLWin is set by Read; only then is the companion file name built and the unit's
            // own data loaded.
            if (_fEBLWin)
            {
                                
                var hidstr = WU.HardwareId;
                // An empty hardware id is written into the file name as six zeros.
                if (hidstr == String.Empty) hidstr = "000000";

                if (_Doc.FilePath.Length > 0)
                {
                    // The name is built beside the document from its base name, the hardware id
                    // and the two-digit control unit Id: for document dir\Site.ebl, HID "ABC" and
                    // unit 3 it gives dir\Site.ABCCU03.eblweb.
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", Path.Combine(Path.GetDirectoryName(_Doc.FilePath), Path.GetFileNameWithoutExtension(_Doc.FilePath)), hidstr, ((EBLObject)WU.ParentControlUnit).Id);

                }
                // Runs even when the document has no file path, in which case FileName was not set
                // here.
                WU.ReadWebserverUnit();
            }

            return WU;
        }
        #endregion webserverunit
	}
}
