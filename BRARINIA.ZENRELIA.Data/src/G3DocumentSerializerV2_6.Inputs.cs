/*
 * Converts the input objects of a document to and from an indented, line-based text format. On
 * write, WriteInputs sends each input to the writer for its most specific type. Each writer emits
 * a START/END block of keyword lines, then at most one line or nested block for the input's
 * trigger. On read, ReadInputs walks the same blocks and fills an array of input objects that
 * already exists, one element per block, in file order. The element types must match the block
 * kinds that were written. Keywords inside a block may appear in any order, and lines the readers
 * do not know are skipped.
 */
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using System;
using System.IO;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_6 : IDocumentSerializer
	{
		#region " Private "
		/// <summary>
		/// Writes one plain input as a block. Fields use one more tab than Indent, and the block is
		/// closed by END INPUT, which ReadInput looks for through CheckEnd. Keyword spellings here
		/// must match the keys the readers compare against.
		/// </summary>
		private void WriteInput(BRARINIA.ZENRELIA.Data.Units.Input I, string Indent)
		{
			WL(Indent + "START INPUT");
			WL(Indent + "\tNAME " + I.Name);
			WL(Indent + "\tID " + I.Id.ToString());
			WL(Indent + "\tLOGIC " + I.Activation.ToString());
			WL(Indent + "\tTYPE " + I.Type.Id.ToString());
			WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
			// The first matching branch wins. PreAlarmPoint is tested before AlarmPoint because it
			// is passed in an AlarmPoint array, so it is an AlarmPoint too. With the tests in the
			// other order, a pre-alarm point would be written as a plain ALARMPOINTS block and
			// read back as the wrong type.
			if (I.Trigger is ZoneLineAlarmPoint)
			{
				// The nested writers take arrays, so the single trigger is wrapped in a
				// one-element array, indented one tab deeper.
				WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] {
					I.Trigger as ZoneLineAlarmPoint
				}, "\t" + Indent);
			}
			else if (I.Trigger is PreAlarmPoint)
			{
				WritePreAlarmPoints(new AlarmPoint[] {
					I.Trigger as PreAlarmPoint
				}, "\t" + Indent);
			}
			else if (I.Trigger is AlarmPoint)
			{
				WriteAlarmPoints(new AlarmPoint[] {
					I.Trigger as AlarmPoint
				}, "\t" + Indent);
			}
			else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ExternalFault)
			{
				WL(Indent + "\tEXTERNALFAULT " + ((BRARINIA.ZENRELIA.Data.Units.ExternalFault)I.Trigger).Id.ToString());
			}
			else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.TechnicalWarning)
			{
				WL(Indent + "\tTECHNICALWARNING " + ((BRARINIA.ZENRELIA.Data.Units.TechnicalWarning)I.Trigger).Id.ToString());
			}
			else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel)
			{
				WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
			}
			else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput)
			{
				var t = ((TriggerActivateOutput)I.Trigger);
				if (t.SelectedOutput == null)
				{
					// "0" stands for no selected output. The readers recognise "0" and leave
					// OutputEBLAddress unset, so an empty selection survives a round trip.
					WL(Indent + "\tACTIVATEDOUTPUT " + "0");
				}
				else
				{
					WL(Indent + "\tACTIVATEDOUTPUT " + t.SelectedOutput.EBLAddress);
				}

			}
			else if (I.Type.Id == 33u)
			{
				if (I.Trigger != null)
				{
					var fClickFan = I.Trigger.Tag as FanControl;
					if (fClickFan != null)
					{
						// The numeric id is written rather than an object. ReadInput puts it in a
						// fan control holder's Id.
						WL(Indent + "\tFANCONTROL " + fClickFan.SystemGlobalFanControlId.ToString());
					}
				}
			}
			else if (I.Type.Id == 34u && I.Trigger != null)
			{
				// The name is written as the last token. If it is empty, the line may split to a
				// single token, which is why the readers check line.Length before indexing
				// line[1].
				WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
			}
			WL(Indent + "END INPUT");
		}
		/// <summary>
		/// Same layout as WriteInput, plus the SUP and SUPERVISIONMODE lines. The block ends with
		/// END SUPINPUT, which ReadSupervisedInput waits for.
		/// </summary>
		private void WriteSupervisedInput(BRARINIA.ZENRELIA.Data.Units.SupervisedInput I, string Indent)
		{
			WL(Indent + "START SUPINPUT");
			WL(Indent + "\tNAME " + I.Name);
			WL(Indent + "\tID " + I.Id.ToString());
			WL(Indent + "\tLOGIC " + I.Activation.ToString());
			WL(Indent + "\tTYPE " + I.Type.Id.ToString());
			WL(Indent + "\tSUP " + I.Supervised.ToString());
			// The enum is written by its member name, and ReadSupervisedInput turns that name back
			// into the value with Enum.Parse.
			WL(Indent + "\tSUPERVISIONMODE " + I.SupervisionMode.ToString());
			WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
			if (I.Trigger is ZoneLineAlarmPoint)
			{
				WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] {
					I.Trigger as ZoneLineAlarmPoint
				}, "\t" + Indent);

			}
			else if (I.Trigger is PreAlarmPoint)
			{
				WritePreAlarmPoints(new AlarmPoint[] {
					I.Trigger as PreAlarmPoint
				}, "\t" + Indent);

			}
			else if (I.Trigger is AlarmPoint)
			{
				WriteAlarmPoints(new AlarmPoint[] {
					I.Trigger as AlarmPoint
				}, "\t" + Indent);
			}
			else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ExternalFault)
			{
				WL(Indent + "\tEXTERNALFAULT " + ((BRARINIA.ZENRELIA.Data.Units.ExternalFault)I.Trigger).Id.ToString());
			}
			else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.TechnicalWarning)
			{
				WL(Indent + "\tTECHNICALWARNING " + ((BRARINIA.ZENRELIA.Data.Units.TechnicalWarning)I.Trigger).Id.ToString());
			}
			else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel)
			{
				WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
			}
			else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput)
			{
				var t = ((TriggerActivateOutput)I.Trigger);
				if (t.SelectedOutput == null)
				{
					WL(Indent + "\tACTIVATEDOUTPUT " + "0");
				}
				else
				{
					WL(Indent + "\tACTIVATEDOUTPUT " + t.SelectedOutput.EBLAddress);
				}

			}
			else if (I.Type.Id == 33u)
			{
				if (I.Trigger != null)
				{
					var fClickFan = I.Trigger.Tag as FanControl;
					if (fClickFan != null)
					{
						WL(Indent + "\tFANCONTROL " + fClickFan.SystemGlobalFanControlId.ToString());
					}
				}

			}
			else if (I.Type.Id == 34u && I.Trigger != null)
			{
				WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
			}
			WL(Indent + "END SUPINPUT");
		}
		/// <summary>
		/// Same layout as WriteInput, plus LATCHED and AUTOMATICLED. The block ends with END
		/// KEYINPUT, which ReadKeyInput waits for.
		/// </summary>
		private void WriteKeyInput(BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput I, string Indent)
		{
			WL(Indent + "START KEYINPUT");
			WL(Indent + "\tNAME " + I.Name);
			WL(Indent + "\tID " + I.Id.ToString());
			WL(Indent + "\tLOGIC " + I.Activation.ToString());
			WL(Indent + "\tTYPE " + I.Type.Id.ToString());
			WL(Indent + "\tLATCHED " + I.Lathced.ToString());
			WL(Indent + "\tAUTOMATICLED " + I.AutomaticLED.ToString());
			WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
			if (I.Trigger is ZoneLineAlarmPoint)
			{
				WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] {
					I.Trigger as ZoneLineAlarmPoint
				}, "\t" + Indent);
			}
			else if (I.Trigger is PreAlarmPoint)
			{
				WritePreAlarmPoints(new AlarmPoint[] {
					I.Trigger as PreAlarmPoint
				}, "\t" + Indent);
			}
			else if (I.Trigger is AlarmPoint)
			{
				WriteAlarmPoints(new AlarmPoint[] {
					I.Trigger as AlarmPoint
				}, "\t" + Indent);
			}
			else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ExternalFault)
			{
				WL(Indent + "\tEXTERNALFAULT " + ((BRARINIA.ZENRELIA.Data.Units.ExternalFault)I.Trigger).Id.ToString());
			}
			else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.TechnicalWarning)
			{
				WL(Indent + "\tTECHNICALWARNING " + ((BRARINIA.ZENRELIA.Data.Units.TechnicalWarning)I.Trigger).Id.ToString());
			}
			else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel)
			{
				WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
			}
			else if (I.Trigger is BRARINIA.ZENRELIA.Data.Units.TriggerActivateOutput)
			{
				var t = ((TriggerActivateOutput)I.Trigger);
				if (t.SelectedOutput == null)
				{
					WL(Indent + "\tACTIVATEDOUTPUT " + "0");
				}
				else
				{
					WL(Indent + "\tACTIVATEDOUTPUT " + t.SelectedOutput.EBLAddress);
				}

			}
			else if (I.Type.Id == 33u)
			{
				if (I.Trigger != null)
				{
					var fClickFan = I.Trigger.Tag as FanControl;
					if (fClickFan != null)
					{
						WL(Indent + "\tFANCONTROL " + fClickFan.SystemGlobalFanControlId.ToString());
					}
				}

			}
			else if (I.Type.Id == 34u && I.Trigger != null)
			{
				WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
			}
			WL(Indent + "END KEYINPUT");
		}

		/// <summary>
		/// Wraps all inputs in START INPUTS/END INPUTS and writes each in array order. ReadInputs
		/// depends on that order to fill its array by position.
		/// </summary>
		private void WriteInputs(BRARINIA.ZENRELIA.Data.Units.Input[] Inputs, string Indent)
		{
			WL(Indent + "START INPUTS");
			foreach (BRARINIA.ZENRELIA.Data.Units.Input II in Inputs)
			{
				// SupervisedInput and KeyInput get their own blocks, and any other input falls
				// back to the plain writer. The block kind chosen here decides which cast
				// ReadInputs will apply to the same array slot later.
				if (II is BRARINIA.ZENRELIA.Data.Units.SupervisedInput)
				{
					WriteSupervisedInput((BRARINIA.ZENRELIA.Data.Units.SupervisedInput)II, Indent + "\t");
				}
				else if (II is BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput)
				{
					WriteKeyInput((BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput)II, Indent + "\t");
				}
				else
				{
					WriteInput(II, Indent + "\t");
				}
			}
			WL(Indent + "END INPUTS");
		}
		/// <summary>
		/// These four overloads read from the SR reader field, so the caller must have SR
		/// positioned inside the matching block.
		/// </summary>
		private void ReadInput(BRARINIA.ZENRELIA.Data.Units.Input I, bool fAddAlarmPoints)
		{
			ReadInput(SR, I, fAddAlarmPoints);
		}
		private void ReadSupervisedInput(BRARINIA.ZENRELIA.Data.Units.SupervisedInput I, bool fAddAlarmPoints)
		{
			ReadSupervisedInput(SR, I, fAddAlarmPoints);
		}
		private void ReadKeyInput(BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput I, bool fAddAlarmPoints)
		{
			ReadKeyInput(SR, I, fAddAlarmPoints);
		}
		private void ReadInputs(BRARINIA.ZENRELIA.Data.Units.Input[] Inputs, bool fAddAlarmPoints)
		{
			ReadInputs(SR, Inputs, fAddAlarmPoints);
		}
		private void ReadInput(System.IO.StreamReader R, BRARINIA.ZENRELIA.Data.Units.Input I, bool fAddAlarmPoints)
		{
			bool IX = false;
			uint UX = 0;
			int iValue = 0;
			string S = string.Empty;

			string[] line = NextLine(R);
			// Set before reading, so a block with no IX line leaves the input at 1023. A file that
			// has an IX line replaces this value.
			I.InterlockingIndex = 1023;

			while (line.Length > 0 && !CheckEnd(line, "INPUT"))
			{
				if (line[0] == "ID")
				{
					// Assign is chosen by the type of its ref argument. The same UX variable is
					// reused for ID and TYPE because each value is copied out right after it is
					// read.
					Assign(ref UX, line);
					I.Id = UX;
				}
				else if (line[0] == "NAME")
				{
					Assign(ref S, line);
					I.Name = S;
				}
				else if (line[0] == "LOGIC")
				{
					Assign(ref IX, line);
					I.Activation = IX;
				}
				else if (line[0] == "TYPE")
				{
					Assign(ref UX, line);
					// The type id read from the file is turned into an input type object through
					// the application-wide instance.
					I.Type = Application.Instance.GetInputType(UX);
				}
				else if (line[0] == "IX")
				{
					Assign(ref iValue, line);
					I.InterlockingIndex = iValue;
				}
				else if (line[0] == "EXTERNALTIMECHANNEL")
				{
					// If the lookup returns null, the trigger is cleared and no parent is set.
					I.Trigger = _Doc.FindTimeChannel(line[1]);
					if (I.Trigger != null)
					{
						I.Trigger.Parent = I;
					}
				}
				else if (line[0] == "EXTERNALFAULT")
				{
					// uint.Parse throws if the token is not a valid unsigned number, which ends
					// the whole read.
					I.Trigger = _Doc.FindExternalFault(uint.Parse(line[1]));
					if (I.Trigger != null)
					{
						I.Trigger.Parent = I;
					}
				}
				else if (line[0] == "TECHNICALWARNING")
				{
					I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(line[1]));
					if (I.Trigger != null)
					{
						I.Trigger.Parent = I;
					}
				}
				else if (line[0] == "ACTIVATEDOUTPUT")
				{

					// A new trigger object is built each time. The output is kept only as its
					// address string, and "0" leaves the address unset, matching what the writer
					// emits for no output.
					TriggerActivateOutput s = EBLObjectFactory.Instance.CreateTriggerActivateOutput();
					if (line[1] != "0")
					{
						s.OutputEBLAddress = line[1];
					}

					s.Parent = I;
					I.Trigger = s;
				}
				else if (line[0] == "FANCONTROL")
				{
					// The holder keeps only the id that the writer took from
					// SystemGlobalFanControlId. No FanControl object is looked up here.
					var s = EBLObjectFactory.Instance.CreateFanControlHolder();
					s.Parent = I;
					s.Id = uint.Parse(line[1]);
					I.Trigger = s;
				}
				else if (line[0] == "FANPHASEFAULT")
				{
					// A line with no name token passes an empty string to the lookup instead of
					// indexing past the end of the array.
					I.Trigger = _Doc.FindFanPhaseFault(line.Length > 1 ? line[1] : string.Empty);
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
				else if (line[0] == "START")
				{
					if (line[1] == "ALARMPOINTS")
					{
						I.Trigger = new AlarmPoint() { Parent = I };
						ReadAlarmPoints(new AlarmPoint[] {
								(AlarmPoint)I.Trigger
							});
					}
					else if (line[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint() { Parent = I };
						ReadPreAlarmPoints(new AlarmPoint[] {
								(AlarmPoint)I.Trigger
							});
					}
					else if (line[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
						ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] {
								(ZoneLineAlarmPoint)I.Trigger
							});
					}
				}

				// The next line is read only after a line has been handled, so the nested reads
				// above must consume their own blocks through their END lines.
				line = NextLine(R);
			}
		}
		/// <summary>
		/// Same loop as ReadInput, with the block ending at END SUPINPUT, and SUP and
		/// SUPERVISIONMODE added.
		/// </summary>
		private void ReadSupervisedInput(System.IO.StreamReader R, BRARINIA.ZENRELIA.Data.Units.SupervisedInput I, bool fAddAlarmPoints)
		{
			bool IX = false;
			uint UX = 0;
			int iValue = 0;
			string S = string.Empty;

			string[] line = NextLine(R);
			// Default interlocking index used when the block has no IX line.
			I.InterlockingIndex = 1023;

			while (line.Length > 0 && !CheckEnd(line, "SUPINPUT"))
			{

				if (line[0] == "ID")
				{
					Assign(ref UX, line);
					I.Id = UX;
				}
				else if (line[0] == "NAME")
				{
					Assign(ref S, line);
					I.Name = S;
				}
				else if (line[0] == "LOGIC")
				{
					Assign(ref IX, line);
					I.Activation = IX;
				}
				else if (line[0] == "TYPE")
				{
					Assign(ref UX, line);
					I.Type = Application.Instance.GetInputType(UX);
				}
				else if (line[0] == "SUP")
				{
					Assign(ref IX, line);
					I.Supervised = IX;
				}
				else if (line[0] == "SUPERVISIONMODE")
				{
					// Enum.Parse takes the member name written by WriteSupervisedInput. An unknown
					// name makes it throw, and that ends the read.
					I.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), line[1]);
				}
				else if (line[0] == "IX")
				{
					Assign(ref iValue, line);
					I.InterlockingIndex = iValue;
				}
				else if (line[0] == "EXTERNALTIMECHANNEL")
				{
					I.Trigger = _Doc.FindTimeChannel(line[1]);
				}
				else if (line[0] == "EXTERNALFAULT")
				{
					I.Trigger = _Doc.FindExternalFault(uint.Parse(line[1]));
					if (I.Trigger != null)
					{
						I.Trigger.Parent = I;
					}
				}
				else if (line[0] == "TECHNICALWARNING")
				{
					I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(line[1]));
					if (I.Trigger != null)
					{
						I.Trigger.Parent = I;
					}
				}
				else if (line[0] == "ACTIVATEDOUTPUT")
				{
					TriggerActivateOutput s = EBLObjectFactory.Instance.CreateTriggerActivateOutput();
					if (line[1] != "0")
					{
						s.OutputEBLAddress = line[1];
					}

					s.Parent = I;
					I.Trigger = s;
				}
				else if (line[0] == "FANCONTROL")
				{
					var s = EBLObjectFactory.Instance.CreateFanControlHolder();
					s.Parent = I;
					s.Id = uint.Parse(line[1]);
					I.Trigger = s;
				}
				else if (line[0] == "FANPHASEFAULT")
				{
					I.Trigger = _Doc.FindFanPhaseFault(line.Length > 1 ? line[1] : string.Empty);
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
				else if (line[0] == "START")
				{
					if (line[1] == "ALARMPOINTS")
					{

						I.Trigger = new AlarmPoint() { Parent = I };
						ReadAlarmPoints(new AlarmPoint[] {
								(AlarmPoint)I.Trigger,
							});

					}
					else if (line[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint() { Parent = I };
						ReadPreAlarmPoints(new AlarmPoint[] {
								(AlarmPoint)I.Trigger,
							});
					}
					else if (line[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
						ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] {
								(ZoneLineAlarmPoint)I.Trigger
							});
					}
				}

				line = NextLine(R);
			}
		}
		/// <summary>
		/// Same loop as ReadInput, with the block ending at END KEYINPUT, and the LATCHED and
		/// AUTOMATICLED flags added. Both flags go through the shared bool IX.
		/// </summary>
		private void ReadKeyInput(System.IO.StreamReader R, BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput I, bool fAddAlarmPoints)
		{
			bool IX = false;
			uint UX = 0;
			int iValue = 0;
			string S = string.Empty;

			string[] line = NextLine(R);
			// Default interlocking index used when the block has no IX line.
			I.InterlockingIndex = 1023;

			while (line.Length > 0 && !CheckEnd(line, "KEYINPUT"))
			{

				if (line[0] == "ID")
				{
					Assign(ref UX, line);
					I.Id = UX;
				}
				else if (line[0] == "NAME")
				{
					Assign(ref S, line);
					I.Name = S;
				}
				else if (line[0] == "LOGIC")
				{
					Assign(ref IX, line);
					I.Activation = IX;
				}
				else if (line[0] == "TYPE")
				{
					Assign(ref UX, line);
					I.Type = Application.Instance.GetInputType(UX);
				}
				else if (line[0] == "LATCHED")
				{
					Assign(ref IX, line);
					I.Lathced = IX;
				}
				else if (line[0] == "AUTOMATICLED")
				{
					Assign(ref IX, line);
					I.AutomaticLED = IX;
				}
				else if (line[0] == "IX")
				{
					Assign(ref iValue, line);
					I.InterlockingIndex = iValue;
				}
				else if (line[0] == "EXTERNALTIMECHANNEL")
				{
					I.Trigger = _Doc.FindTimeChannel(line[1]);
				}
				else if (line[0] == "EXTERNALFAULT")
				{
					I.Trigger = _Doc.FindExternalFault(uint.Parse(line[1]));
					if (I.Trigger != null)
					{
						I.Trigger.Parent = I;
					}
				}
				else if (line[0] == "TECHNICALWARNING")
				{
					I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(line[1]));
					if (I.Trigger != null)
					{
						I.Trigger.Parent = I;
					}
				}
				else if (line[0] == "ACTIVATEDOUTPUT")
				{
					TriggerActivateOutput s = EBLObjectFactory.Instance.CreateTriggerActivateOutput();
					if (line[1] != "0")
					{
						s.OutputEBLAddress = line[1];
					}

					s.Parent = I;
					I.Trigger = s;
				}
				else if (line[0] == "FANCONTROL")
				{
					var s = EBLObjectFactory.Instance.CreateFanControlHolder();
					s.Parent = I;
					s.Id = uint.Parse(line[1]);
					I.Trigger = s;
				}
				else if (line[0] == "FANPHASEFAULT")
				{
					I.Trigger = _Doc.FindFanPhaseFault(line.Length > 1 ? line[1] : string.Empty);
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
				else if (line[0] == "START")
				{
					if (line[1] == "ALARMPOINTS")
					{

						I.Trigger = new AlarmPoint() { Parent = I };
						ReadAlarmPoints(new AlarmPoint[] {
								(AlarmPoint)I.Trigger,

							});

					}
					else if (line[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint() { Parent = I };
						ReadPreAlarmPoints(new AlarmPoint[] {
								(AlarmPoint)I.Trigger,
							});
					}
					else if (line[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
						ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] {
								(ZoneLineAlarmPoint)I.Trigger
							});
					}
				}

				line = NextLine(R);
			}
		}
		/// <summary>
		/// Expects the caller to have consumed START INPUTS. Inputs must already hold one object
		/// per block, in file order, and of the matching class. A SUPINPUT block whose slot holds
		/// another type fails its cast, and more blocks than slots runs past the end of the array.
		/// </summary>
		private void ReadInputs(System.IO.StreamReader R, BRARINIA.ZENRELIA.Data.Units.Input[] Inputs, bool fAddAlarmPoints)
		{
			string[] line = NextLine(R);
			int index = 0;

			// Only lines with at least two tokens are examined, because the block kind is in
			// line[1]. A one-token or empty line ends the loop just as END INPUTS does.
			while (line.Length > 1 && !CheckEnd(line, "INPUTS"))
			{
				// For example, blocks INPUT then SUPINPUT are read into Inputs[0] as a plain input
				// and Inputs[1] as a SupervisedInput. Any other two-token line is skipped without
				// using up a slot.
				if (line[1] == "INPUT")
				{
					ReadInput(R, Inputs[index++], fAddAlarmPoints);
				}
				else if (line[1] == "SUPINPUT")
				{
					ReadSupervisedInput(R, (BRARINIA.ZENRELIA.Data.Units.SupervisedInput)Inputs[index++], fAddAlarmPoints);
				}
				else if (line[1] == "KEYINPUT")
				{
					ReadKeyInput(R, (BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput)Inputs[index++], fAddAlarmPoints);
				}

				line = NextLine(R);
			}
		}
		#endregion

		#region " Helper Functions "
		/// <summary>
		/// Passes the text straight to Compiling.Parser.ToShortCodes and returns its result
		/// unchanged.
		/// </summary>
		private string ToShortCodes(string ce)
		{
			return Compiling.Parser.ToShortCodes(ce);
		}
		#endregion


	}
}
