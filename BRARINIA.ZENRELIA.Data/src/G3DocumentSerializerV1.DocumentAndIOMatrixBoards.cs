/*
 * Reads and writes a document as UTF-16 text made of START/END blocks, one keyword and its values
 * per line. Read hands each START line to a matching section reader, and all of those readers
 * share the document in _Doc and the reader in _SR. After reading, it may upgrade the document,
 * then resets some algorithm step defaults. Write emits the sections in a fixed order through _SW,
 * and a second overload writes a single control unit. IO matrix board blocks nest their contents
 * by board type, and control unit ids 0–29 are stored as a 30-character bitmask.
 */
using System;
using System.IO;
using System.Text;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Tasks;
using System.Windows.Forms;
using System.Diagnostics;
using Resources = BRARINIA.ZENRELIA.Resources;
using Debug = BRARINIA.ZENRELIA.Debug;

namespace BRARINIA.ZENRELIA.Data {
	public partial class G3DocumentSerializerV1 : IDocumentSerializer {
		
		/// <summary>
		/// _Doc and _System are set first because the section readers and the new G3ControlUnit use
		/// them. The loop stops when NextLine returns null or fewer than two tokens. A START line
		/// whose name matches no branch is passed over.
		/// </summary>
		public void Read(IDocument doc, Stream S, bool fEBLWin = true) {
			_Doc = doc;
			_System = _Doc.FireAlarmSystem;
			
			// The reader is kept in _SR so section readers continue on the same stream. Disposing
			// it also closes S, and Unicode matches the encoding Write uses.
			using (StreamReader SR = _SR = new StreamReader(S, Encoding.Unicode)) {
				for (string[] A = NextLine();(A != null) && (A.Length > 1); A = NextLine()) {
					if (A[0] == "START") {
						if (A[1] == "DOCUMENTHISTORY") {
							ReadDocumentHistory();
						} else if (A[1] == "CUID") {
							ReadCUId();
						} else if (A[1] == "CONVENTION") {
							ReadConvention();
						} else if (A[1] == "ALGORITHMS") {
							ReadAlgorithms();
						} else if (A[1] == "OUTPUTSIGNALPERIODS") {
							ReadOutputSignalPeriods();
						} else if (A[1] == "SYSTEM") {
							ReadSystem();
						} else if (A[1] == "EBLG3CONTROLUNIT") {
							// The empty unit (no name, Id 0) is held in _CurrentControlUnit. That
							// field's object is the one traced, added to the document and scanned
							// for interlocking links below.
							_CurrentControlUnit = new G3ControlUnit("", 0, _System);
							ReadControlUnit();
							Trace.WriteLine(String.Format("Adding CU {0}, Id {1}", _CurrentControlUnit.ToString(), _CurrentControlUnit.Id));
							_Doc.AddSerializing(this, _CurrentControlUnit);

							// This runs after AddSerializing, so the lookups search a document
							// that already holds this unit. Each combination is paired with the
							// input and output whose interlocking index equals its Id.
							foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations) {
								IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
								IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
							}
						} else if (A[1] == "TEXTS") {
							// Clearing first makes the file's texts replace the existing records
							// instead of adding to them.
							_Doc.Texts.Records.Clear();
							ReadTexts(_Doc.Texts);
						} else if (A[1] == "TIMECHANNELS") {
							ReadTimeChannels();
						} else if (A[1] == "NATIONALHOLIDAYS") {
							ReadNationalHolidays();
						} else if (A[1] == "EXTERNALFAULTS") {
							ReadExternalFaults();
                        } else if (A[1] == "EXTERNALTIMECHANNELS") {
                            ReadExternalTimeChannels();
                        }
                    }
				}
			}
			// Upgrade runs only when fEBLWin is true, which is the default.
			if (fEBLWin)
			    DocumentUpgradeHelper.Upgrade(_Doc, 100);
			// Step defaults are reset on every read, after any upgrade, and the document is then
			// marked modified.
			ChangeDefaultStepValues();
			_Doc.Modified = true;
		}

		/// <summary>
		/// For six smoke detector algorithms, a Step still equal to its listed value (18, 12, 15,
		/// 10, 12, 8) is replaced by the matching maximum from _Doc.Constants. For example,
		/// L_15_4300 with Step 18 takes DefaultAlgorithmValue_L15_4300_MaximumStep, while Step 17
		/// is kept. Each algorithm must exist as a SmokeAlgorithm, or SA is null when Step is read.
		/// </summary>
		private void ChangeDefaultStepValues()
		{
			SmokeAlgorithm SA = _Doc.FindAlgorithm(DetectorValueList.eDetector.L_15_4300) as SmokeAlgorithm;
			if (SA.Step == (uint) 18)
				SA.Step = _Doc.Constants.DefaultAlgorithmValue_L15_4300_MaximumStep;
			
            SA = _Doc.FindAlgorithm(DetectorValueList.eDetector.L_35_4300) as SmokeAlgorithm;
			if (SA.Step == (uint) 12)
            	SA.Step = _Doc.Constants.DefaultAlgorithmValue_L35_4300_MaximumStep;
            
            SA = _Doc.FindAlgorithm(DetectorValueList.eDetector.N_15_4300) as SmokeAlgorithm;
			if (SA.Step == (uint) 15)
            	SA.Step = _Doc.Constants.DefaultAlgorithmValue_N15_4300_MaximumStep;
            
            SA = _Doc.FindAlgorithm(DetectorValueList.eDetector.N_35_4300) as SmokeAlgorithm;
			if (SA.Step == (uint) 10)
            	SA.Step = _Doc.Constants.DefaultAlgorithmValue_N35_4300_MaximumStep;
            
            SA = _Doc.FindAlgorithm(DetectorValueList.eDetector.H_15_4300) as SmokeAlgorithm;
			if (SA.Step == (uint) 12)
            	SA.Step = _Doc.Constants.DefaultAlgorithmValue_H15_4300_MaximumStep;
            
            SA = _Doc.FindAlgorithm(DetectorValueList.eDetector.H_35_4300) as SmokeAlgorithm;
			if (SA.Step == (uint) 8)
            	SA.Step = _Doc.Constants.DefaultAlgorithmValue_H35_4300_MaximumStep;

			_Doc.Modified = true;
		}

		/// <summary>
		/// Reads the single line after START CUID and maps its first 30 characters after trimming
		/// to CUId: '0' gives false and any other character gives true. The trimmed line needs at
		/// least 30 characters, and _Doc must be a DocumentG3.
		/// </summary>
		private void ReadCUId()
		{
			DocumentG3 d = (DocumentG3)_Doc;

			string temp = _SR.ReadLine().Trim();

			for (int i = 0; i < 30; i++)
			{
				if (temp[i] == '0')
					d.CUId[i] = false;
				else
					d.CUId[i] = true;				
			}

			// Consumes the END CUID line so the main Read loop resumes at the next section.
			string end = _SR.ReadLine();
		}

		/// <summary>
		/// WriteVersion comes first, and the texts are written last. Each control unit is set as
		/// _CurrentControlUnit while it is written with the flag false.
		/// </summary>
		public void Write(IDocument doc, Stream S) {
			_Doc = doc;
			using(StreamWriter SW = _SW = new StreamWriter(S, Encoding.Unicode)) {
				WriteVersion();
				WriteCUIds();
				WriteDocumentHistory();
				WriteConvention();
				WriteAlgorithms();
				WriteOutputSignalPeriods();
				WriteTimeChannels();
                WriteExternalTimeChannels(String.Empty);
				WriteExternalFaults(String.Empty);
				WriteNationalHolidays();
				WriteSystem();
				foreach (ControlUnit C in _Doc.ControlUnits) {
					_CurrentControlUnit = C;
					WriteControlUnit(C, false);
				}
				WriteTexts(_Doc.Texts, String.Empty);
				
			}
		}

		/// <summary>
		/// Writes the shared sections plus only unit C, with the flag true. Document history and
		/// texts are left out.
		/// </summary>
		public void Write(IDocument doc, Stream S, ControlUnit C) {
			_CurrentControlUnit = C;
			_Doc = doc;
			using(StreamWriter SW = _SW = new StreamWriter(S, Encoding.Unicode)) {
				WriteVersion();
				WriteCUIds();
				WriteConvention();
				WriteAlgorithms();
				WriteOutputSignalPeriods();
				WriteTimeChannels();
				WriteExternalTimeChannels(String.Empty);
				WriteExternalFaults(String.Empty);
				WriteNationalHolidays();
				WriteSystem();
				WriteControlUnit(C, true);
			}
		}

		
		
		/// <summary>
		/// Linear scan over all control units, returning true on the first Id match.
		/// </summary>
		private bool ControlUnitIdExist(uint Id) {
			foreach(ControlUnit C in _Doc.ControlUnits) {
				if (C.Id == Id) 
					return true;
			}
			return false;
		}

		/// <summary>
		/// Character i is '1' when a unit with Id i exists, so Ids 30 and above are not recorded.
		/// For example, units 0 and 2 give "101" followed by 27 zeros. The leading tab is removed
		/// by Trim in ReadCUId.
		/// </summary>
		private void WriteCUIds()
		{
			_SW.WriteLine("START CUID");
			_SW.Write("\t");
            
            for(uint i = 0; i < 30; i++)
			{
				if (ControlUnitIdExist(i) != false)
					_SW.Write("1");
				else
					_SW.Write("0");
			}

			_SW.WriteLine();
			_SW.WriteLine("END CUID");
		}
		
		/// <summary>
		/// Always 1.
		/// </summary>
		public int VersionNumber { get { return 1; } }

		/// <summary>
		/// Reads keyword lines until CheckEnd matches ENDFANCONTROL, ignoring unknown keywords.
		/// Temp is shared by ID and GID. The byte cast keeps only the low 8 bits in an unchecked
		/// context, so GID 300 becomes 44.
		/// </summary>
		private FanControl ReadFanControl(StreamReader R) {
			uint Temp = 0;
			string Name = String.Empty;
			FanControl result = new FanControl();
			for(string[] A = NextLine(R); (A != null) && (A.Length != 0) && !CheckEnd(A, "ENDFANCONTROL"); A = NextLine(R)) {
				if (A[0] == "NAME") {
					Assign(ref Name, A);
					result.Name = Name;
				} else if (A[0] == "ID") {
					Assign(ref Temp, A);
					result.Id = Temp;
				} else if (A[0] == "GID") {
					Assign(ref Temp, A);
					result.GlobalFanControlId = (byte) Temp;
				} 
			}
			return result;
		}
		/// <summary>
		/// Reads through the SR property rather than a given reader.
		/// </summary>
		private void ReadFanControls(EBLObjectCollection<FanControl> F) {
			ReadFanControls(SR, F);
		}

		/// <summary>
		/// Only START FANCONTROL lines begin a new entry, and every other line up to ENDFANCONTROLS
		/// is skipped.
		/// </summary>
		private void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F) {
			for(string[] A = NextLine(R); (A != null) && (A.Length != 0) && !CheckEnd(A, "ENDFANCONTROLS"); A = NextLine(R)) {
				if (A[0] == "START" && A[1] == "FANCONTROL") {
					F.Add(ReadFanControl(R));
				}
			}
		}
		/// <summary>
		/// Writes the same lines as the overload below, but to SW. The keywords match those
		/// ReadFanControl accepts.
		/// </summary>
		private void WriteFanControl(FanControl F, string Indent) {
			SW.WriteLine(Indent + "START FANCONTROL");
			SW.WriteLine(Indent + "\tNAME " + F.Name);
			SW.WriteLine(Indent + "\tID " + F.Id.ToString());
			SW.WriteLine(Indent + "\tGID " + F.GlobalFanControlId.ToString());
			SW.WriteLine(Indent + "END FANCONTROL");
		}
		private void WriteFanControl(StreamWriter W, FanControl F, string Indent) {
			W.WriteLine(Indent + "START FANCONTROL");
			W.WriteLine(Indent + "\tNAME " + F.Name);
			W.WriteLine(Indent + "\tID " + F.Id.ToString());
			W.WriteLine(Indent + "\tGID " + F.GlobalFanControlId.ToString());
			W.WriteLine(Indent + "END FANCONTROL");
		}
		private void WriteFanControls(EBLObjectCollection<FanControl> F, string Indent) {
			WriteFanControls(SW, F, Indent);
		}
		/// <summary>
		/// Each fan control is nested one tab deeper inside the FANCONTROLS block.
		/// </summary>
		private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent) {
			W.WriteLine(Indent + "START FANCONTROLS");
			foreach (FanControl FC in F.Items)
				WriteFanControl(W, FC, Indent + "\t");
			W.WriteLine(Indent + "END FANCONTROLS");
		}
		private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent) {
			SW.WriteLine(Indent + "START IOMATRIXBOARDS");
			foreach (IOMatrixBoard IMB in B.Items)
				WriteIOMatrixBoard(IMB, Indent + "\t", SW);
			SW.WriteLine(Indent + "END IOMATRIXBOARDS");
		}
		public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter W) {
			W.WriteLine(Indent + "START IOMATRIXBOARD");
			W.WriteLine(Indent + "\tNAME " + B.Name);
			W.WriteLine(Indent + "\tID " + B.Id.ToString());
			W.WriteLine(Indent + "\tLED " + B.LEDTestOnLastInput.ToString());
			W.WriteLine(Indent + "\tTYPE " + B.BoardType.ToString());
			if (B.BoardType == IOMatrixBoard.eBoardType.Generic) {
				IOMatrixBoardGeneric A = (IOMatrixBoardGeneric) B.Device;
				W.WriteLine(Indent + "\tO " + A.Outputs.Count.ToString());
				W.WriteLine(Indent + "\tI " + A.Inputs.Count.ToString());
				WriteOutputs(W, A.Outputs.Items.ToArray(), Indent + "\t");
				WriteInputs(W, A.Inputs.Items.ToArray(), Indent + "\t");
			} else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl) {
				IOMatrixBoardFanControl C = (IOMatrixBoardFanControl) B.Device;
				WriteFanControls(W, C.FanControls, Indent + "\t");
			} else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl) {
				IOMatrixBoardZoneControl D = (IOMatrixBoardZoneControl) B.Device;
				W.WriteLine(Indent + "\tSTART ZONES");
				for(int iZone = 0; iZone < _Doc.Constants.MaxZonesInZoneControl; iZone++)
					W.WriteLine(Indent + "\t\t" + D.Zones[iZone].ToString());
				W.WriteLine(Indent + "\tEND ZONES");
			}
			W.WriteLine(Indent + "END IOMATRIXBOARD");
		}

		public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, Loop theLoop, bool fAddChildren) {
			IOMatrixBoard result = new IOMatrixBoard("", 0, theLoop);
			int Outputs = 0;
			int Inputs = 0;
			string Name = String.Empty;
			uint Id = 0;
			bool LedTestOnLastInput = false;
			for(string[] A = NextLine(R); (A != null) && (A.Length != 0) && !CheckEnd(A, "ENDIOMATRIXBOARD"); A = NextLine(R)) {
				if (A[0] == "NAME") {
					Assign(ref Name, A);
					result.Name = Name;
				} else if (A[0] == "ID") {
					Assign(ref Id, A);
					result.Id = Id;
				} else if (A[0] == "LED") {
					Assign(ref LedTestOnLastInput, A);
					result.LEDTestOnLastInput = LedTestOnLastInput;
				} else if (A[0] == "TYPE") {
					result.BoardType = (IOMatrixBoard.eBoardType)  Enum.Parse(typeof(IOMatrixBoard.eBoardType), A[1]);
				} else if (A[0] == "I") {
					Assign(ref Inputs, A);
				} else if (A[0] == "O") {
					Assign(ref Outputs, A);
				} else if (A[0] == "START") {
					if (A[1] == "INPUTS") {
						IOMatrixBoardGeneric B = (IOMatrixBoardGeneric) result.Device;
						// Inputs are created with their parent and added to B.Inputs before
						// ReadInputs fills them.
						Input[] IL = new Input[Inputs];
						for(int i = 0; i < Inputs; i++) {
							IL[i] = new Input() {Parent = result};
							B.Inputs.Add(IL[i]);
						}
						// With fAddChildren true, each input is also registered in the document.
						ReadInputs(R, IL, fAddChildren);
						if (fAddChildren) {
							foreach (Input I in IL)
								_Doc.AddSerializing(this, I);
						}
					} else if (A[1] == "OUTPUTS") {
						IOMatrixBoardGeneric B = (IOMatrixBoardGeneric) result.Device;
						Output[] OL = new Output[Outputs];
						for(int i = 0; i < Outputs; i++) {
							// Every output slot is created as a RelayOutput with this board as its
							// parent.
							OL[i] = new RelayOutput() {Parent = result};
						}
						ReadOutputs(R, OL);
						if (fAddChildren) {
							foreach (Output O in OL)
								_Doc.AddSerializing(this, O);
						}
					} else if (A[1] == "FANCONTROLS") {
						ReadFanControls(R, ((IOMatrixBoardFanControl) result.Device).FanControls);
						// Parents are set after reading, because ReadFanControl creates each fan
						// control without one.
						foreach(FanControl F in ((IOMatrixBoardFanControl) result.Device).FanControls.Items)
							F.Parent = result;
					} else if (A[1] == "ZONES") {
						IOMatrixBoardZoneControl Z = (IOMatrixBoardZoneControl) result.Device;
						// Reads exactly MaxZonesInZoneControl lines directly and parses the first
						// token of each as a uint. The closing line is then left to the outer
						// loop.
						for(int iZone = 0; iZone < _Doc.Constants.MaxZonesInZoneControl; iZone++) {
							A = NextLine(R);
							Z.Zones[iZone] = uint.Parse(A[0]);
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Each board is read with fAddChildren true, so its inputs and outputs are registered
		/// before the board itself is added.
		/// </summary>
		private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, Loop theLoop) {
			for (string[] A = NextLine(); (A != null) && (A.Length != 0) && !CheckEnd(A, "ENDIOMATRIXBOARDS"); A = NextLine()) {
				if (A[0] == "START" && A[1] == "IOMATRIXBOARD") {
					IOMatrixBoard IMB = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
					_Doc.AddSerializing(this, IMB);
				}
			}
		}

		/// <summary>
		/// Always SystemG3, whatever the document holds.
		/// </summary>
		public eDocumentType DocumentType {
			get { return eDocumentType.SystemG3; }
		}
	}
}
