/*
 * Reads and writes a G3 fire alarm document as line-based UTF-16 text. In this format, each
 * section sits between "START name" and "END name" lines, and each field is a "KEY value" line.
 * ReadFromBackup dispatches on top-level section names. Document-wide sections are read only when
 * loading the first control unit and are skipped otherwise, while every control unit section is
 * read and registered. The Write overloads emit sections in a fixed order, either for the whole
 * document or for one control unit. The nested readers and writers for boards, fan controls and
 * webserver units rely on the reader, writer, document and current control unit fields that these
 * entry points set, so they work only inside such a call.
 */
using BRARINIA.ZENRELIA.Collections;
using Constants = BRARINIA.ZENRELIA.Constants;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Data.Units;
using System;
using System.IO;
using System.Text;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_1_5 : IDocumentSerializer
	{
		/// <summary>
		/// fFirstControlUnit decides whether shared sections are loaded or skipped to their END
		/// line, so several per-unit backups can be merged into one document without overwriting
		/// shared data.
		/// </summary>
		public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit)
		{
			_Doc = doc;
			_System = _Doc.FireAlarmSystem;
			// Reads UTF-16, matching the encoding Write uses; disposing the reader also closes S.
			using (StreamReader Reader = _SR = new StreamReader(S, Encoding.Unicode))
			{
				string[] Data = null;
				// The first line holds the version and is discarded.
				SR.ReadLine();         // Version
				string Buffer = SR.ReadLine();
				// The second line either opens a section directly or holds the site identifier,
				// which new Guid parses and rejects with a FormatException if it is malformed.
				if (Buffer.StartsWith(("START")))
				{
					// Splits at most once on a space or tab, so "START CUID" becomes keyword
					// "START" and section name "CUID".
					Data = Buffer.Split(new char[] { ' ', '\t' }, 2);
				}
				else
				{
					doc.SiteIdentifier = new System.Guid(Buffer);
					Data = NextLine();
				}
				// Reading stops at the end of the stream or at any line with a single token; lines
				// not starting with START are passed over.
				while (Data != null && Data.Length > 1)
				{
					if (Data[0] == "START")
					{
						if (Data[1] == "DOCUMENTHISTORY")
						{
							if (fFirstControlUnit)
								ReadDocumentHistory();
							else
								SkipToEND("DOCUMENTHISTORY");
						}
						else if (Data[1] == "CUID")
						{
							if (fFirstControlUnit)
								ReadCUId();
							else
								SkipToEND("CUID");
						}
						else if (Data[1] == "CONVENTION")
						{
							if (fFirstControlUnit)
								ReadConvention();
							else
								SkipToEND("CONVENTION");
						}
						else if (Data[1] == "ALGORITHMS")
						{
							if (fFirstControlUnit)
								ReadAlgorithms();
							else
								SkipToEND("ALGORITHMS");
						}
						else if (Data[1] == "OUTPUTSIGNALPERIODS")
						{
							if (fFirstControlUnit)
								ReadOutputSignalPeriods();
							else
								SkipToEND("OUTPUTSIGNALPERIODS");
						}
						else if (Data[1] == "SYSTEM")
						{
							if (fFirstControlUnit)
								ReadSystem();
							else
								SkipToEND("SYSTEM");
						}
						else if (Data[1] == "EBLG3CONTROLUNIT")
						{
							// The unit starts with an empty name and id 0, and ReadControlUnit
							// fills it in; nested readers such as ReadWebserverUnit use
							// _CurrentControlUnit as their parent.
							_CurrentControlUnit = new G3ControlUnit("", 0, _System);
							ReadControlUnit();
							// The unit is registered before the interlocks are resolved, because
							// the lookups below search the document for this unit's inputs and
							// outputs.
							_Doc.AddSerializing(this, _CurrentControlUnit);
							// Set SelectedInput and SelectedOutput objects in InterlockCombinations
							foreach (InterlockingCombination Interlock in _CurrentControlUnit.InterlockingCombinations)
							{
								// The interlocking combination's Id serves as the interlocking
								// index that links it to its input and output.
								Interlock.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)Interlock.Id);
								Interlock.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)Interlock.Id);
							}
						}
						else if (Data[1] == "TEXTS")
						{
							if (fFirstControlUnit)
							{
								// Existing records are cleared so that the backup's texts replace
								// them instead of being appended.
								_Doc.Texts.Records.Clear();
								ReadTexts(_Doc.Texts);
							}
							else
								SkipToEND("TEXTS");
						}
						else if (Data[1] == "TIMECHANNELS")
						{
							if (fFirstControlUnit)
								ReadTimeChannels();
							else
								SkipToEND("TIMECHANNELS");
						}
						else if (Data[1] == "NATIONALHOLIDAYS")
						{
							if (fFirstControlUnit)
								ReadNationalHolidays();
							else
								SkipToEND("NATIONALHOLIDAYS");
						}
						else if (Data[1] == "EXTERNALFAULTS")
						{
							if (fFirstControlUnit)
								ReadExternalFaults();
							else
								SkipToEND("EXTERNALFAULTS");
						}
						else if (Data[1] == "TECHNICALWARNINGS")
						{
							if (fFirstControlUnit)
								ReadTechnicalWarnings();
							else
								SkipToEND("TECHNICALWARNINGS");
						}
						else if (Data[1] == "EXTERNALTIMECHANNELS")
						{
							if (fFirstControlUnit)
								ReadExternalTimeChannels();
							else
								SkipToEND("EXTERNALTIMECHANNELS");
						}
					}
					Data = NextLine();
				}
			}
			// The loaded content equals the stored file, so the document starts unmodified.
			_Doc.Modified = false;
		}

		/// <summary>
		/// Rebuilds each control unit's selective alarm presentation list with new entries bound to
		/// the document's actual control unit objects, found by id. Entries whose id matches no
		/// control unit are dropped, so call this after all control units are loaded.
		/// </summary>
		public void UpdateSelectiveAlarmPresentation()
		{
			foreach (ControlUnit CU in _Doc.ControlUnits)
			{
				SelectiveAlarmPresentationControlUnitCollection SAPCUs = new SelectiveAlarmPresentationControlUnitCollection();
				foreach (AlarmPresentationSelectedControlUnit item in CU.SelectiveAlarmPresentationControlUnits)
				{
					ControlUnit CU1 = _Doc.FindControlUnit(item.Id);
					if (CU1 != null)
					{
						// Parent points at the list that is cleared and refilled below, so each
						// copy ends up inside the collection it names.
						AlarmPresentationSelectedControlUnit Copy1 = new AlarmPresentationSelectedControlUnit(CU1) { Parent = CU.SelectiveAlarmPresentationControlUnits };
						SAPCUs.Add(Copy1);
					}
				}
				// The copies are collected separately first, so the list being enumerated is never
				// changed mid-loop.
				CU.SelectiveAlarmPresentationControlUnits.Clear();
				CU.SelectiveAlarmPresentationControlUnits.AddRange(SAPCUs.ToArray());
			}
		}

		/// <summary>
		/// Expects one line of 30 flags; '0' gives false and any other character gives true. For
		/// example, "1010…" marks ids 0 and 2. A trimmed line shorter than 30 characters throws
		/// IndexOutOfRangeException.
		/// </summary>
		private void ReadCUId()
		{
			DocumentG3 Doc = (DocumentG3)_Doc;
			string Buffer = _SR.ReadLine().Trim();
			for (int i = 0; i < 30; i++)
			{
				if (Buffer[i] == '0')
					Doc.CUId[i] = false;
				else
					Doc.CUId[i] = true;
			}
			// Consumes the "END CUID" line that WriteCUIds emits after the flags.
			Buffer = _SR.ReadLine();
		}

		/// <summary>
		/// Writes the whole document. Each control unit is written with _CurrentControlUnit set
		/// first, so nested writers see the right unit, and texts come last.
		/// </summary>
		public void Write(IDocument doc, System.IO.Stream S)
		{
			_Doc = doc;
			using (StreamWriter SW = _SW = new System.IO.StreamWriter(S, Encoding.Unicode))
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
				foreach (ControlUnit CU in _Doc.ControlUnits)
				{
					_CurrentControlUnit = CU;
					WriteControlUnit(CU, false);
				}
				WriteTexts(_Doc.Texts, string.Empty);
			}
		}

		/// <summary>
		/// Single-unit form: it leaves out the document type, history and texts, and writes only C,
		/// passing true to WriteControlUnit.
		/// </summary>
		public void Write(IDocument doc, System.IO.Stream S, ControlUnit C)
		{
			_CurrentControlUnit = C;
			_Doc = doc;
			using (StreamWriter SW = _SW = new System.IO.StreamWriter(S, Encoding.Unicode))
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
		/// Linear scan, so WriteCUIds costs 30 passes over the control units.
		/// </summary>
		private bool ControlUnitIdExist(uint Id)
		{
			foreach (ControlUnit CU in _Doc.ControlUnits)
			{
				if (CU.Id == Id)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Writes a 30-character flag line after a tab that ReadCUId trims away; position i is '1'
		/// when a unit with Id i exists. For example, units 0 and 2 give "101000…". Ids of 30 or
		/// more do not appear.
		/// </summary>
		private void WriteCUIds()
		{
			_SW.WriteLine("START CUID");
			_SW.Write("\t");
			for (uint CUId = 0; CUId < 30; CUId++)
			{
				if (ControlUnitIdExist(CUId))
					_SW.Write("1");
				else
					_SW.Write("0");
			}
			_SW.WriteLine();
			_SW.WriteLine("END CUID");
		}

		/// <summary>
		/// Always reports 1.
		/// </summary>
		public int VersionNumber { get { return 1; } }

		#region FanControl

		//- Read DOCUMENT
		//- -Read CONTROLUNIT
		//- - - Read LOOP
		//- - - - Read PROTOCOL
		//- - - - Read IOMATRIXBOARDS
		//- - - - - Read IOMATRIXBOARD
		//- - - - - - Read FANCONTROLS
		//- - - - - - - Read FANCONTROL
		FanControl ReadFanControl(StreamReader R)
		{
			// Collects fields until "END FANCONTROL". Unknown keys are ignored, and missing keys
			// keep the defaults of a new FanControl; one Id variable receives ID, GID and SGID in
			// turn.
			uint Id = 0;
			string Buffer = string.Empty;
			FanControl F = new FanControl();
			string[] Data = NextLine(R);
			while (Data != null && Data.Length > 0)
			{
				if (!CheckEnd(Data, "FANCONTROL"))
				{
					if (Data[0] == "NAME")
					{
						Assign(ref Buffer, Data);
						F.Name = Buffer;
					}
					else if (Data[0] == "ID")
					{
						Assign(ref Id, Data);
						F.Id = Id;
					}
					else if (Data[0] == "GID")
					{
						Assign(ref Id, Data);
						// The narrowing cast is unchecked, so a GID of 300 is stored as 44; SGID
						// likewise wraps modulo 65536.
						F.GlobalFanControlId = (byte)Id;
					}
					else if (Data[0] == "SGID")
					{
						Assign(ref Id, Data);
						F.SystemGlobalFanControlId = (ushort)Id;
					}
					Data = NextLine(R);
				}
				else
					Data = null;
			}
			return F;
		}
		private void ReadFanControls(EBLObjectCollection<FanControl> F)
		{
			ReadFanControls(SR, F);
		}
		/// <summary>
		/// Adds one fan control per "START FANCONTROL" line until "END FANCONTROLS"; all other
		/// lines are ignored.
		/// </summary>
		void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
		{

			string[] Data = NextLine(R);
			while (Data != null && Data.Length > 0 && !CheckEnd(Data, "FANCONTROLS"))
			{
				if (Data[0] == "START" && Data[1] == "FANCONTROL")
					F.Add(ReadFanControl(R));
				Data = NextLine(R);
			}
		}

		void WriteFanControl(FanControl F, string Indent)
		{
			// Emits exactly the keys ReadFanControl parses, tab-indented one level inside the
			// START/END pair.
			SW.WriteLine(Indent + "START FANCONTROL");
			SW.WriteLine(Indent + "\tNAME " + F.Name);
			SW.WriteLine(Indent + "\tID " + F.Id.ToString());
			SW.WriteLine(Indent + "\tGID " + F.GlobalFanControlId.ToString());
			SW.WriteLine(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());
			SW.WriteLine(Indent + "END FANCONTROL");
		}

		void WriteFanControl(StreamWriter W, FanControl F, string Indent)
		{
			W.WriteLine(Indent + "START FANCONTROL");
			W.WriteLine(Indent + "\tNAME " + F.Name);
			W.WriteLine(Indent + "\tID " + F.Id.ToString());
			W.WriteLine(Indent + "\tGID " + F.GlobalFanControlId.ToString());
			W.WriteLine(Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString());
			W.WriteLine(Indent + "END FANCONTROL");
		}

		void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent)
		{
			WriteFanControls(SW, F, Indent);
		}

		/// <summary>
		/// Each fan control goes one indent level deeper than the enclosing FANCONTROLS section.
		/// </summary>
		void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
		{
			W.WriteLine(Indent + "START FANCONTROLS");
			foreach (FanControl Fanco in F.Items)
			{
				WriteFanControl(W, Fanco, Indent + "\t");
			}
			W.WriteLine(Indent + "END FANCONTROLS");
		}
		#endregion
		#region IOMatrixBoard
		void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
		{
			SW.WriteLine(Indent + "START IOMATRIXBOARDS");
			foreach (IOMatrixBoard Board in B.Items)
			{
				WriteIOMatrixBoard(Board, Indent + "\t", SW);
			}
			SW.WriteLine(Indent + "END IOMATRIXBOARDS");
		}

		/// <summary>
		/// Common fields come first, then a body chosen by BoardType. Device is cast to the
		/// matching class, so a mismatch throws InvalidCastException.
		/// </summary>
		public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter W)
		{
			W.WriteLine(Indent + "START IOMATRIXBOARD");
			W.WriteLine(Indent + "\tNAME " + B.Name);
			W.WriteLine(Indent + "\tID " + B.Id.ToString());
			W.WriteLine(Indent + "\tLED " + B.LEDTestOnLastInput.ToString());
			W.WriteLine(Indent + "\tTYPE " + B.BoardType.ToString());
			if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
			{
				IOMatrixBoardGeneric IOMBG = (IOMatrixBoardGeneric)B.Device;
				// The counts come before the lists so the reader can size its arrays before the
				// INPUTS and OUTPUTS sections arrive.
				W.WriteLine(Indent + "\tO " + IOMBG.Outputs.Count.ToString());
				W.WriteLine(Indent + "\tI " + IOMBG.Inputs.Count.ToString());
				WriteOutputs(W, IOMBG.Outputs.Items.ToArray(), Indent + "\t");
				WriteInputs(W, IOMBG.Inputs.Items.ToArray(), Indent + "\t");
			}
			else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
			{
				IOMatrixBoardFanControl B1 = (IOMatrixBoardFanControl)B.Device;
				WriteFanControls(W, B1.FanControls, Indent + "\t");
			}
			else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
			{
				IOMatrixBoardZoneControl B1 = (IOMatrixBoardZoneControl)B.Device;
				W.WriteLine(Indent + "\tSTART ZONES");
				// Writes exactly MaxZonesInZoneControl values, one per line; the reader consumes
				// them by count, not by looking for END ZONES.
				for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
				{
					W.WriteLine(Indent + "\t\t" + B1.Zones[i].ToString());
				}
				W.WriteLine(Indent + "\tEND ZONES");
			}
			W.WriteLine(Indent + "END IOMATRIXBOARD");
		}

		public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, Loop parent, bool fAddChildren)
		{
			IOMatrixBoard B = new IOMatrixBoard("", 0, parent);
			int Count = 0;
			int Inputs = 0;
			string Buffer = string.Empty;
			uint Id = 0;
			bool Bool = false;
			string[] Data = NextLine(R);
			while (Data != null && Data.Length > 0)
			{
				if (!CheckEnd(Data, "IOMATRIXBOARD"))
				{
					if (Data[0] == "NAME")
					{
						Assign(ref Buffer, Data);
						B.Name = Buffer;
					}
					else if (Data[0] == "ID")
					{
						Assign(ref Id, Data);
						B.Id = Id;
					}
					else if (Data[0] == "LED")
					{
						Assign(ref Bool, Data);
						B.LEDTestOnLastInput = Bool;
					}
					else if (Data[0] == "TYPE")
					{
						B.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), Data[1]);
					}
					else if (Data[0] == "I")
					{
						Assign(ref Inputs, Data);
					}
					else if (Data[0] == "O")
					{
						Assign(ref Count, Data);
					}
					else if (Data[0] == "START")
					{
						if (Data[1] == "INPUTS")
						{
							IOMatrixBoardGeneric IOMBG = (IOMatrixBoardGeneric)B.Device;
							// Inputs are created, parented to the board and added to the generic
							// device before ReadInputs fills them in.
							Input[] outs = new Input[Inputs];
							for (int i = 0; i < Inputs; i++)
							{
								outs[i] = new Input() { Parent = B };
								IOMBG.Inputs.Add(outs[i]);
							}
							ReadInputs(R, outs, fAddChildren);
							// With fAddChildren, every child is also registered with the document
							// through AddSerializing.
							if (fAddChildren)
							{
								foreach (Input i in outs)
								{
									_Doc.AddSerializing(this, i);
								}
							}
						}
						else if (Data[1] == "OUTPUTS")
						{
							IOMatrixBoardGeneric IOMBG = (IOMatrixBoardGeneric)B.Device;
							Output[] outs = new Output[Count];
							for (int i = 0; i < Count; i++)
							{
								// Each output slot is built as a RelayOutput, whatever was stored,
								// and is only placed in the array here.
								outs[i] = new RelayOutput() { Parent = B };
							}
							ReadOutputs(R, outs);
							if (fAddChildren)
							{
								foreach (Output i in outs)
								{
									_Doc.AddSerializing(this, i);
								}
							}
						}
						else if (Data[1] == "FANCONTROLS")
						{
							IOMatrixBoardFanControl IOMBFC = (IOMatrixBoardFanControl)B.Device;
							ReadFanControls(R, IOMBFC.FanControls);
							// The fan controls are reparented to the board after reading.
							foreach (FanControl fanco in IOMBFC.FanControls.Items)
							{
								fanco.Parent = B;
							}
						}
						else if (Data[1] == "ZONES")
						{
							IOMatrixBoardZoneControl IOMBFC = (IOMatrixBoardZoneControl)B.Device;
							// Reads MaxZonesInZoneControl lines and parses the first token of each
							// as uint, throwing on non-numeric text. The following "END ZONES"
							// line is then read by the outer loop and ignored.
							for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
							{
								Data = NextLine(R);
								IOMBFC.Zones[i] = uint.Parse(Data[0]);
							}
						}
					}
					Data = NextLine(R);
				}
				else
					Data = null;
			}
			return B;
		}

		void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, Loop theLoop)
		{
			string[] Data = NextLine();
			while (Data != null && Data.Length > 0 && !CheckEnd(Data, "IOMATRIXBOARDS"))
			{
				if (Data[0] == "START" && Data[1] == "IOMATRIXBOARD")
				{
					// Boards take theLoop as parent, and each one is registered with the document
					// as soon as it is read.
					IOMatrixBoard B = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
					_Doc.AddSerializing(this, B);
				}
				Data = NextLine();
			}
		}

		/// <summary>
		/// Resolves each MIO3361ForFanControl unit's FanControl from its stored system-global id.
		/// It must run after all boards are loaded, so that the lookup can find them.
		/// </summary>
		public void UpdateFanControlForMIO3361FC()
		{
			foreach (ControlUnit cu in _Doc.ControlUnits)
			{
				foreach (Loop loop in cu.Loops)
				{
					foreach (LoopUnit Unit in loop.LoopUnits)
					{
						if (Unit is MIO3361ForFanControl)
						{
							(Unit as MIO3361ForFanControl).FanControl = _Doc.FindFanControlWithSystemGlobalId((Unit as MIO3361ForFanControl).FanControlSystemGlobalId);
						}
					}
				}
			}
		}

		#endregion

		#region WebserverUnit

		WebserverUnit ReadWebserverUnit()
		{
			// The current control unit becomes the parent, so this works only while a control unit
			// is being read.
			WebserverUnit U = new WebserverUnit(string.Empty, 0, _CurrentControlUnit);
			uint Id = 0;
			string _Data = string.Empty;
			string[] Data = NextLine();
			while (Data != null && Data.Length > 0)
			{
				if (!CheckEnd(Data, "WEBSERVERUNIT"))
				{
					if (Data[0] == "NAME")
					{
						Assign(ref _Data, Data);
						U.Name = _Data;
					}
					else if (Data[0] == "ID")
					{
						Assign(ref Id, Data);
						U.Id = Id;
					}
					else if (Data[0] == "HID")
					{
						Assign(ref _Data, Data);
						U.HardwareId = _Data;
					}
					Data = NextLine();
				}
				else
					Data = null;
			}

			// The companion file name drops the last three characters of FilePath and appends the
			// HID, "CU", the two-digit unit id and ".eblweb". For example, "site.ebl" with an
			// empty HID and unit 3 gives "site.000000CU03.eblweb".
			string HID = U.HardwareId;
			if (HID == string.Empty)
				HID = "000000";
			// With an empty FilePath no FileName is set, but U.ReadWebserverUnit is still called.
			if(_Doc.FilePath.Length > 0)
				U.FileName = string.Format("{0}{1}CU{2:00}.eblweb", _Doc.FilePath.Substring(0, _Doc.FilePath.Length - 3), HID, U.ParentControlUnit.Id);
			U.ReadWebserverUnit();
			return U;
		}

		void WriteWebserverUnit(WebserverUnit WU, string Indent)
		{
			// Write WU
			_SW.WriteLine(Indent + "START WEBSERVERUNIT");
			_SW.WriteLine(Indent + "\tNAME " + WU.Name);
			_SW.WriteLine(Indent + "\tID " + WU.Id.ToString());
			_SW.WriteLine(Indent + "\tHID " + WU.HardwareId);
			_SW.WriteLine(Indent + "END WEBSERVERUNIT");

			// The companion file is written only when the document file already exists on disk.
			// Its name follows the directory and base-name pattern, which matches the reader's
			// name only for three-character extensions.
			if (System.IO.File.Exists(_Doc.FilePath))
			{
				string FilenameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(_Doc.FilePath);
				string PathWithoutFilename = System.IO.Path.GetDirectoryName(_Doc.FilePath);
				if (FilenameWithoutExtension != string.Empty)
				{
					string HID = WU.HardwareId;
					if (HID == string.Empty)
						HID = "000000";
					// Gives "dir\site.ABC123CU03.eblweb" for HID "ABC123" and unit 3, and "000000"
					// stands in for an empty HID as in the reader.
					WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb", string.Format("{0}\\{1}", PathWithoutFilename, FilenameWithoutExtension), HID, WU.ParentControlUnit.Id);
					WU.WriteWebserverUnit();
				}
			}
		}
		#endregion

		/// <summary>
		/// Identifies this serializer's documents as the G3 system type.
		/// </summary>
		public eDocumentType DocumentType { get { return eDocumentType.SystemG3; } }
	}
}
