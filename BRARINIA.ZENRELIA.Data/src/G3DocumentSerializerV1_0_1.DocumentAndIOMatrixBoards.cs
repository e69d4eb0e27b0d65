/*
 * Reads and writes a G3 document as Unicode, line-based text in which each record opens with
 * "START type", closes with "END type", and records can nest. Read walks the top-level lines and
 * hands each known record type to its own reader, which consumes lines from the same reader up to
 * its end marker. Write emits the sections in a fixed order, either for the whole document or for
 * one control unit. The I/O matrix board and fan control helpers read and write nested records in
 * the same layout, and some take an explicit reader or writer. State is shared through _Doc,
 * _System, _CurrentControlUnit and the _SR/_SW streams, so _Doc must be set before any helper
 * runs.
 */
using System;
using System.IO;
using System.Text;
using BRARINIA.ZENRELIA.Data.Units;
using System.Diagnostics;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV1_0_1 : IDocumentSerializer
	{
		#region  Public Methods

		/// <summary>
		/// Reading stops at the end of the stream or at the first line that NextLine splits into
		/// fewer than two tokens. Lines that are not START lines, and START lines of unknown types,
		/// are skipped here. Disposing the reader also closes S. fEBLWin runs the document upgrade
		/// after loading, and the document is marked modified either way.
		/// </summary>
		public void Read(IDocument doc, Stream S, bool fEBLWin=true)
		{
			string[] V;

			_Doc = doc;
			// _System is taken from the document before any record is read, and each new control
			// unit below is built against it.
			_System = _Doc.FireAlarmSystem;

			using (_SR = new StreamReader(S, Encoding.Unicode))
			{
				V = NextLine();
				while ((V != null) && (V.Length > 1))
				{
					//					<Document>           ::= [ <Record> ]*
					//					<Record>             ::= <Type> [ <Record> ]* <EndType>
					//					<Type>               ::= START type
					//					<EndType>            ::= END type
					//					<START or END>       ::= START | END
					if (V[0] == "START")
					{
						if (V[1] == "DOCUMENTHISTORY") ReadDocumentHistory();
						else if (V[1] == "CUID") ReadCUId();
						else if (V[1] == "CONVENTION") ReadConvention();
						else if (V[1] == "ALGORITHMS") ReadAlgorithms();
						else if (V[1] == "OUTPUTSIGNALPERIODS") ReadOutputSignalPeriods();
						else if (V[1] == "SYSTEM") ReadSystem();
						else if (V[1] == "EBLG3CONTROLUNIT")
						{
							// Each control unit record starts as a blank unit with an empty name
							// and Id 0, which ReadControlUnit fills. The unit is added to the
							// document before the interlocking lookups run.
							_CurrentControlUnit = new G3ControlUnit("", 0, _System);
							ReadControlUnit();
							Trace.WriteLine(string.Format("Adding CU {0}, Id {1}", _CurrentControlUnit.ToString(), _CurrentControlUnit.Id));
							_Doc.AddSerializing(this, _CurrentControlUnit);
							// Each interlocking combination is linked to the input and output
							// whose interlocking index equals the combination's Id.
							foreach (InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations)
							{
								IC.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
								IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)IC.Id);
							}
						}
						else if (V[1] == "TEXTS")
						{
							// Existing text records are cleared first, so the file's texts replace
							// the document's texts rather than add to them.
							_Doc.Texts.Records.Clear();
							ReadTexts(_Doc.Texts);
						}
						else if (V[1] == "TIMECHANNELS") ReadTimeChannels();
						else if (V[1] == "NATIONALHOLIDAYS") ReadNationalHolidays();
						else if(V[1] == "EXTERNALFAULTS") ReadExternalFaults();
						else if(V[1] == "EXTERNALTIMECHANNELS") ReadExternalTimeChannels();
					}
					V = NextLine();
				}
			}
			if(fEBLWin) DocumentUpgradeHelper.Upgrade(_Doc, 100);
			_Doc.Modified = true;
		}
		
		private void ReadCUId()
		{
			// The cast throws if the document is not a DocumentG3. The trimmed line must hold at
			// least 30 characters. '0' clears the flag for that id and any other character sets
			// it, so "10…" sets CUId[0] and clears CUId[1].
			DocumentG3 d = (DocumentG3)_Doc;
			string Temp;
			// Trim removes the leading tab that WriteCUIds writes.
			Temp = _SR.ReadLine().Trim();
			for (int i = 0; i < 30; i++)
			{
				if (Temp[i] == '0')
					d.CUId[i] = false;
				else
					d.CUId[i] = true;
			}
			// Consumes the closing END CUID line and discards it.
			Temp = _SR.ReadLine();
		}

		public void Write(IDocument doc, Stream S)
		{
			_Doc = doc;

			// Read handles records in stream order, so this order puts the system record before
			// the control units and the texts last.
			using (_SW = new StreamWriter(S, System.Text.Encoding.Unicode))
			{
				WriteVersion();
				WriteCUIds();
				WriteDocumentHistory();
				WriteConvention();
				WriteAlgorithms();
				WriteOutputSignalPeriods();
				WriteTimeChannels();
				WriteExternalTimeChannels(string.Empty);
				WriteExternalFaults(string.Empty);
				WriteNationalHolidays();
				WriteSystem();
				foreach (ControlUnit C in _Doc.ControlUnits)
				{
					_CurrentControlUnit = C;
					WriteControlUnit(C, false);
				}
				WriteTexts(_Doc.Texts, string.Empty);
			}
		}

		/// <summary>
		/// Writes the same sections as the full Write, but without document history or texts, and
		/// writes only C as a control unit.
		/// </summary>
		public void Write(IDocument doc, Stream S, ControlUnit C)
		{
			// _CurrentControlUnit is set before any section is written, whereas the full Write
			// sets it per unit inside its loop.
			_CurrentControlUnit = C;
			_Doc = doc;

			using (_SW = new StreamWriter(S, System.Text.Encoding.Unicode))
			{
				WriteVersion();
				WriteCUIds();
				WriteConvention();
				WriteAlgorithms();
				WriteOutputSignalPeriods();
				WriteTimeChannels();
				WriteExternalTimeChannels(string.Empty);
				WriteExternalFaults(string.Empty);
				WriteNationalHolidays();
				WriteSystem();
				WriteControlUnit(C, true);
			}
		}
		#endregion

		#region  Private Methods

		private bool ControlUnitIdExist(uint Id)
		{
			foreach (ControlUnit C in _Doc.ControlUnits)
				if (C.Id == Id)
					return (true);
			return false;
		}

		/// <summary>
		/// Writes one character for each id from 0 to 29: '1' if any control unit has that id,
		/// otherwise '0'. Ids of 30 and above are not represented. For example, units with ids 0
		/// and 2 give "101" followed by 27 zeros.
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

		public int VersionNumber { get { return 1; } }

		/// <summary>
		/// Keys other than NAME, ID and GID are ignored until the end marker. The same value
		/// variable is reused for ID and GID.
		/// </summary>
		private FanControl ReadFanControl(StreamReader R)
		{
			string[] V;
			string S = string.Empty;
			uint value = 0;
			FanControl F;

			F = new FanControl();
			V = NextLine(R);
			while ((V != null) && (V.Length > 0) && (!CheckEnd(V, "ENDFANCONTROL")))
			{
				if (V[0] == "NAME")
				{
					Assign(ref S, V);
					F.Name = S;
				}
				else if (V[0] == "ID")
				{
					Assign(ref value, V);
					F.Id = value;
				}
				else if (V[0] == "GID")
				{
					Assign(ref value, V);
					// The cast keeps only the low 8 bits, so a stored 300 becomes 44.
					F.GlobalFanControlId = (byte)value;
				}
				V = NextLine(R);
			}

			return F;
		}

		private void ReadFanControls(EBLObjectCollection<FanControl> F)
		{
			ReadFanControls(SR, F);
		}

		private void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
		{
			string[] V;
			V = NextLine(R);
			// Only nested FANCONTROL records are added to F. Other lines up to the end marker are
			// skipped.
			while ((V != null) && (V.Length > 0) && (!CheckEnd(V, "ENDFANCONTROLS")))
			{
				if (V[0] == "START")
				{
					if (V[1] == "FANCONTROL")
						F.Add(ReadFanControl(R));
				}
				V = NextLine(R);
			}
		}

		private void WriteFanControl(FanControl F, string Indent)
		{
			SW.WriteLine(Indent + "START FANCONTROL");
			SW.WriteLine(Indent + "\tNAME " + F.Name);
			SW.WriteLine(Indent + "\tID " + F.Id.ToString());
			SW.WriteLine(Indent + "\tGID " + F.GlobalFanControlId.ToString());
			SW.WriteLine(Indent + "END FANCONTROL");
		}

		/// <summary>
		/// Writes the same keys that ReadFanControl parses, to an explicit writer.
		/// </summary>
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
			WriteFanControls(SW, F, Indent);
		}

		/// <summary>
		/// Each fan control is indented one tab deeper than the enclosing FANCONTROLS record.
		/// </summary>
		private void WriteFanControls(StreamWriter W, EBLObjectCollection<FanControl> F, string Indent)
		{
			W.WriteLine(Indent + "START FANCONTROLS");
			foreach (FanControl fc in F.Items)
			{
				WriteFanControl(W, fc, Indent + "\t");
			}
			W.WriteLine(Indent + "END FANCONTROLS");
		}

		private void WriteIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> B, string Indent)
		{
			SW.WriteLine(Indent + "START IOMATRIXBOARDS");
			foreach (IOMatrixBoard b in B.Items)
			{
				WriteIOMatrixBoard(b, Indent + "\t", SW);
			}
			SW.WriteLine(Indent + "END IOMATRIXBOARDS");
		}

		/// <summary>
		/// Uses _Doc.Constants for the zone count, so _Doc must already be set. Board types other
		/// than the three handled get only the header fields.
		/// </summary>
		public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter W)
		{
			IOMatrixBoardGeneric b;
			IOMatrixBoardFanControl f;
			IOMatrixBoardZoneControl zc;

			W.WriteLine(Indent + "START IOMATRIXBOARD");
			W.WriteLine(Indent + "\tNAME " + B.Name);
			W.WriteLine(Indent + "\tID " + B.Id.ToString());
			W.WriteLine(Indent + "\tLED " + B.LEDTestOnLastInput.ToString());
			W.WriteLine(Indent + "\tTYPE " + B.BoardType.ToString());
			if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
			{
				b = (IOMatrixBoardGeneric)B.Device;
				// The counts precede the lists because ReadIOMatrixBoard sizes its arrays from
				// them before it reaches START INPUTS or START OUTPUTS.
				W.WriteLine(Indent + "\tO " + b.Outputs.Count.ToString());
				W.WriteLine(Indent + "\tI " + b.Inputs.Count.ToString());
				WriteOutputs(W, b.Outputs.Items.ToArray(), Indent + "\t");
				WriteInputs(W, b.Inputs.Items.ToArray(), Indent + "\t");
			}
			else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
			{
				f = (IOMatrixBoardFanControl)B.Device;
				WriteFanControls(W, f.FanControls, Indent + "\t");
			}
			else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
			{
				zc = (IOMatrixBoardZoneControl)B.Device;
				W.WriteLine(Indent + "\tSTART ZONES");
				// Writes exactly MaxZonesInZoneControl zone lines with no per-line key. The reader
				// takes them back by count.
				for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
				{
					W.WriteLine(Indent + "\t\t" + zc.Zones[i].ToString());
				}
				W.WriteLine(Indent + "\tEND ZONES");
			}
			W.WriteLine(Indent + "END IOMATRIXBOARD");
		}

		/// <summary>
		/// Document registration and the zone count go through _Doc.
		/// </summary>
		public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, Loop parent, bool fAddChildren)
		{
			IOMatrixBoard B;
			IOMatrixBoardGeneric b;
			IOMatrixBoardFanControl f;
			IOMatrixBoardZoneControl zc;
			int NumberOfInputs;
			int NumberOfOutputs;
			string S = string.Empty;
			uint value = 0;
			bool f2 = false;
			string[] V;
			Input[] I;
			Output[] O;

			// Name, Id and LED keep these defaults if their keys are missing from the record.
			B = new IOMatrixBoard("", 0, parent);

			NumberOfOutputs = 0;
			NumberOfInputs = 0;
			V = NextLine(R);
			while ((V != null) && (V.Length > 0) && (!CheckEnd(V, "ENDIOMATRIXBOARD")))
			{

				if (V[0] == "NAME")
				{
					Assign(ref S, V);
					B.Name = S;
				}
				else if (V[0] == "ID")
				{
					Assign(ref value, V);
					B.Id = value;
				}
				else if (V[0] == "LED")
				{
					Assign(ref f2, V);
					B.LEDTestOnLastInput = f2;
				}
				else if (V[0] == "TYPE")
				{
					// Enum.Parse needs the exact name written by ToString, and throws for an
					// unknown name.
					B.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), V[1]);
				}
				else if (V[0] == "I")
				{
					Assign(ref NumberOfInputs, V);
				}
				else if (V[0] == "O")
				{
					Assign(ref NumberOfOutputs, V);
				}
				else if (V[0] == "START")
				{
					if (V[1] == "INPUTS")
					{
						// The cast throws if B.Device is not a generic board.
						b = (IOMatrixBoardGeneric)B.Device;
						I = new Input[NumberOfInputs];
						for (int i = 0; i < NumberOfInputs; i++)
						{
							I[i] = new Input();
							I[i].Parent = B;
							// Inputs join the board before ReadInputs fills them.
							b.Inputs.Add(I[i]);
						}
						ReadInputs(R, I, fAddChildren);
						if (fAddChildren)
						{
							foreach (Input I0 in I)
								_Doc.AddSerializing(this, I0);
						}
					}
					else if (V[1] == "OUTPUTS")
					{
						b = (IOMatrixBoardGeneric)B.Device;
						O = new Output[NumberOfOutputs];
						for (int i = 0; i < NumberOfOutputs; i++)
						{
							// Each output is created as a RelayOutput with the board as parent,
							// then filled by ReadOutputs.
							O[i] = new RelayOutput();
							O[i].Parent = B;
						}
						ReadOutputs(R, O);
						if (fAddChildren)
						{
							foreach (Output O0 in O)
								_Doc.AddSerializing(this, O0);
						}
					}
					else if (V[1] == "FANCONTROLS")
					{
						f = (IOMatrixBoardFanControl)B.Device;
						ReadFanControls(R, f.FanControls);
						// The parent is set here because ReadFanControl does not set it.
						foreach (FanControl fc in f.FanControls.Items)
							fc.Parent = B;
					}
					else if (V[1] == "ZONES")
					{
						zc = (IOMatrixBoardZoneControl)B.Device;
						for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
						{
							// Reads exactly MaxZonesInZoneControl lines and parses the first token
							// of each as a uint. uint.Parse throws on a non-numeric token. The END
							// ZONES line is left for the outer loop.
							V = NextLine(R);
							zc.Zones[i] = uint.Parse(V[0]);
						}
					}
				}
				V = NextLine(R);
			}
			return (B);
		}

		private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, Loop theLoop)
		{
			IOMatrixBoard IOMB;

			string[] V;
			V = NextLine();
			while ((V != null) && (V.Length>0) && (!CheckEnd(V, "ENDIOMATRIXBOARDS")))
			{
				if (V[0] == "START")
				{
					if (V[1] == "IOMATRIXBOARD")
					{
						// Boards are read with fAddChildren set, so their inputs and outputs are
						// registered before the board itself.
						IOMB = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
						_Doc.AddSerializing(this, IOMB);
					}
				}
				V = NextLine();
			}
		}

		#endregion

		#region IDocumentSerializer Members
		public eDocumentType DocumentType { get { return eDocumentType.SystemG3; } }
		#endregion
	}
}
