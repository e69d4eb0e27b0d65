/*
 * Reads and writes the loop, loop unit, IO matrix, expansion board and 9908 sections of a
 * line-based text document, where each section sits between a "START tag" line and an "END tag"
 * line. Every reader is called after its START line has been consumed, pulls lines through
 * NextLine, matches the first token as a key, and stops at a null or empty line or at the END line
 * that CheckEnd recognises. Nested START lines hand control to the matching reader, which consumes
 * up to its own END before the outer loop goes on. Writers emit the same keys, adding one tab of
 * indent per nesting level, so their output can be read back by the matching reader.
 */
using System;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data;
using Debug = BRARINIA.ZENRELIA.Debug;

namespace BRARINIA.ZENRELIA.Data {
	public partial class G3DocumentSerializerV2_4 : IDocumentSerializer {

	/// <summary>
	/// Builds an ASB4479 unit from its block; keys may come in any order, and a key that appears
	/// twice leaves the last value on the unit.
	/// </summary>
	private LoopUnit Read4479() {
			string Name = String.Empty;
			int SoundType = 0;
			uint SU = 0;
			bool LowPower = false;

			ASB4479 l = new ASB4479();
			string[] SV = NextLine();
			
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "4479")) {
				if(SV[0] == "NAME") {
					Assign(ref Name, SV);
					l.Name = Name;
				} else
					if(SV[0] == "ID") {
						Assign(ref SU, SV);
						l.Id = SU;				
				} else 
					if(SV[0] == "HIGHPRIORITYSOUNDTYPE") {
						Assign(ref SoundType, SV);
						l.HighPrioritySoundType = SoundType;
				} else 
					if(SV[0] == "LOWPRIORITYSOUNDTYPE") {
						Assign(ref SoundType, SV);
						l.LowPrioritySoundType = SoundType;
				} else 
					if(SV[0] == "MEDPRIORITYSOUNDTYPE") {
						Assign(ref SoundType, SV);
						l.MediumPrioritySoundType = SoundType;
				} else 
					if(SV[0] == "START") {
						// OUTPUTS entries are read into the collection the unit itself returns, so
						// the unit must already own that collection when it is constructed.
						if(SV[1] == "OUTPUTS") {
							ReadOutputs(l.GetOutputs());
						}
				} else
					if(SV[0] == "HIGHSOUND") {
					// The HIGHSOUND value is stored in LowPowerMode.
					Assign(ref LowPower, SV);
					l.LowPowerMode = LowPower;
				}
				SV = NextLine();
			}

			return l;
		}

		/// <summary>
		/// Builds a generic eight-in eight-out unit; each nested input or output block becomes a
		/// child whose Parent is the unit and which is appended to l.Items in file order.
		/// </summary>
		private LoopUnit ReadGeneric() {
			string Name = String.Empty;
			string TemplateName = String.Empty;
			uint SU = 0;
			
			GenericEightInEightOut l = new GenericEightInEightOut();
			string[] SV = NextLine();
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "GENERIC")) {
				if(SV[0] == "NAME") {
					Assign(ref Name, SV);
					l.Name = Name;
				} else
					if(SV[0] == "ID") {
						// SU serves both ID and SEQUENCENUMBER, and each value is copied to its
						// own property right after it is parsed.
						Assign(ref SU, SV);
						l.Id = SU;				
				} else
					if(SV[0] == "SEQUENCENUMBER") {
						Assign(ref SU, SV);
						l.SequenceNumber = SU;				
				} else
					if(SV[0] == "TEMPLATE") {
						Assign(ref TemplateName, SV);
						l.TemplateName = TemplateName;
				} else
					if(SV[0] == "START") {
						if(SV[1] == "SUPINPUT") {
							SupervisedInput si = new SupervisedInput(); 
							ReadSupervisedInput(si, false);
							si.Parent = l;							
							l.Items.Add(si);
					} else
							if(SV[1] == "INPUT") {
							Input si = new Input(); 
							ReadInput(si, false);
							si.Parent = l;
							l.Items.Add(si);
					} else
						if(SV[1] == "RELAYOUTPUT") {
						RelayOutput ro = new RelayOutput(); 
						ReadOutput(ro);
						ro.Parent = l;
						l.Items.Add(ro);
					} else
						if(SV[1] == "SUPERVISEDVOLTAGEOUTPUT") {
						SupervisedVoltageOutput co = new SupervisedVoltageOutput(); 
						ReadOutput(co);
						co.Parent = l;
						l.Items.Add(co);
						}
				}
				SV = NextLine();
			}

			return l;
		}

		
		/// <summary>
		/// Reads every unit block in a LOOPUNITS section and picks a reader from the tag after
		/// START. The first chain compares against tags built by GetStartEndTag from numeric type
		/// codes, and the second compares fixed strings; a tag that matches neither chain leaves LU
		/// null, so nothing is registered for it.
		/// </summary>
		private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, ILoop theLoop) {
			string[] SV = NextLine();
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "LOOPUNITS")) {
				if(SV[0] == "START") {
					LoopUnit LU = null;
					if (SV[1] == GetStartEndTag(105)) {
						LU = ReadDalrinorKeyLEDUnit(105);
					} else if (SV[1] == GetStartEndTag(106)) {
						LU = ReadDalrinorKeyLEDUnit(106);
					} else if (SV[1] == GetStartEndTag(107)) {
						LU = ReadDalrinorKeyLEDUnit(107);
					} else
						if (SV[1] == GetStartEndTag(108)) {
						LU = ReadDalrinorKeyLEDUnit(108);
					} else
						if (SV[1] == GetStartEndTag(104)) {
						LU = ReadDalrinorIOUnit(104);
					} else
						if (SV[1] == GetStartEndTag(103)) {
						LU = ReadDalrinorIOUnit(103);
					} else
						if (SV[1] == GetStartEndTag(102)) {
							LU = ReadDalrinorIOUnit(102);
					} else
							if (SV[1] == GetStartEndTag(101)) {
							LU = ReadDalrinorIOUnit(101);
					} else if(SV[1] == "GENERIC") {
						LU = ReadGeneric();
					} 
					// This chain is a separate if and not an else branch, so it is checked even
					// after the numeric-tag chain above has assigned LU.
					if(SV[1] == "EXITLIGHT") {
					LU = ReadExitLight();
					} else
						if(SV[1] == "VAD4480") {
						LU = ReadVAD4480();
						} else
							if(SV[1] == "4487") {
							LU = Read4487();
						} else
							if(SV[1] == "4479") {
							LU = Read4479();
						} else
							if(SV[1] == "VAD4482") {
							LU = ReadVAD4482();
						} else if(SV[1] == "SU14471") {
							LU = ReadSU14471();
						} else if(SV[1] == "CODETECTOR") {
							LU = ReadCODetector();
						} else if(SV[1] == "AAFC") {
							LU = ReadAAFC();
						} else if(SV[1] == "OPT4301") {
							LU = ReadOPT4301();
						} else
							if(SV[1] == "AMD4400") {
							LU = ReadAMD4400();
						} else
							if(SV[1] == "AMD4400i") {
							LU = ReadAMD4400i();
						} else
							if(SV[1] == "OPT4401") {
							LU = ReadOPT4401();
						} else
							if(SV[1] == "ADB2330") {
							LU = ReadADB2330();
						} else
							if(SV[1] == "ION2300") {
							LU = ReadION2300();
						} else if(SV[1] == "OPT2304") {
							LU = ReadOPT2304();
						} else 
							if(SV[1] == "AHD3308") {
							LU = ReadAHD3308();
						} else if(SV[1] == "AHD2340_2341") {
							LU = ReadAHD2340_2341();
						} else
							if(SV[1] == "AMD4300") {
							LU = ReadAMD4300();
						} else
							if(SV[1] == "MCP3333") {
							LU = ReadMCP3333();
						} else
							if(SV[1] == "MCP2333") {
							LU = ReadMCP2333();
						} else
							if(SV[1] == "MCP4333") {
							LU = ReadMCP4333();
						} else if(SV[1] == "ZI12821") {
							LU = ReadZI12821();
						} else
							if(SV[1] == "SCI4370") {
							LU = ReadSCI4370();
						} else
							if(SV[1] == "SCI4415") {
							LU = ReadSCI4415();
					} else
							if(SV[1] == "DALRINOR1204") {
							LU = ReadDalrinor1204();
						} else
							if(SV[1] == "EPS3366") {
							LU = ReadEPS3366();
						} else
							if(SV[1] == "EPS4466") {
							LU = ReadEPS4466();
						} else
							if(SV[1] == "SU23364") {
							LU = ReadSU23364();
						} else
							if(SV[1] == "SU24464") {
							LU = ReadSU24464();
						} else 
							if(SV[1] == "ASI3377") {
							LU = ReadASI3377();
						} else
							if(SV[1] == "ASI4477") {
							LU = ReadASI4477();
						} else
							if(SV[1] == "ASB3378") {
							LU = ReadASB3378();
						} else
							if(SV[1] == "ASB3379") {
							LU = ReadASB3379();
						} else
							if(SV[1] == "MIO3361") {
							LU = ReadMIO3361();
						} else
							if(SV[1] == "IO4462") {
							LU = ReadIO4462();
						} else
							if(SV[1] == "MIO4461") {
							LU = ReadMIO4461();
						} else if(SV[1] == "MIO3361FORFANCONTROL") {
							LU = ReadMIO3361ForFanControl();
						} else if(SV[1] == "MIO4461FORFANCONTROL") {
							LU = ReadMIO4461ForFanControl();
						} else if(SV[1] == "AB4380") {
							LU = ReadAddressableBeacon4380();
						} else if(SV[1] == "LI4383") {
							LU = ReadEnhancedLightIndicator4383();
						} else if (SV[1] == "LI4418") {
							LU = ReadLI4418();
						} else if(SV[1] == "4601") {
							LU = Read4601();
						} else if(SV[1] == "4610") {
							LU = Read4610();
						} else if (SV[1] == "ASPECTLAZEER") {
							LU = ReadAspectLazeer();
						} else if (SV[1] == "ASPECTNITROGRIZZLE") {
							LU = ReadAspectNitroGrizzle();
						} else if(SV[1] == "REPEATER4585") {
							// The repeater reader receives the enclosing loop so it can set its
							// own Parent before it reads its inner loop.
							LU = ReadRepeater4585(theLoop);
				}					
				// Units join the model through _Doc.AddSerializing with Parent set to the loop,
				// not by being added to the LoopUnits collection here.
				if(LU != null) {
					LU.Parent = theLoop as EBLObject;
							_Doc.AddSerializing(this, LU);
				}
				
				}
				SV = NextLine();
			}
		}

		/// <summary>
		/// Reads a repeater that carries a whole loop of its own: the nested LOOP block goes
		/// through ReadLoop with the repeater as the loop, so units inside it get the repeater as
		/// their Parent.
		/// </summary>
		private LoopUnit ReadRepeater4585(ILoop loop) {
			string Name = String.Empty;
			uint SU = 0;
			Repeater4585 l = new Repeater4585(_Doc);
			l.Parent = loop as EBLObject;
			string[] SV = NextLine();
			
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "REPEATER4585")) {
				if(SV[0] == "NAME") {
					Assign(ref Name, SV);
					l.Name = Name;
				} else
					if(SV[0] == "ID") {
						Assign(ref SU, SV);
						l.Id = SU;				
				} else
					if(SV[0] == "SEQUENCENUMBER") {
						// The sequence number is parsed into SU, which is not copied to the
						// repeater afterwards.
						Assign(ref SU, SV);
				} else
					if(SV[0] == "START" && SV[1] == "LOOP") {
					ReadLoop(l);
				} 
				SV = NextLine();
			}
		
			return l;
		}

		/// <summary>
		/// Writes one loop, then its units one level deeper. Consumption values are written only
		/// when they differ from 24.5 or are above zero; when a key is missing, ReadLoop leaves
		/// that property at whatever value the loop already holds.
		/// </summary>
		private void WriteLoop(ILoop L, string Indent) {
			WL(Indent + "START LOOP");
			WL(Indent + "\tNAME " + L.Name);
			WL(Indent + "\tID " + L.Id.ToString());
			WL(Indent + "\tDISABLE " + L.DisableAtStartup.ToString());

			if(L.Consumption.CableResistance != 24.5f) {
				WL(Indent + "\tCRESISTANCE " + L.Consumption.CableResistance.ToString());
			}
			if(L.Consumption.CableLengthUpperValue > 0) {
				WL(Indent + "\tCLENGTHUPPER " + L.Consumption.CableLengthUpperValue.ToString());
			}
			if(L.Consumption.CableLengthLowerValue > 0) {
				WL(Indent + "\tCLENGTHLOWER " + L.Consumption.CableLengthLowerValue.ToString());
			}
			if(L.Consumption.FeederLineResistance != 24.5f) {
				WL(Indent + "\tFLINERESISTANCE " + L.Consumption.FeederLineResistance.ToString());
			}
			if(L.Consumption.FeederLineLength > 0) {
				WL(Indent + "\tFLINELENGTH " + L.Consumption.FeederLineLength.ToString());
			}
			if(L.Consumption.NumberOf2218 > 0) {
				WL(Indent + "\tNUMBEROFEXTLEDS " + L.Consumption.NumberOf2218.ToString());
			}

			WriteLoopUnits(L.LoopUnits, Indent + "\t");
			WL(Indent + "END LOOP");
		}

		/// <summary>
		/// Writes the loops in collection order, and ReadLoops depends on that order because it
		/// matches blocks to loops by position.
		/// </summary>
		private void WriteLoops(EBLObjectCollection<Loop> Loops,string Indent) {
			WL(Indent + "START LOOPS");
			foreach(Loop l in Loops) {
				WriteLoop(l,Indent + "\t");
			}
			WL(Indent + "END LOOPS");
		}
		
		/// <summary>
		/// Writes the IO matrix part of a loop as its own IOM block, which holds only name, id and
		/// the boards and is read back by ReadIOM.
		/// </summary>
		private void WriteIOM(ILoop L, string Indent) {
			WL(Indent + "START IOM");
			WL(Indent + "\tNAME " + L.Name);
			WL(Indent + "\tID " + L.Id.ToString());

			WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
			WL(Indent + "END IOM");
		}

		private void WriteIOMS(EBLObjectCollection<Loop> Loops,string Indent) {
			WL(Indent + "START IOMS");
			foreach(Loop l in Loops) {
				WriteIOM(l,Indent + "\t");
			}
			WL(Indent + "END IOMS");
		}

		/// <summary>
		/// Fills an existing loop in place from its block, and ReadLoopUnits reads the nested
		/// units.
		/// </summary>
		private void ReadLoop(ILoop L) {
			string Name = String.Empty;
			uint SU = 0;
			bool	Disable = false;
			float CResistance = 0;
			
			string[] SV = NextLine();
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "LOOP")) {
				if(SV[0] == "NAME") {
					Assign(ref Name, SV);
					L.Name = Name;
				} else
					if(SV[0] == "ID") {
						Assign(ref SU, SV);
						L.Id = SU;				
				} else
					if(SV[0] == "DISABLE") {
						Assign(ref Disable, SV);
						L.DisableAtStartup = Disable;				
				} 
				else if(SV[0] == "CRESISTANCE") {
					Assign(ref CResistance, SV);
					L.Consumption.CableResistance = CResistance;				
				} 
				else if(SV[0] == "CLENGTHUPPER") {
					// CResistance is reused as the float buffer for both cable lengths, and each
					// parsed value is stored at once, so reusing it loses nothing.
					Assign(ref CResistance, SV);
					L.Consumption.CableLengthUpperValue = CResistance;				
				} 
				else if(SV[0] == "CLENGTHLOWER") {
					Assign(ref CResistance, SV);
					L.Consumption.CableLengthLowerValue = CResistance;				
				}
				else if(SV[0] == "FLINERESISTANCE") {
					Assign(ref CResistance, SV);
					L.Consumption.FeederLineResistance = CResistance;				
				} 
				else if(SV[0] == "FLINELENGTH") {
					// FLINELENGTH and NUMBEROFEXTLEDS are parsed as unsigned integers through SU,
					// not as floats.
					Assign(ref SU, SV);
					L.Consumption.FeederLineLength = (uint)SU;				
				} 
				else if(SV[0] == "NUMBEROFEXTLEDS") {
					Assign(ref SU, SV);
					L.Consumption.NumberOf2218 = SU;				
				} 
				else
					if(SV[0] == "START" && SV[1] == "LOOPUNITS") {
					ReadLoopUnits(L.LoopUnits,L);
				} 
			
				SV = NextLine();
			}
		}

		/// <summary>
		/// Handles every line before END LOOPS as the start of the next loop and fills Loops[0],
		/// Loops[1] and so on in turn. Loops must already hold at least as many entries as there
		/// are blocks, or the indexer fails.
		/// </summary>
		private void ReadLoops(EBLObjectCollection<Loop> Loops) {
			int i = 0;
			string[] SV = NextLine();
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "LOOPS")) {
				ReadLoop(Loops[i++]);
				SV = NextLine();
			}
		}

		/// <summary>
		/// Reads the IOM block for a loop that already exists: name, id and the IO matrix boards.
		/// </summary>
		private void ReadIOM(ILoop L) {
			string Name = String.Empty;
			uint SU = 0;
			
			string[] SV = NextLine();
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "IOM")) {
				if(SV[0] == "NAME") {
					Assign(ref Name, SV);
					L.Name = Name;
				} else
					if(SV[0] == "ID") {
						Assign(ref SU, SV);
						L.Id = SU;				
				} else
					if(SV[0] == "START" && SV[1] == "IOMATRIXBOARDS") {
					ReadIOMatrixBoards(L.IOMatrixBoards,L);
				} 

				SV = NextLine();
			}
		}

		/// <summary>
		/// Matches IOM blocks to loops by position, the same way ReadLoops does, so the two
		/// sections have to list loops in the same order.
		/// </summary>
		private void ReadIOMS(EBLObjectCollection<Loop> Loops) {
			int i = 0;
			string[] SV = NextLine();
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "IOMS")) {
				ReadIOM(Loops[i++]);
				SV = NextLine();
			}
		}


		/// <summary>
		/// Builds a detection line from a DETLINE block. A block without a ZONELINEALARMPOINT part
		/// leaves DETAlarmPoint as the constructor set it.
		/// </summary>
		private DETLine ReadDETLine() {
			DETLine d = new DETLine();
			bool SC = false;
			
			string[] SV = NextLine();
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "DETLINE")) {
				if(SV[0] == "TYPE") {
					// Enum.Parse is case-sensitive here and throws ArgumentException when the name
					// is not an eDETLineType member.
					d.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType),SV[1]);
				} else
					if(SV[0] == "ALARMWHENSHORTCIRCUIT") {
					Assign(ref SC, SV);
					d.AlarmWhenShortCircuit = SC;
				} else
					if(SV[0] == "START" && SV[1] == "ZONELINEALARMPOINT") {
					// The alarm point gets its Parent before it is read, so the reader already
					// sees it attached to the line.
					d.DETAlarmPoint = new ZoneLineAlarmPoint { Parent = d };
					ReadZoneLineAlarmPoint(d.DETAlarmPoint);
				} 
				SV = NextLine();
			}
			return d;
		}

		/// <summary>
		/// The alarm point is written only when the line type is not NONE, which matches
		/// ReadDETLine creating one only when that nested block is present.
		/// </summary>
		private void WriteDETLine(DETLine D, string Indent) {
			WL(Indent + "START DETLINE");
			WL(Indent + "\tTYPE " + D.LineType.ToString());
			WL(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
			if(D.LineType != eDETLineType.NONE) {
				WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
			}
			WL(Indent + "END DETLINE");
		}

		/// <summary>
		/// Reads a DET4580 board. DETLINE blocks fill DETLines by position starting at 0, so the
		/// third block read lands in slot 2 and gets Id 2. The array that DETLines holds must have
		/// a slot for each block.
		/// </summary>
		private DET4580 ReadDET4580() {
			DET4580 D = new DET4580("", 0, _CurrentControlUnit);
			string Name = String.Empty;
			uint SU = 0;
			int DL = 0;
			
			string[] SV = NextLine();
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "DET4580")) {
				if(SV[0] == "NAME") {
					Assign(ref Name, SV);
					D.Name = Name;
				} else
					if(SV[0] == "ID") {
						Assign(ref SU, SV);
						D.Id = SU;				
				} else					
				if(SV[0] == "START" && SV[1] == "DETLINE") {
					D.DETLines[DL] = ReadDETLine();
					D.DETLines[DL].Id = (uint)DL;
					D.DETLines[DL].Parent = D;
					// The alarm point's Parent is set to the line it is now stored in.
					if(D.DETLines[DL].DETAlarmPoint != null) {
						D.DETLines[DL].DETAlarmPoint.Parent = D.DETLines[DL];
					}
					DL++;
				} 
				SV = NextLine();
			}

			return D;
		}

		/// <summary>
		/// Writes each entry of DETLines in array order, so reading the output back gives each line
		/// the same slot and an Id equal to its index.
		/// </summary>
		private void WriteDET4580(DET4580 D,string Indent) {
			WL(Indent + "START DET4580");
				WL(Indent + "\tNAME " + D.Name);
				WL(Indent + "\tID " + D.Id.ToString());			
				foreach(DETLine d in D.DETLines) {
					WriteDETLine(d,Indent + "\t");
				}
			WL(Indent + "END DET4580");
		}

		/// <summary>
		/// Reads an RE4581 board; only an OUTPUTS block changes its outputs.
		/// </summary>
		private RE4581 ReadRE4581() {
			RE4581 R = new RE4581("", 0, _CurrentControlUnit);
			string Name = String.Empty;
			uint SU = 0;
			
			string[] SV = NextLine();
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "RE4581")) {
				if(SV[0] == "NAME") {
					Assign(ref Name, SV);
					R.Name = Name;
				} else
					if(SV[0] == "ID") {
						Assign(ref SU, SV);
						R.Id = SU;				
				} else					
				if(SV[0] == "START" && SV[1] == "OUTPUTS") {
					// CreateOutputs runs just before ReadOutputs fills R.Outputs.
					R.CreateOutputs();
					ReadOutputs(R.Outputs);
				}  
				SV = NextLine();
			}
			return R;
		}

		private void WriteRE4581(RE4581 R, string Indent) {
			WL(Indent + "START RE4581");
				WL(Indent + "\tNAME " + R.Name);
				WL(Indent + "\tID " + R.Id.ToString());			
				WriteOutputs(R.Outputs, Indent + "\t");
			WL(Indent + "END RE4581");
		}

		/// <summary>
		/// Reads a GFBP4583 board; inputs and outputs each run their Create call just before their
		/// entries are read.
		/// </summary>
		private GFBP4583 ReadGFBP4583() {
			GFBP4583 R = new GFBP4583("", 0, _CurrentControlUnit);
			string Name = String.Empty;
			uint SU = 0;
			
			string[] SV = NextLine();
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "GFBP4583")) {
				if(SV[0] == "NAME") {
					Assign(ref Name, SV);
					R.Name = Name;
				} else
					if(SV[0] == "ID") {
						Assign(ref SU, SV);
						R.Id = SU;				
				} else					
				if(SV[0] == "START" && SV[1] == "INPUTS") {
					R.CreateInputs();
					// Board inputs are read with the flag set to true, while the 9908 reader
					// passes false.
					ReadInputs(R.Inputs, true);
				} else if(SV[0] == "START" && SV[1] == "OUTPUTS") {
					R.CreateOutputs();
					ReadOutputs(R.Outputs);
				}
				SV = NextLine();
			}
			return R;
		}

		private void WriteGFBP4583(GFBP4583 R, string Indent) {
			WL(Indent + "START GFBP4583");
				WL(Indent + "\tNAME " + R.Name);
				WL(Indent + "\tID " + R.Id.ToString());			
				WriteInputs(R.Inputs, Indent + "\t");
				WriteOutputs(R.Outputs, Indent + "\t");
			WL(Indent + "END GFBP4583");
		}

		/// <summary>
		/// Reads the EXPANSIONBOARDS section, sets the Parent of each recognised board to the
		/// current control unit's board collection, and registers it with the document; unknown
		/// tags add nothing.
		/// </summary>
		private void ReadExpansionBoards() {
			string[] SV = NextLine();
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "EXPANSIONBOARDS")) {
				if(SV[0] == "START") {
					if(SV[1] == "DET4580") {
						EBLObject eo = null;
						eo = ReadDET4580();
						eo.Parent = _CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing(this, eo);
					} else if(SV[1] == "RE4581") {
							EBLObject eo = null;
							eo = ReadRE4581();
						eo.Parent = _CurrentControlUnit.ExpansionBoards;
							_Doc.AddSerializing(this, eo);
					} else if(SV[1] == "GFBP4583") {
							EBLObject eo = null;
							eo = ReadGFBP4583();
						eo.Parent = _CurrentControlUnit.ExpansionBoards;
							_Doc.AddSerializing(this, eo);
					}
				} 
				SV = NextLine();
			}
		}
		/// <summary>
		/// Writes each known board type through its own writer; boards of any other type are left
		/// out of the output.
		/// </summary>
		private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent) {
			WL(Indent + "START EXPANSIONBOARDS");
			foreach(ExpansionBoard eb in Boards) {
				if(eb is DET4580) {
					WriteDET4580(eb as DET4580, Indent + "\t");
				} else if(eb is RE4581) {
					WriteRE4581(eb as RE4581, Indent + "\t");
				} else if(eb is GFBP4583) {
					WriteGFBP4583(eb as GFBP4583, Indent + "\t");
				}
			}
			WL(Indent + "END EXPANSIONBOARDS");
		}
		
		/// <summary>
		/// Writes nothing for a null unit, so empty entries in the collection leave no block; ID
		/// comes before NAME, which makes no difference to Read9908.
		/// </summary>
		private void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent) {
			if(LU != null) {
				WL(Indent + "START 9908");
					WL(Indent + "\tID " + LU.Id.ToString());
					WL(Indent + "\tNAME " + LU.Name);
					WriteOutputs(LU.GetOutputs(),Indent + "\t");
					WriteInputs(LU.GetInputs(),Indent + "\t");
				WL(Indent + "END 9908");
			}
		}

		/// <summary>
		/// Builds a 9908 unit with a null constructor argument; its Parent is assigned later by the
		/// caller.
		/// </summary>
		private EightOutputsEightInputs9908 Read9908() {
			string Name = String.Empty;
			uint SU = 0;
			
			EightOutputsEightInputs9908 LU = new EightOutputsEightInputs9908(null);
			string[] SV = NextLine();
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "9908")) {
				if(SV[0] == "NAME") {
					Assign(ref Name, SV);
					LU.Name = Name;
				} else
					if(SV[0] == "ID") {
						Assign(ref SU, SV);
						LU.Id = SU;				
				} else			
				if(SV[0] == "START") {
					if(SV[1] == "OUTPUTS") {
						ReadOutputs(LU.GetOutputs());
					} else if(SV[1] == "INPUTS") {
						ReadInputs(LU.GetInputs(), false);
					}
				} 
				
				SV = NextLine();
			}
			return LU;
		}
		
		private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent) {
			WL(Indent + "START COLLECTION9908");
			foreach(EightOutputsEightInputs9908 LU in C.Items) {
				Write9908Unit(LU,Indent + "\t");
			}
			WL(Indent + "END COLLECTION9908");
		}

		/// <summary>
		/// Each 9908 block is read, and the new unit is attached by setting its Parent to the
		/// current control unit.
		/// </summary>
		private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C) {
			string[] SV = NextLine();
			while(SV != null && SV.Length > 0 && !CheckEnd(SV, "COLLECTION9908")) {
				if(SV[0] == "START" && SV[1] == "9908") {
					Read9908().Parent = _CurrentControlUnit;	
				} 				
				SV = NextLine();
			}
		}

		/// <summary>
		/// Writes one character for each possible control unit index, '1' if FindControlUnit finds
		/// it and '0' if not. For example, with four possible units where only 0 and 2 exist, the
		/// line reads CONTROLUNITS 1010.
		/// </summary>
		private void WriteExistingControlUnits() {
			W("\tCONTROLUNITS ");
			for(uint i = 0; i < _Doc.Constants.MaxNumberOfControlUnits; i++) {
				if(_Doc.FindControlUnit(i) != null) {
					W('1');
				} else {
					W('0');
				}
			}
			WL();
		}
	}
}
