/*
 * Writes and reads a document's outputs, alarm points, zone-line alarm points, algorithm data and
 * national holidays in a line-based text format, as part of the document serializer. Each object
 * becomes a block opened by START and a type word, filled with one tab-indented KEY value line per
 * property, and closed by END with the same word; lists wrap their items in an outer block of the
 * same shape. The readers take tokenized lines through NextLine, dispatch on the first token, skip
 * unknown keys and stop at the matching END or a line with no tokens. They fill existing objects
 * in place, taking the next array slot for each inner block, so callers must supply arrays already
 * sized and typed to match the order in the file.
 */
using System;
using System.Linq;
using System.Globalization;
using System.IO;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV3_1_EBLCloud : IDocumentSerializer
	{
		/// <summary>
		/// Turns a stored control expression back into text: the Base64 string is decoded to bytes,
		/// the bytes are read as UTF-16 through Encoding.Unicode, and the resulting string is
		/// passed to Parser.FromShortCodes. Invalid Base64 makes Convert.FromBase64String throw,
		/// and nothing here catches it.
		/// </summary>
		private string FromBase64(string base64)
		{
			byte[] data = Convert.FromBase64String(base64);
			return BRARINIA.ZENRELIA.Compiling.Parser.FromShortCodes(System.Text.Encoding.Unicode.GetString(data));
		}

		#region Output

		/// <summary>
		/// Writes one relay output as a RELAYOUTPUT block whose keys match the cases in
		/// ReadOutput(StreamReader, RelayOutput). The control expression goes through ToBase64 so
		/// it occupies a single value token, and FromBase64 reverses that on reading.
		/// </summary>
		private void WriteOutput(RelayOutput R, string Indent)
		{
			WL(Indent + "START RELAYOUTPUT");
			WL(Indent + "\tNAME " + R.Name);
			WL(Indent + "\tID " + R.Id.ToString());
			WL(Indent + "\tLOGIC " + R.Activation.ToString());
			WL(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
			WL(Indent + "\tTYPE " + R.Type.ToString());
			WL(Indent + "\tCONTROLEXPRESSION " + ToBase64(R.ControlExpression));
			// A missing group still produces a GROUP line, with no name after the key.
			if (R.Group != null)
				WL(Indent + "\tGROUP " + R.Group.Name);
			else
				WL(Indent + "\tGROUP ");
			WL(Indent + "\tIX " + R.InterlockingIndex.ToString());
			WL(Indent + "END RELAYOUTPUT");
		}

		/// <summary>
		/// Writes a supervised voltage output with the same common keys as a relay output, followed
		/// by supervision, consumption and limit values.
		/// </summary>
		private void WriteOutput(SupervisedVoltageOutput S, string Indent)
		{
			WL(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
			WL(Indent + "\tNAME " + S.Name);
			WL(Indent + "\tID " + S.Id.ToString());
			WL(Indent + "\tLOGIC " + S.Activation.ToString());
			WL(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
			WL(Indent + "\tTYPE " + S.Type.ToString());
			WL(Indent + "\tCONTROLEXPRESSION " + ToBase64(S.ControlExpression));
			if (S.Group != null)
				WL(Indent + "\tGROUP " + S.Group.Name);
			else
				WL(Indent + "\tGROUP ");
			WL(Indent + "\tIX " + S.InterlockingIndex.ToString());
			WL(Indent + "\tSUPERVISED " + S.Supervised.ToString());
			WL(Indent + "\tSUPERVISIONMODE " + S.SupervisionMode.ToString());
			// Consumption figures live in the parent's Consumption.VoltageOutputs table, indexed
			// by this output's Id; an output with Id 2 under a ControlUnit uses VoltageOutputs[2].
			// Parents of any other type write no consumption lines.
			if(S.Parent is ControlUnit)
			{
				// Values of zero or below are not written, so on reading those table entries keep
				// whatever they already hold.
				if((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
				{
					WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue.ToString());
				}
				if((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
				{
					WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue.ToString());
				}
			}
			else if(S.Parent is GFBP4583)
			{
				if((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
				{
					WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue.ToString());
				}
				if((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
				{
					WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue.ToString());
				}
			}
			WL(Indent + "\tMAXCURRENT " + S.MaxCurrent.ToString());
			WL(Indent + "\tMINVOLTAGE " + S.MinVoltage.ToString());
			WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
		}

		/// <summary>
		/// Outputs that are neither RelayOutput nor SupervisedVoltageOutput produce no block. Each
		/// item is indented one tab deeper than the OUTPUTS lines.
		/// </summary>
		private void WriteOutputs(Output[] Outputs, string Indent)
		{
			WL(Indent + "START OUTPUTS");
			foreach (Output O in Outputs)
			{
				RelayOutput RO = O as RelayOutput;
				if (RO != null)
					WriteOutput(RO, Indent + "\t");
				else
				{
					SupervisedVoltageOutput SO = O as SupervisedVoltageOutput;
					if (SO != null)
						WriteOutput(SO, Indent + "\t");
				}
			}
			WL(Indent + "END OUTPUTS");
		}

		/// <summary>
		/// These overloads read from the serializer's SR reader; the StreamReader overloads below
		/// do the parsing.
		/// </summary>
		private void ReadOutput(RelayOutput R)
		{
			ReadOutput(SR, R);
		}

		private void ReadOutput(SupervisedVoltageOutput SO)
		{
			ReadOutput(SR, SO);
		}

		private void ReadOutputs(Output[] Outputs)
		{
			ReadOutputs(SR, Outputs);
		}

		/// <summary>
		/// Called after the START RELAYOUTPUT line has been consumed. It reads key lines until END
		/// RELAYOUTPUT or an empty token array and sets only the properties whose keys appear.
		/// </summary>
		private void ReadOutput(StreamReader R, RelayOutput RO)
		{
			uint tmp = 0;
			int tmpInt = 0;
			string tmpString = string.Empty;
			string[] data = NextLine(R);
			// The interlocking index is preset to 1023, so an output block without an IX line ends
			// with that value rather than its previous one.
			RO.InterlockingIndex = 1023;

			while (data.Length != 0 && !CheckEnd(data, "RELAYOUTPUT"))
			{
				if (data[0] == "ID")
				{
					Assign(ref tmp, data);
					RO.Id = tmp;
				}
				else if (data[0] == "NAME")
				{
					Assign(ref tmpString, data);
					RO.Name = tmpString;
				}
				else if (data[0] == "LOGIC")
				{
					Assign(ref RO.Activation, data);
				}
				else if (data[0] == "OUTPUTSIGNALPERIOD")
				{
					// The signal period is looked up by name in the document, so the document's
					// signal periods need to be loaded before outputs are read.
					RO.SignalPeriod = _Doc.FindOutputSignalPeriod(data[1]);
				}
				else if (data[0] == "TYPE")
				{
                    Assign(ref RO.Type, data);
				}
				else if (data[0] == "CONTROLEXPRESSION")
				{
					// The raw token is assigned first and then replaced by its decoded form.
					Assign(ref RO.ControlExpression, data);
                    RO.ControlExpression = FromBase64(RO.ControlExpression);
				}
				else if (data[0] == "GROUP")
				{
					// FirstOrDefault sets Group to null when no output group has the name in
					// data[1].
					RO.Group = _Doc.OutputGroups.FirstOrDefault(g => g.Name == data[1]);
				}
				else if (data[0] == "IX")
				{
					Assign(ref tmpInt, data);
					RO.InterlockingIndex = tmpInt;
				}
				data = NextLine(R);
			}
		}

		/// <summary>
		/// Uses the same loop as the relay reader, extended with supervision, consumption and limit
		/// keys.
		/// </summary>
		private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
		{
			uint tmp = 0;
			int tmpInt = 0;
			float tmpFloat = 0;
			string tmpString = string.Empty;
			string[] data = NextLine(R);
			SO.InterlockingIndex = 1023;

			while (data.Length != 0 && !CheckEnd(data, "SUPERVISEDVOLTAGEOUTPUT"))
			{
				if (data[0] == "ID")
				{
					Assign(ref tmp, data);
					SO.Id = tmp;
				}
				else if (data[0] == "NAME")
				{
					Assign(ref tmpString, data);
					SO.Name = tmpString;
				}
				else if (data[0] == "LOGIC")
				{
					Assign(ref SO.Activation, data);
				}
				else if (data[0] == "SUPERVISED")
				{
					Assign(ref SO.Supervised, data);
				}
				else if (data[0] == "SUPERVISIONMODE")
				{
					// Enum.Parse takes the name that the writer produced with ToString and throws
					// on a name that eSupervisionMode does not define.
					SO.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), data[1]);
				}
				else if (data[0] == "OUTPUTSIGNALPERIOD")
				{
					SO.SignalPeriod = _Doc.FindOutputSignalPeriod(data[1]);
				}
				else if (data[0] == "TYPE")
				{
					Assign(ref SO.Type, data);
				}
				else if (data[0] == "CONTROLEXPRESSION")
				{
					Assign(ref SO.ControlExpression, data);
					SO.ControlExpression = FromBase64(SO.ControlExpression);
				}
				else if (data[0] == "GROUP")
				{
					SO.Group = _Doc.OutputGroups.FirstOrDefault(g => g.Name == data[1]);
				}
				else if (data[0] == "IX")
				{
					Assign(ref tmpInt, data);
					SO.InterlockingIndex = tmpInt;
				}
				else if(data[0] == "CONSUMPTIONNORMAL")
				{
					// The consumption entry is chosen by SO.Id, so this relies on ID having been
					// read earlier in the block, which the writer's key order provides; under a
					// parent of another type the value is ignored.
					if(SO.Parent is ControlUnit)
					{
						Assign(ref tmpFloat, data);
						(SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = tmpFloat;
					}
					else if(SO.Parent is GFBP4583)
					{
						Assign(ref tmpFloat, data);
						(SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = tmpFloat;
					}
				}
				else if (data[0] == "CONSUMPTIONALARM")
				{
					if(SO.Parent is ControlUnit)
					{
						Assign(ref tmpFloat, data);
						(SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = tmpFloat;
					}
					else if(SO.Parent is GFBP4583)
					{
						Assign(ref tmpFloat, data);
						(SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = tmpFloat;
					}
				}
				else if (data[0] == "MAXCURRENT")
				{
					// MAXCURRENT and MINVOLTAGE reuse the uint temporary that ID also uses; each
					// key reassigns it before storing.
					Assign(ref tmp, data);
					SO.MaxCurrent = tmp;
				}
				else if (data[0] == "MINVOLTAGE")
				{
					Assign(ref tmp, data);
					SO.MinVoltage = tmp;
				}
				data = NextLine(R);
			}
		}

		/// <summary>
		/// Reads the items of an OUTPUTS block. The second token of each START line picks the
		/// reader, and each block fills the next slot of Outputs, so the array must hold objects
		/// whose types follow the block order in the file; the as cast yields null for a slot of
		/// another type. A line with fewer than two tokens ends the loop, since data[1] is read.
		/// </summary>
		private void ReadOutputs(StreamReader R, Output[] Outputs)
		{
			string[] data = NextLine(R);
			int i = 0;
			while (data.Length > 1 && !CheckEnd(data, "OUTPUTS"))
			{
				if (data[1] == "RELAYOUTPUT")
				{
					ReadOutput(R, (Outputs[i++] as RelayOutput));
				}
				else if (data[1] == "SUPERVISEDVOLTAGEOUTPUT")
				{
					ReadOutput(R, (Outputs[i++] as SupervisedVoltageOutput));
				}

				data = NextLine(R);
			}
		}

		#endregion

		#region AlarmPoint

		/// <summary>
		/// Writes an alarm point as an AP block whose keys are the ones ReadAlarmPoint dispatches
		/// on, including the key held in HausAlarm.
		/// </summary>
		private void WriteAlarmPoint(AlarmPoint AP, string Indent)
		{
			WL(Indent + "START AP");
			WL(Indent + "\tZ " + AP.Zone.ToString());
			WL(Indent + "\tA " + AP.Address.ToString());
			// Time channels are written through WriteEBLObject with the key as prefix and are read
			// back with AssignTimeChannel.
			WriteEBLObject(Indent + "\tAATC ", AP.AlertAnnunciationTimeChannel);
			WriteEBLObject(Indent + "\tDISTC ", AP.DisableTimeChannel);
			WriteEBLObject(Indent + "\tTWODEPTC ", AP.TwoUnitDependentTimeChannel);
			WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString());
			WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
			WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
			WL(Indent + "\tSRC " + AP.AlarmSource.ToString());
			WL(Indent + "\tNUMAP " + AP.NumberOfAlarmPoints.ToString());
			WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "\tFDC " + AP.UsedForFireDoorClosing.ToString());

			WL(Indent + "END AP");
		}

		/// <summary>
		/// APS and PREAPS lists use the same AP item blocks and differ only in their outer key,
		/// which decides whether ReadAlarmPoints or ReadPreAlarmPoints reads them.
		/// </summary>
		private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
		{
			WL(Indent + "START APS");
			foreach (AlarmPoint a in AP)
			{
				WriteAlarmPoint(a, Indent + "\t");
			}
			WL(Indent + "END APS");
		}

		private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
		{
			WL(Indent + "START PREAPS");
			foreach (AlarmPoint a in AP)
			{
				WriteAlarmPoint(a, Indent + "\t");
			}
			WL(Indent + "END PREAPS");
		}

		/// <summary>
		/// Reads one AP block through the parameterless NextLine and stops at END AP, a null line
		/// or an empty token array. Properties whose keys are absent are left untouched.
		/// </summary>
		private void ReadAlarmPoint(AlarmPoint AP)
		{
			uint TmpInt = 0;
			string TmpString = string.Empty;
			bool TmpBool = false;
			EBLObject TmpEBLObj = null;
			string[] data = NextLine();

			while (data != null &&
				data.Length != 0 &&
				!CheckEnd(data, "AP"))
			{
				if (data[0] == "Z")
				{
					Assign(ref TmpInt, data);
					AP.Zone = TmpInt;
				}
				else if (data[0] == "A")
				{
					Assign(ref TmpInt, data);
					AP.Address = TmpInt;
				}
				else if (data[0] == "AATC")
				{
					// The single TmpEBLObj temporary is passed to each AssignTimeChannel call, and
					// its current value is then stored in the matching property.
					AssignTimeChannel(ref TmpEBLObj, data);
					AP.AlertAnnunciationTimeChannel = TmpEBLObj;
				}
				else if (data[0] == "DISTC")
				{
					AssignTimeChannel(ref TmpEBLObj, data);
					AP.DisableTimeChannel = TmpEBLObj;
				}
				else if (data[0] == "TWODEPTC")
				{
					AssignTimeChannel(ref TmpEBLObj, data);
					AP.TwoUnitDependentTimeChannel = TmpEBLObj;
				}
				else if (data[0] == HausAlarm)
				{
					Assign(ref TmpBool, data);
					AP.HausAlarm = TmpBool;
				}
				else if (data[0] == "DELAYED")
				{
					Assign(ref TmpBool, data);
					AP.Delayed = TmpBool;
				}
				else if (data[0] == "QUIET")
				{
					Assign(ref TmpBool, data);
					AP.QuietAlarm = TmpBool;
				}
                else if (data[0] == "FDC")
                {
                    Assign(ref TmpBool, data);
                    AP.UsedForFireDoorClosing = TmpBool;
                }
                else if (data[0] == "NUMAP")
				{
					Assign(ref TmpInt, data);
					AP.NumberOfAlarmPoints = TmpInt;
				}
				else if (data[0] == "TEXT")
				{
					Assign(ref TmpString, data);
					AP.FreeText = TmpString;
				}
				else if (data[0] == "SRC")
				{
					// SRC is parsed by name into eAlarmSource; a name the enum does not define
					// makes Enum.Parse throw.
					AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), data[1]);
				}
                data = NextLine();
			}
        }

        /// <summary>
        /// Fills APList in order, one slot for each START AP line, and ignores other lines. Once
        /// the last slot is filled the loop ends without reading END APS, leaving that line for the
        /// next NextLine call; AP blocks beyond the number of slots are not read here.
        /// </summary>
        private void ReadAlarmPoints(AlarmPoint[] APList)
		{
			int i = 0;
			string[] data = NextLine();

			while (i < APList.Length &&
				data != null &&
				data.Length != 0 &&
				!CheckEnd(data, "APS"))
			{
				if (data[0] == "START" &&
					data[1] == "AP")
				{
					ReadAlarmPoint(APList[i++]);
				}

                data = NextLine();
			}
		}

		/// <summary>
		/// Works like ReadAlarmPoints but ends on END PREAPS.
		/// </summary>
		private void ReadPreAlarmPoints(AlarmPoint[] APList)
		{
			int i = 0;
			string[] data = NextLine();

			while (i < APList.Length &&
				data != null &&
				data.Length != 0 &&
				!CheckEnd(data, "PREAPS"))
			{
				if (data[0] == "START" &&
					data[1] == "AP")
				{
					ReadAlarmPoint(APList[i++]);
				}

                data = NextLine();
			}
		}

		#endregion

		#region ZoneLineAlarmPoint

		/// <summary>
		/// ZAP blocks carry the alarm point keys plus DEPZONE for the dependent zone, and no FDC
		/// line.
		/// </summary>
		private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
		{
			WL(Indent + "START ZAP");
			WL(Indent + "\tZ " + AP.Zone.ToString());
			WL(Indent + "\tA " + AP.Address.ToString());
			WriteEBLObject(Indent + "\tAATC ", AP.AlertAnnunciationTimeChannel);
			WriteEBLObject(Indent + "\tDISTC ", AP.DisableTimeChannel);
			WriteEBLObject(Indent + "\tTWODEPTC ", AP.TwoUnitDependentTimeChannel);
			WL(Indent + "\tDEPZONE " + AP.DependentZone.ToString());
			WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString());
			WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
			WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
			WL(Indent + "\tSRC " + AP.AlarmSource.ToString());
			WL(Indent + "\tNUMAP " + AP.NumberOfAlarmPoints.ToString());
			WL(Indent + "\tTEXT " + AP.FreeText);

			WL(Indent + "END ZAP");
		}

		private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
		{
			WL(Indent + "START ZAPS");
			foreach (ZoneLineAlarmPoint a in AP)
			{
				WriteZoneLineAlarmPoint(a, Indent + "\t");
			}
			WL(Indent + "END ZAPS");
		}

		/// <summary>
		/// Mirrors ReadAlarmPoint for ZAP blocks and adds the DEPZONE key.
		/// </summary>
		private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
		{
			uint TmpInt = 0;
			string TmpString = string.Empty;
			bool TmpBool = false;
			EBLObject TmpEBLObj = null;
			string[] data = NextLine();

			while (data != null &&
				data.Length != 0 &&
				!CheckEnd(data, "ZAP"))
			{
				if (data[0] == "Z")
				{
					Assign(ref TmpInt, data);
					AP.Zone = TmpInt;
				}
				else if (data[0] == "A")
				{
					Assign(ref TmpInt, data);
					AP.Address = TmpInt;
				}
				else if (data[0] == "AATC")
				{
					AssignTimeChannel(ref TmpEBLObj, data);
					AP.AlertAnnunciationTimeChannel = TmpEBLObj;
				}
				else if (data[0] == "DISTC")
				{
					AssignTimeChannel(ref TmpEBLObj, data);
					AP.DisableTimeChannel = TmpEBLObj;
				}
				else if (data[0] == "TWODEPTC")
				{
					AssignTimeChannel(ref TmpEBLObj, data);
					AP.TwoUnitDependentTimeChannel = TmpEBLObj;
				}
				else if (data[0] == "DEPZONE")
				{
					Assign(ref TmpInt, data);
					AP.DependentZone = TmpInt;
				}
				else if (data[0] == HausAlarm)
				{
					Assign(ref TmpBool, data);
					AP.HausAlarm = TmpBool;
				}
				else if (data[0] == "DELAYED")
				{
					Assign(ref TmpBool, data);
					AP.Delayed = TmpBool;
				}
				else if (data[0] == "QUIET")
				{
					Assign(ref TmpBool, data);
					AP.QuietAlarm = TmpBool;
				}
				else if (data[0] == "SRC")
				{
					AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), data[1]);
				}
				else if (data[0] == "NUMAP")
				{
					Assign(ref TmpInt, data);
					AP.NumberOfAlarmPoints = TmpInt;
				}
				else if (data[0] == "TEXT")
				{
					Assign(ref TmpString, data);
					AP.FreeText = TmpString;
				}
				data = NextLine();
			}
		}

		/// <summary>
		/// Fills APList slot by slot from START ZAP lines and stops in the same way once every slot
		/// is used.
		/// </summary>
		private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
		{
			int i = 0;
			string[] data = NextLine();

			while (i < APList.Length &&
				data != null &&
				data.Length != 0 &&
				!CheckEnd(data, "ZAPS"))
			{
				if (data[0] == "START" &&
					data[1] == "ZAP")
				{
					ReadZoneLineAlarmPoint(APList[i++]);
				}

				data = NextLine();
			}
		}

		#endregion

		#region AlgorithmData

		/// <summary>
		/// REGALG, ALTALG and ALTALGTC are written by name, so all three objects have to be
		/// non-null. LEARNING is added only for AdvancedAlgorithmData.
		/// </summary>
		private void WriteAlgorithmData(AlgorithmData AD, string Indent)
		{
			WL(Indent + "START ALGDAT");

			WL(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
			WL(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
			WL(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);

			if (AD is AdvancedAlgorithmData)
			{
				WL(Indent + "\tLEARNING " + ((AdvancedAlgorithmData)AD).LearningMode.ToString());
			}
			WL(Indent + "END ALGDAT");
		}

		/// <summary>
		/// AlgorithmType and LoopUnitType are handed unchanged to AssignAlgorithm for each
		/// algorithm line.
		/// </summary>
		private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
		{
			string[] data = NextLine();

			while (data != null &&
				data.Length != 0 &&
				!CheckEnd(data, "ALGDAT"))
			{
				if (data[0] == "REGALG")
				{
					AssignAlgorithm(ref AD.RegularAlgorithm, data, AlgorithmType, LoopUnitType);
				}
				else if (data[0] == "ALTALG")
				{
					AssignAlgorithm(ref AD.AlternativeAlgorithm, data, AlgorithmType, LoopUnitType);
				}
				else if (data[0] == "ALTALGTC")
				{
					AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, data);
				}
				else if (data[0] == "LEARNING")
				{
					// The cast requires AD to be AdvancedAlgorithmData; WriteAlgorithmData writes
					// LEARNING only in that case.
					Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, data);
				}
				data = NextLine();
			}
		}

		/// <summary>
		/// Items are indented by putting a tab in front of Indent, which gives the same depth as
		/// appending one.
		/// </summary>
		private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
		{
			WL(Indent + "START ALGORITHMDATALIST");

			foreach (AlgorithmData current in ADList)
			{
				WriteAlgorithmData(current, "\t" + Indent);
			}

			WL(Indent + "END ALGORITHMDATALIST");
		}

		/// <summary>
		/// Each START ALGDAT block fills the next AD slot, and every slot gets the same
		/// AlgorithmType and LoopUnitType.
		/// </summary>
		private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
		{
			string[] data = NextLine();
			int i = 0;

			while (data != null &&
				data.Length > 1 &&
				!CheckEnd(data, "ALGORITHMDATALIST"))
			{
				if (data[0] == "START" &&
					data[1] == "ALGDAT")
				{
					ReadAlgorithmData(AD[i++], AlgorithmType, LoopUnitType);
				}

				data = NextLine();
			}
		}

		/// <summary>
		/// Reads a two-slot list where each slot gets its own algorithm type and the loop unit type
		/// is always 4u. The first ALGDAT block fills AD[0] with type 2u when Functionality is 2u
		/// and 0u otherwise. Every later block goes to AD[1] with 2u or 1u, because i stays 1 after
		/// the first block. With Functionality 3u, for example, block one is read with 0u and block
		/// two with 1u.
		/// </summary>
		private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
		{
			string[] data = NextLine();
			int i = 0;
			while (data != null &&
				data.Length > 1 &&
				!CheckEnd(data, "ALGORITHMDATALIST"))
			{
				if (data[0] == "START" &&
					data[1] == "ALGDAT")
				{
					if (i == 0)
					{
						if (Functionality == 2u)
						{
							ReadAlgorithmData(AD[0], 2u, 4u);
						}
						else
						{
							ReadAlgorithmData(AD[0], 0u, 4u);
						}
						i = 1;
					}
					else if (i == 1)
					{
						if (Functionality == 2u)
						{
							ReadAlgorithmData(AD[1], 2u, 4u);
						}
						else
						{
							ReadAlgorithmData(AD[1], 1u, 4u);
						}
					}
				}

				data = NextLine();
			}
		}

		#endregion

		#region NationalHolidays
		/// <summary>
		/// The date is written in invariant yyyy-MM-dd form, matching the ParseExact pattern in
		/// ReadNationalHoliday, so the text does not depend on the current culture. No NAME line is
		/// written.
		/// </summary>
		private void WriteNationalHoliday(NationalHoliday NH, string Indent)
		{
			WL(Indent + "START NATIONALHOLIDAY");
			WL(Indent + "\tID " + NH.Id.ToString());
			WL(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			WL(Indent + "\tRECURRING " + NH.Recurring.ToString());
			WL(Indent + "\tCOMMENT " + NH.Comment);
			WL(Indent + "END NATIONALHOLIDAY");
		}
		/// <summary>
		/// Writes every holiday in _Doc.NationalHolidays inside a top-level NATIONALHOLIDAYS block,
		/// with each item indented one tab.
		/// </summary>
		private void WriteNationalHolidays()
		{
			WL("START NATIONALHOLIDAYS");
			foreach (NationalHoliday holiday in _Doc.NationalHolidays)
			{
				WriteNationalHoliday(holiday, "\t");
			}
			WL("END NATIONALHOLIDAYS");
		}

		/// <summary>
		/// NH is passed by ref, so the assignments reach the caller's variable even if
		/// NationalHoliday is a value type. Reading stops at END NATIONALHOLIDAY or an empty token
		/// array.
		/// </summary>
		private void ReadNationalHoliday(ref NationalHoliday NH)
		{
			uint TmpInt = 0;
			string TmpString = string.Empty;
			bool TmpBool = false;
			string[] data = NextLine();

			while (data.Length != 0 && !CheckEnd(data, "NATIONALHOLIDAY"))
			{
				if (data[0] == "ID")
				{
					Assign(ref TmpInt, data);
					NH.Id = TmpInt;
				}
				else if (data[0] == "NAME")
				{
					Assign(ref TmpString, data);
					NH.Name = TmpString;
				}
				else if (data[0] == "DATE")
				{
					// A DATE line without a value leaves Date unchanged.
					if(data.Length > 1)
					{
						try
						{
                            NH.Date = DateTime.ParseExact(data[1], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
						}
						catch(FormatException e)
						{
                            // On a malformed date the holiday gets the current date and the
                            // exception text as its comment. The writer puts COMMENT after DATE,
                            // so a COMMENT line later in the same block then replaces that text.
                            NH.Date = DateTime.Now;
							NH.Comment = e.Message + ". Date has been set to current date";
						}
					}
				}
				else if (data[0] == "RECURRING")
				{
					Assign(ref TmpBool, data);
					NH.Recurring = TmpBool;
				}
				else if (data[0] == "COMMENT")
				{
					Assign(ref TmpString, data);
					NH.Comment = TmpString;
				}
				data = NextLine();
			}
		}
		#endregion
	}
}
