/*
 * Reads and writes a line-based Unicode text format for a fire alarm document. In this format each
 * section sits between "START name" and "END name" lines, and each field is a keyword followed by
 * its value. Readers take split lines from NextLine and branch on the first token until CheckEnd
 * matches their section. Writers emit the same keywords through _SW, indented with tabs. Read and
 * ReadFromBackup walk the top-level sections, build each control unit in _CurrentControlUnit,
 * register it with the document and then resolve cross-references. The shared fields _Doc, _SR,
 * _SW and _CurrentControlUnit must be set by the public entry points before any helper runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV1_1 : IDocumentSerializer
	{
		/// <summary>
		/// Called after its START line has already been read. It consumes lines up to END
		/// INTERLOCKINGCOMBINATION, a null line or an empty token array, and ignores unknown
		/// keywords. SelectedInput and SelectedOutput stay null until Read resolves them once the
		/// whole control unit is loaded.
		/// </summary>
		private Units.InterlockingCombination ReadInterlockingCombination()
		{
			var I = new Units.InterlockingCombination(_CurrentControlUnit) { SelectedInput = null, SelectedOutput = null };

			// Scratch values are shared between keywords of the same type: Area also carries POINT
			// and FAULTDETECTIONTIME, b carries all three flags and Name also carries TEXT. Each
			// property is set straight after its own Assign call.
			uint Id = 0;
			int Area = 0;
			bool b = false;
			string Name = string.Empty;

			for (string[] L = NextLine(); L != null && L.Length != 0 && !CheckEnd(L, "INTERLOCKINGCOMBINATION"); L = NextLine())
			{
				if (L[0] == "ID")
				{
					Assign(ref Id, L);
					I.Id = Id;
				}
				else if (L[0] == "NAME")
				{
					Assign(ref Name, L);
					I.Name = Name;
				}
				else if (L[0] == "AREA")
				{
					Assign(ref Area, L);
					I.Area = Area;
				}
				else if (L[0] == "POINT")
				{
					Assign(ref Area, L);
					I.Point = Area;
				}
				else if (L[0] == "ACTIVATEBUZZER")
				{
					Assign(ref b, L);
					I.ActivateBuzzer = b;
				}
				else if (L[0] == "LATCHINGOUTPUT")
				{
					Assign(ref b, L);
					I.LatchingOutput = b;
				}
				else if (L[0] == "FAULT")
				{
					Assign(ref b, L);
					I.Fault = b;
				}
				else if (L[0] == "FAULTDETECTIONTIME")
				{
					Assign(ref Area, L);
					I.FaultDetectionTime = Area;
				}
				else if (L[0] == "TEXT")
				{
					Assign(ref Name, L);
					I.Text = Name;
				}
			}
			return I;
		}

		/// <summary>
		/// Writes the fields in the same keywords ReadInterlockingCombination accepts. Booleans go
		/// through ToString, so they appear as "True" or "False". Name and Text are written raw
		/// after a single space.
		/// </summary>
		private void WriteInterlockingCombination(Units.InterlockingCombination I, string Indent)
		{
			_SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATION");
			_SW.WriteLine(Indent + "\tID " + I.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + I.Name);
			_SW.WriteLine(Indent + "\tAREA " + I.Area.ToString());
			_SW.WriteLine(Indent + "\tPOINT " + I.Point.ToString());
			_SW.WriteLine(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer.ToString());
			_SW.WriteLine(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput.ToString());
			_SW.WriteLine(Indent + "\tFAULT " + I.Fault.ToString());
			_SW.WriteLine(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime.ToString());
			_SW.WriteLine(Indent + "\tTEXT " + I.Text);
			_SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATION");
		}

		/// <summary>
		/// Each combination gets the same Indent as the surrounding block, not one tab more.
		/// </summary>
		private void WriteInterlockingCombinations(Units.EBLObjectCollection<Units.InterlockingCombination> L, string Indent)
		{
			_SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATIONS");
			foreach (Units.InterlockingCombination I in L)
			{
				WriteInterlockingCombination(I, Indent);
			}
			_SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATIONS");
		}

		/// <summary>
		/// Only "START INTERLOCKINGCOMBINATION" lines start an item; other lines are skipped.
		/// Parent is set to the collection before the item is added to Items.
		/// </summary>
		private void ReadInterlockingCombinations(Units.EBLObjectCollection<Units.InterlockingCombination> I)
		{
			for (string[] L = NextLine(); L != null && L.Length != 0 && !CheckEnd(L, "INTERLOCKINGCOMBINATIONS"); L = NextLine())
			{
				if (L[0] == "START" && L[1] == "INTERLOCKINGCOMBINATION")
				{
					var A = ReadInterlockingCombination();
					A.Parent = I;

					I.Items.Add(A);
				}
			}
		}

		/// <summary>
		/// Writes one ID line per selected unit, taken from the Id of the object each entry wraps.
		/// </summary>
		private void WriteSelectedAlarmPresentationControlUnits(Units.ControlUnit CU, string Indent)
		{
			_SW.WriteLine(Indent + "START SELECTIVEALARMPRESENTATION");
			foreach (var i in CU.SelectiveAlarmPresentationControlUnits.Items)
			{
				_SW.WriteLine(Indent + "\tID " + i.ContainedEBLObject.Id.ToString());
			}
			_SW.WriteLine(Indent + "END SELECTIVEALARMPRESENTATION");
		}

		/// <summary>
		/// Each ID becomes a placeholder that wraps CU itself and carries only the read Id.
		/// UpdateSelectiveAlarmPresentation later swaps each placeholder for an entry that wraps
		/// the control unit found by that Id.
		/// </summary>
		private void ReadSelectedAlarmPresentationControlUnits(Units.ControlUnit CU)
		{
			for (string[] L = NextLine(); L != null && L.Length != 0 && !CheckEnd(L, "SELECTIVEALARMPRESENTATION"); L = NextLine())
			{
				if (L[0] == "ID")
				{
					var SU = new Units.AlarmPresentationSelectedControlUnit(CU);
					uint Id = 0;
					Assign(ref Id, L);
					SU.Id = Id;
					CU.SelectiveAlarmPresentationControlUnits.Items.Add(SU);
				}
			}
		}

		/// <summary>
		/// Fills a DisplayUnitSelector field by field. CU1, CU2, Z1, Z2, A1 and A2 are passed by
		/// ref straight into Assign, so a keyword that is absent keeps the constructor's value.
		/// </summary>
		private Units.DisplayUnitSelector ReadRS485Selector()
		{
			var S = new Units.DisplayUnitSelector();

			for (string[] L = NextLine(); L != null && L.Length != 0 && !CheckEnd(L, "RS485SELECTOR"); L = NextLine())
			{
				if (L[0] == "FUNCTION")
				{
					// Enum.Parse expects the member name that ToString wrote. Text that is neither
					// a member name nor a number makes it throw ArgumentException.
					S.SelectorFunction = (Units.DisplayUnitSelectorFunction)Enum.Parse(typeof(Units.DisplayUnitSelectorFunction), L[1]);
				}
				else if (L[0] == "CU1")
				{
					Assign(ref S.CU1, L);
				}
				else if (L[0] == "CU2")
				{
					Assign(ref S.CU2, L);
				}
				else if (L[0] == "Z1")
				{
					Assign(ref S.Z1, L);
				}
				else if (L[0] == "Z2")
				{
					Assign(ref S.Z2, L);
				}
				else if (L[0] == "A1")
				{
					Assign(ref S.A1, L);
				}
				else if (L[0] == "A2")
				{
					Assign(ref S.A2, L);
				}
			}
			return S;
		}

		/// <summary>
		/// Every START line inside the block starts a new selector, whatever its second token says.
		/// Selectors are appended to the given list, which is not cleared first.
		/// </summary>
		private void ReadRS485UnitSelectors(List<Units.DisplayUnitSelector> Selectors)
		{
			for (string[] L = NextLine(); L != null && L.Length != 0 && !CheckEnd(L, "RS485SELECTORS"); L = NextLine())
			{
				if (L[0] == "START")
				{
					Selectors.Add(ReadRS485Selector());
				}
			}
		}

		/// <summary>
		/// Each selector is nested one tab deeper than the RS485SELECTORS wrapper. Its seven fields
		/// are written in the order the reader recognises.
		/// </summary>
		private void WriteRS485UnitSelectors(List<Units.DisplayUnitSelector> Selectors, string Indent)
		{
			_SW.WriteLine(Indent + "START RS485SELECTORS");
			foreach (var S in Selectors)
			{
				_SW.WriteLine(Indent + "\tSTART RS485SELECTOR");
				_SW.WriteLine(Indent + "\t\tFUNCTION " + S.SelectorFunction.ToString());
				_SW.WriteLine(Indent + "\t\tCU1 " + S.CU1.ToString());
				_SW.WriteLine(Indent + "\t\tCU2 " + S.CU2.ToString());
				_SW.WriteLine(Indent + "\t\tZ1 " + S.Z1.ToString());
				_SW.WriteLine(Indent + "\t\tZ2 " + S.Z2.ToString());
				_SW.WriteLine(Indent + "\t\tA1 " + S.A1.ToString());
				_SW.WriteLine(Indent + "\t\tA2 " + S.A2.ToString());
				_SW.WriteLine(Indent + "\tEND RS485SELECTOR");
			}
			_SW.WriteLine(Indent + "END RS485SELECTORS");
		}

		/// <summary>
		/// Wraps the record list in a TextDataBase so the general texts reader can fill it.
		/// </summary>
		private void ReadRS485UnitTexts(TextRecordList L)
		{
			ReadTexts(new TextDataBase(_Doc, L));
		}

		private void WriteRS485Texts(TextRecordList L, string Indent)
		{
			WriteTexts(new TextDataBase(_Doc, L), Indent);
		}

		/// <summary>
		/// The unit starts with empty or zero defaults and belongs to _CurrentControlUnit, so that
		/// field must be set first. Nested START blocks go to sub-readers that consume lines up to
		/// their own END. After that, this loop carries on with the next line.
		/// </summary>
		private Units.DisplayUnit ReadDisplayUnit()
		{
			var D = new Units.DisplayUnit(string.Empty, 0, _CurrentControlUnit, 0,false);
			uint Id = 0;
			int Type = 0;
			bool bDisabled = false;
			string Name = string.Empty;

			for (string[] L = NextLine(); L != null && L.Length != 0 && !CheckEnd(L, "DISPLAYUNIT"); L = NextLine())
			{
				if (L[0] == "NAME")
				{
					Assign(ref Name, L);
					D.Name = Name;
				}
				else if (L[0] == "ID")
				{
					Assign(ref Id, L);
					D.Id = Id;
				}
				else if (L[0] == "TYPE")
				{
					Assign(ref Type, L);
					D.Type = Type;
				}
				else if (L[0] == "BUZZERDISABLED")
				{
					Assign(ref bDisabled, L);
					D.BuzzerDisabled = bDisabled;
				}
				else if (L[0] == "START")
				{
					if (L[1] == "RS485SELECTORS")
					{
						ReadRS485UnitSelectors(D.SelectiveAlarmPresentationIntervals);
					}
					else if (L[1] == "TEXTS")
					{
						ReadRS485UnitTexts(D.Texts);
					}

				}
			}
			return D;
		}

		/// <summary>
		/// Each unit gets Parent set to the collection before it is added.
		/// </summary>
		private void ReadDisplayUnits(Units.DisplayUnitCollection L)
		{
			for (string[] R = NextLine(); R != null && R.Length != 0 && !CheckEnd(R, "DISPLAYUNITS"); R = NextLine())
			{
				if (R[0] == "START" && R[1] == "DISPLAYUNIT")
				{
					var d = ReadDisplayUnit();
					d.Parent = L;
					L.Add(d);
				}
			}
		}

		/// <summary>
		/// The selector and text sub-blocks are written one tab deeper than the unit's own fields,
		/// after BUZZERDISABLED.
		/// </summary>
		private void WriteDisplayUnit(Units.DisplayUnit DU, string Indent)
		{
			_SW.WriteLine(Indent + "START DISPLAYUNIT");
			_SW.WriteLine(Indent + "\tNAME " + DU.Name);
			_SW.WriteLine(Indent + "\tID " + DU.Id.ToString());
			_SW.WriteLine(Indent + "\tTYPE " + DU.Type.ToString());
			_SW.WriteLine(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());

			WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
			WriteRS485Texts(DU.Texts, Indent + "\t");
			_SW.WriteLine(Indent + "END DISPLAYUNIT");
		}

		private void WriteDisplayUnits(Units.DisplayUnitCollection L, string Indent)
		{
			_SW.WriteLine(Indent + "START DISPLAYUNITS");
			foreach (var d in L)
			{
				WriteDisplayUnit(d, Indent + "\t");
			}
			_SW.WriteLine(Indent + "END DISPLAYUNITS");
		}

		private void WriteVersion()
		{
			_SW.WriteLine(DocumentVersionString);
		}

		private void WriteSiteIdentifier()
		{
			_SW.WriteLine(_Doc.SiteIdentifier);
		}

		/// <summary>
		/// Discards the lines of a section up to and including its END line. ReadFromBackup uses
		/// this to step over sections it must not apply.
		/// </summary>
		private void SkipToEND(string S)
		{
			for (var L = NextLine(); !CheckEnd(L, S); L = NextLine())
			{

			}
		}

		/// <summary>
		/// The first line is thrown away, since Write puts the version string there. The second
		/// line is either a section header or a GUID site identifier. Top-level sections are then
		/// sent to their readers. Afterwards selective alarm presentation links are resolved, the
		/// document is optionally upgraded and it is marked modified.
		/// </summary>
		public void Read(IDocument doc, Stream S, bool fEBLWin = true)
		{
			_Doc = doc;
			_System = _Doc.FireAlarmSystem;

			using (StreamReader R = _SR = new StreamReader(S, Encoding.Unicode))
			{
				string[] D = null;
				SR.ReadLine();
				string x = SR.ReadLine();
				// With no site identifier, the second line is already the first header. Splitting
				// with a limit of 2 turns "START SYSTEM" into ["START","SYSTEM"]. Otherwise new
				// Guid throws FormatException on text that is not a GUID.
				if (x.StartsWith("START"))
				{
					D = x.Split(new char[] { ' ', '\t' }, 2);
				}
				else
				{
					doc.SiteIdentifier = new Guid(x);
					D = NextLine();
				}

				// The loop ends at end of stream or at a line with a single token. Lines that do
				// not start with START are ignored. Lines inside a section with an unknown name
				// are scanned as if they were top-level lines.
				for (; D != null && D.Length > 1; D = NextLine())
				{

					if (D[0] == "START")
					{
						if (D[1] == "DOCUMENTHISTORY")
						{
							ReadDocumentHistory();
						}
						else if (D[1] == "CUID")
						{
							ReadCUId();
						}
						else if (D[1] == "CONVENTION")
						{
							ReadConvention();
						}
						else if (D[1] == "ALGORITHMS")
						{
							ReadAlgorithms();
						}
						else if (D[1] == "OUTPUTSIGNALPERIODS")
						{
							ReadOutputSignalPeriods();
						}
						else if (D[1] == "SYSTEM")
						{
							ReadSystem();
						}
						else if (D[1] == "EBLG3CONTROLUNIT")
						{
							// A fresh G3ControlUnit is placed in _CurrentControlUnit before
							// ReadControlUnit runs, so nested readers such as ReadDisplayUnit
							// attach their objects to it.
							_CurrentControlUnit = new Units.G3ControlUnit(string.Empty, 0, _System);
							ReadControlUnit();
							Trace.WriteLine($"Adding CU {_CurrentControlUnit.ToString()}, Id {_CurrentControlUnit.Id}");
							_Doc.AddSerializing(this, _CurrentControlUnit);

							// After the whole unit is read and added, each combination's Id is
							// cast to int and used as the interlocking index to find its input and
							// output.
							foreach (var I in _CurrentControlUnit.InterlockingCombinations)
							{
								I.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
								I.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
							}
						}
						else if (D[1] == "TEXTS")
						{
							// Clearing first makes the document's texts come from the file alone
							// instead of being added to the existing records.
							_Doc.Texts.Records.Clear();
							ReadTexts(_Doc.Texts);
						}
						else if (D[1] == "TIMECHANNELS")
						{
							ReadTimeChannels();
						}
						else if (D[1] == "NATIONALHOLIDAYS")
						{
							ReadNationalHolidays();
						}
						else if (D[1] == "EXTERNALFAULTS")
						{
							ReadExternalFaults();
						}
						else if (D[1] == "EXTERNALTIMECHANNELS")
						{
							ReadExternalTimeChannels();
						}
					}
				}
			}
			// Must run after all control units are added, because placeholders are looked up by Id
			// across the whole document.
			UpdateSelectiveAlarmPresentation();
			if (fEBLWin)
				DocumentUpgradeHelper.Upgrade(_Doc, 110);

			_Doc.Modified = true;
		}

		/// <summary>
		/// Parses like Read, but document-wide sections are applied only when fFirstControlUnit is
		/// true; otherwise SkipToEND consumes them. Control unit sections are always read and
		/// added. Unlike Read, it neither resolves selective alarm presentation nor upgrades, and
		/// it leaves the document unmodified.
		/// </summary>
		public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit) 
		{
			_Doc = doc;
			_System = _Doc.FireAlarmSystem;

			using (StreamReader R = _SR = new StreamReader(S, Encoding.Unicode))
			{
				string[] D = null;
				SR.ReadLine();
				string x = SR.ReadLine();
				if (x.StartsWith("START"))
				{
					D = x.Split(new char[] { ' ', '\t' }, 2);
				}
				else
				{
					doc.SiteIdentifier = new Guid(x);
					D = NextLine();
				}

				for (; D != null && D.Length > 1; D = NextLine())
				{

					if (D[0] == "START")
					{
						if (D[1] == "DOCUMENTHISTORY")
						{
							if(fFirstControlUnit)
								ReadDocumentHistory();
							else
								SkipToEND("DOCUMENTHISTORY");
						}
						else if (D[1] == "CUID")
						{
							if (fFirstControlUnit)
								ReadCUId();
							else
								SkipToEND("CUID");
						}
						else if (D[1] == "CONVENTION")
						{
							if (fFirstControlUnit)
								ReadConvention();
							else
								SkipToEND("CONVENTION");
						}
						else if (D[1] == "ALGORITHMS")
						{
							if (fFirstControlUnit)
								ReadAlgorithms();
							else
								SkipToEND("ALGORITHMS");
						}
						else if (D[1] == "OUTPUTSIGNALPERIODS")
						{
							if (fFirstControlUnit)
								ReadOutputSignalPeriods();
							else
								SkipToEND("OUTPUTSIGNALPERIODS");
						}
						else if (D[1] == "SYSTEM")
						{
							if (fFirstControlUnit)
								ReadSystem();
							else
								SkipToEND("SYSTEM");
						}
						else if (D[1] == "EBLG3CONTROLUNIT")
						{
							_CurrentControlUnit = new Units.G3ControlUnit(string.Empty, 0, _System);
							ReadControlUnit();
							Trace.WriteLine($"Adding CU {_CurrentControlUnit.ToString()}, Id {_CurrentControlUnit.Id}");
							_Doc.AddSerializing(this, _CurrentControlUnit);

							foreach (var I in _CurrentControlUnit.InterlockingCombinations)
							{
								I.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
								I.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
							}
						}
						else if (D[1] == "TEXTS")
						{
							if (fFirstControlUnit)
							{
								_Doc.Texts.Records.Clear();
								ReadTexts(_Doc.Texts);
							}
							else
								SkipToEND("TEXTS");
						}
						else if (D[1] == "TIMECHANNELS")
						{
							if (fFirstControlUnit)
								ReadTimeChannels();
							else
								SkipToEND("TIMECHANNELS");
						}
						else if (D[1] == "NATIONALHOLIDAYS")
						{
							if (fFirstControlUnit)
								ReadNationalHolidays();
							else
								SkipToEND("NATIONALHOLIDAYS");
						}
						else if (D[1] == "EXTERNALFAULTS")
						{
							if (fFirstControlUnit)
								ReadExternalFaults();
							else
								SkipToEND("EXTERNALFAULTS");
						}
						else if (D[1] == "EXTERNALTIMECHANNELS")
						{
							if (fFirstControlUnit)
								ReadExternalTimeChannels();
							else
								SkipToEND("EXTERNALTIMECHANNELS");
						}
					}
				}
			}
			_Doc.Modified = false;
		}

		/// <summary>
		/// Rebuilds every control unit's selection list. An entry whose Id matches a document
		/// control unit is replaced by a new entry wrapping that unit, with Parent set to the list.
		/// Entries with no match are dropped. For example, entries with Ids 3 and 7 where only unit
		/// 3 exists end up as one entry wrapping unit 3.
		/// </summary>
		public void UpdateSelectiveAlarmPresentation()
		{
			foreach (var C in _Doc.ControlUnits)
			{
				var l = new Units.SelectiveAlarmPresentationControlUnitCollection();
				foreach (var a in C.SelectiveAlarmPresentationControlUnits)
				{
					var Y = _Doc.FindControlUnit(a.Id);
					if (Y != null)
					{
						var s = new Units.AlarmPresentationSelectedControlUnit(Y);
						s.Parent = C.SelectiveAlarmPresentationControlUnits;
						l.Add(s);
					}
				}
				C.SelectiveAlarmPresentationControlUnits.Clear();
				C.SelectiveAlarmPresentationControlUnits.AddRange(l.ToArray());
			}
		}

		/// <summary>
		/// Reads the bit line straight from _SR and trims off its leading tab. Characters 0 to 29
		/// become CUId flags, with '0' giving false and any other character true. A line shorter
		/// than 30 characters throws IndexOutOfRangeException. The last ReadLine consumes the END
		/// CUID line.
		/// </summary>
		private void ReadCUId()
		{
			// This cast throws InvalidCastException unless the document is a DocumentG3.
			var doc = (DocumentG3)_Doc;
			string b = _SR.ReadLine().Trim();

			for (int i = 0; i < 30; i++)
			{
				if (b[i] == '0')
					doc.CUId[i] = false;
				else
					doc.CUId[i] = true;
			}
			b = _SR.ReadLine();
		}

		/// <summary>
		/// Writes the sections in a fixed order and then every control unit. Document texts come
		/// last. _CurrentControlUnit is updated before each unit so helpers that read it see the
		/// unit being written.
		/// </summary>
		public void Write(IDocument doc ,Stream S)
		{
			_Doc = doc;
			using (StreamWriter W = _SW = new StreamWriter(S, Encoding.Unicode))
			{
				WriteVersion();
				WriteSiteIdentifier();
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

				foreach (var C in _Doc.ControlUnits)
				{
					_CurrentControlUnit = C;
					WriteControlUnit(C, false);
				}
				WriteTexts(_Doc.Texts, string.Empty);
			}
		}

		/// <summary>
		/// Single-unit export: document history and document-level texts are left out, and the one
		/// unit is written with true passed to WriteControlUnit.
		/// </summary>
		public void Write(IDocument doc, Stream S, Units.ControlUnit C)
		{
			_CurrentControlUnit = C;
			_Doc = doc;
			using (StreamWriter W = _SW = new StreamWriter(S, Encoding.Unicode))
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
				WriteNationalHolidays();
				WriteSystem();
				WriteControlUnit(C, true);
			}
		}

		bool ControlUnitIdExist(uint Id)
		{
			foreach (Units.ControlUnit C in _Doc.ControlUnits)
			{
				if (C.Id == Id)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Character i is '1' when a control unit with Id i exists. Units with Ids 0 and 2 give
		/// "101" followed by 27 zeros. Ids of 30 or more are not recorded, which matches the 30
		/// characters ReadCUId expects.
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


		public int VersionNumber 
		{
			get
			{
				return 1;
			}
		}
		#region Fan Control

		/// <summary>
		/// Takes an explicit reader so that fan controls can be parsed from a stream other than the
		/// main one. GID reuses the Id scratch and is cast to byte. In an unchecked context that
		/// keeps the low 8 bits, so 300 becomes 44.
		/// </summary>
		private Units.FanControl ReadFanControl(StreamReader R)
		{
			uint Id = 0;
			string Name = string.Empty;
			var fc = new Units.FanControl();

			for (string[] M = NextLine(R); M != null && M.Length != 0 && !CheckEnd(M, "FANCONTROL"); M = NextLine(R))
			{
				if (M[0] == "NAME")
				{
					Assign(ref Name, M);
					fc.Name = Name;
				}
				else if (M[0] == "ID")
				{
					Assign(ref Id, M);
					fc.Id = Id;
				}
				else if (M[0] == "GID")
				{
					Assign(ref Id, M);
					fc.GlobalFanControlId = (byte)Id;
				}
			}
			return fc;
		}

		/// <summary>
		/// This overload reads from the main reader SR.
		/// </summary>
		private void ReadFanControls(Units.EBLObjectCollection<Units.FanControl> F)
		{
			ReadFanControls(SR, F);
		}

		/// <summary>
		/// Only "START FANCONTROL" lines start an item. Items are added through Add, unlike
		/// interlocking combinations, which go to Items.
		/// </summary>
		private void ReadFanControls(StreamReader R, Units.EBLObjectCollection<Units.FanControl> F)
		{
			for (string[] L = NextLine(R); L != null && L.Length != 0 && !CheckEnd(L, "FANCONTROLS"); L = NextLine(R))
			{
				if (L[0] == "START" && L[1] == "FANCONTROL")
				{
					var f = ReadFanControl(R);
					F.Add(f);
				}
			}
		}

		/// <summary>
		/// Writes to SW. The overload below writes the same lines to any writer it is given.
		/// </summary>
		private void WriteFanControl(Units.FanControl F, string Indent)
		{
			SW.WriteLine(Indent + "START FANCONTROL");
			SW.WriteLine(Indent + "\tNAME " + F.Name);
			SW.WriteLine(Indent + "\tID " + F.Id.ToString());
			SW.WriteLine(Indent + "\tGID " + F.GlobalFanControlId.ToString());
			SW.WriteLine(Indent + "END FANCONTROL");
		}

		private void WriteFanControl(StreamWriter W, Units.FanControl F, string Indent)
		{
			W.WriteLine(Indent + "START FANCONTROL");
			W.WriteLine(Indent + "\tNAME " + F.Name);
			W.WriteLine(Indent + "\tID " + F.Id.ToString());
			W.WriteLine(Indent + "\tGID " + F.GlobalFanControlId.ToString());
			W.WriteLine(Indent + "END FANCONTROL");
		}

		private void WriteFanControls(Units.EBLObjectCollection<Units.FanControl> F, string Indent)
		{
			WriteFanControls(SW, F, Indent);
		}

		/// <summary>
		/// Each fan control is nested one tab deeper, and this overload passes the given writer
		/// down, so the block can go to any stream.
		/// </summary>
		private void WriteFanControls(StreamWriter W, Units.EBLObjectCollection<Units.FanControl> F, string Indent)
		{
			W.WriteLine(Indent + "START FANCONTROLS");
			foreach (var f in F.Items)
			{
				WriteFanControl(W, f, Indent + "\t");
			}
			W.WriteLine(Indent + "END FANCONTROLS");
		}
		#endregion
		#region IOMatrixBoards
		private void WriteIOMatrixBoards(Units.EBLObjectCollection<Units.IOMatrixBoard> B, string Indent)
		{
			SW.WriteLine(Indent + "START IOMATRIXBOARDS");
			foreach (var b in B.Items)
			{
				WriteIOMatrixBoard(b, Indent + "\t",SW);
			}
			SW.WriteLine(Indent + "END IOMATRIXBOARDS");
		}

		/// <summary>
		/// Writes a header shared by all boards, then a payload chosen by BoardType, with Device
		/// cast to the matching subtype. Generic boards write output and input counts and then the
		/// items. ZoneControl writes exactly MaxZonesInZoneControl zone values, one per line, so
		/// Zones needs at least that many entries. Any other type writes only the header.
		/// </summary>
		public void WriteIOMatrixBoard(Units.IOMatrixBoard B, string Indent, StreamWriter W)
		{
			W.WriteLine(Indent + "START IOMATRIXBOARD");
			W.WriteLine(Indent + "\tNAME " + B.Name);
			W.WriteLine(Indent + "\tID " + B.Id.ToString());
			W.WriteLine(Indent + "\tLED " + B.LEDTestOnLastInput.ToString());
			W.WriteLine(Indent + "\tTYPE " + B.BoardType.ToString());

			if (B.BoardType == Units.IOMatrixBoard.eBoardType.Generic)
			{
				var d = (Units.IOMatrixBoardGeneric)B.Device;
				W.WriteLine(Indent + "\tO " + d.Outputs.Count.ToString());
				W.WriteLine(Indent + "\tI " + d.Inputs.Count.ToString());

				WriteOutputs(W, d.Outputs.Items.ToArray(), Indent + "\t");
				WriteInputs(W, d.Inputs.Items.ToArray(), Indent + "\t");
			}
			else if (B.BoardType == Units.IOMatrixBoard.eBoardType.FanControl)
			{
				var d = (Units.IOMatrixBoardFanControl)B.Device;
				WriteFanControls(W, d.FanControls, Indent + "\t");
			}
			else if (B.BoardType == Units.IOMatrixBoard.eBoardType.ZoneControl)
			{
				var d = (Units.IOMatrixBoardZoneControl)B.Device;
				W.WriteLine(Indent + "\tSTART ZONES");
				for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
				{
					W.WriteLine(Indent + "\t\t" + d.Zones[i].ToString());
				}
				W.WriteLine(Indent + "\tEND ZONES");
			}
			W.WriteLine(Indent + "END IOMATRIXBOARD");
		}
		#endregion
	}
}
