/*
 * Builds detector, call-point, power-supply and interface loop units from a line-based, tokenized
 * text stream. Each Read method creates a fresh unit, then pulls token arrays from NextLine. It
 * stops at end of input, at an empty line, or when CheckEnd matches the unit's own tag, and
 * dispatches on the first token; keywords it does not recognize are skipped. Values go through the
 * shared Assign overloads into reused temporaries. Nested START sections are handed to
 * ReadAlarmPoints, ReadAlgorithmDataList, ReadOutputs or ReadInputs, which consume their own
 * lines, so the outer loop resumes after the section. Because the first NextLine call already
 * reads a property line, each method expects the reader to sit just past the line that opens the
 * unit's block.
 */
using System;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Data.Units;
using Dalrinor = BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Types;
namespace BRARINIA.ZENRELIA.Data
{
	/// <summary>
	/// Serializer to read a document from the EBL Cloud exit format.
	/// </summary>
	public partial class G3DocumentSerializerV3_1_EBLCloud:IDocumentSerializer
	{
		/// <summary>
		/// Reads an OPT4401i block. Keywords are compared by exact, case-sensitive string equality,
		/// so "name" would not match NAME and would be ignored. The unit is returned even if the
		/// stream ends before the end marker, so a truncated block yields a partly filled unit
		/// rather than an error.
		/// </summary>
		private LoopUnit ReadOPT4401i()
		{
			// Temporaries are reused across keywords: uTemp receives both ID and SEQUENCENUMBER
			// before each value is copied onto the unit.
			string strTemp = string.Empty;
			uint uTemp = 0;

			OPT4401i unit = new OPT4401i();
			for(string[] tokens=NextLine(); tokens!=null && tokens.Length!=0 && !CheckEnd(tokens,"OPT4401i"); tokens=NextLine())
			{
				if(tokens[0]=="NAME")
				{
					Assign(ref strTemp,tokens);
					unit.Name=strTemp;
				}
				else if(tokens[0]=="ID")
				{
					Assign(ref uTemp,tokens);
					unit.Id=uTemp;
				}
				else if(tokens[0]=="SEQUENCENUMBER")
				{
					Assign(ref uTemp,tokens);
					unit.SequenceNumber=uTemp;
				}
				else if(tokens[0]=="SERIAL")
				{
					Assign(ref strTemp,tokens);
					// The serial is restored in place on the unit's existing serial-number object
					// from its saved string form, rather than by assigning a new object.
					unit.SerialNumber.FromSaveString(strTemp);
				}
				else if(tokens[0]=="START")
				{
					// A START line must carry a second token naming the section; only APS and
					// ALGORITHMDATALIST are handled here, and any other section name falls
					// through.
					if(tokens[1]=="APS")
					{
						// ReadAlarmPoints fills the unit's alarm-point collection. The Parent
						// back-reference is set afterwards, so every point in the collection,
						// including those just added by the section, refers to this unit.
						ReadAlarmPoints(unit.GetAlarmPoints());
						foreach(AlarmPoint ap in unit.GetAlarmPoints())
						{
							ap.Parent=unit;
						}
					}
					else if(tokens[1]=="ALGORITHMDATALIST")
					{
						// The unit's single AlgorithmData is wrapped in a one-element array so it
						// can use the shared list reader. The two integers differ by unit type: 4
						// and 112 here, 3 and 75 for ION2300, 3 and 76 for OPT2304, 1 and 3 for
						// AHD3308.
						ReadAlgorithmDataList(new AlgorithmData[]{unit.AlgorithmData},4,112);
					}
				}
			}

			return unit;
		}
		/// <summary>
		/// Reads an ADB2330 block: name, id, alarm points and the EXTLED flag. It has no
		/// algorithm-data section.
		/// </summary>
		private LoopUnit ReadADB2330()
		{
			string strTemp = string.Empty;
			uint uTemp = 0;
			bool bTemp = false;

			ADB2330 unit = new ADB2330();
			for(string[] tokens=NextLine(); tokens!=null && tokens.Length!=0 && !CheckEnd(tokens,"ADB2330"); tokens=NextLine())
			{
				if(tokens[0]=="NAME")
				{
					Assign(ref strTemp,tokens);
					unit.Name=strTemp;
				}
				else if(tokens[0]=="ID")
				{
					Assign(ref uTemp,tokens);
					unit.Id=uTemp;
				}
				else if(tokens[0]=="START")
				{
					if(tokens[1]=="APS")
					{
						ReadAlarmPoints(unit.GetAlarmPoints());
						foreach(AlarmPoint ap in unit.GetAlarmPoints())
						{
							ap.Parent=unit;
						}
					}
				}
				else if(tokens[0]=="EXTLED")
				{
					// EXTLED is read as a boolean through the bool overload of Assign and copied
					// to UseExternalLine.
					Assign(ref bTemp,tokens);
					unit.UseExternalLine=bTemp;
				}

			}
			return unit;
		}
		/// <summary>
		/// Reads an ION2300 block. It follows the same pattern as the OPT detectors, with its own
		/// pair of algorithm-list integers.
		/// </summary>
		private LoopUnit ReadION2300()
		{
			string strTemp = string.Empty;
			uint uTemp=0;

			ION2300 unit = new ION2300();
			for(string[] tokens=NextLine(); tokens!=null && tokens.Length!=0 && !CheckEnd(tokens,"ION2300"); tokens=NextLine())
			{
				if(tokens[0]=="NAME")
				{
					Assign(ref strTemp,tokens);
					unit.Name=strTemp;
				}
				else if(tokens[0]=="ID")
				{
					Assign(ref uTemp,tokens);
					unit.Id=uTemp;
				}
				else if(tokens[0]=="START")
				{
					if(tokens[1]=="APS")
					{
						ReadAlarmPoints(unit.GetAlarmPoints());
						foreach(AlarmPoint ap in unit.GetAlarmPoints())
						{
							ap.Parent=unit;
						}
					}
					else if(tokens[1]=="ALGORITHMDATALIST")
					{
						ReadAlgorithmDataList(new AlgorithmData[]{unit.AlgorithmData},3,75);
					}
				}

			}
			return unit;
		}
		/// <summary>
		/// Reads an OPT2304 block. It differs from ION2300 only in its end tag, unit type and the
		/// second algorithm-list integer.
		/// </summary>
		private LoopUnit ReadOPT2304()
		{
			string strTemp = string.Empty;
			uint uTemp=0;

			OPT2304 unit = new OPT2304();
			for(string[] tokens=NextLine(); tokens!=null && tokens.Length!=0 && !CheckEnd(tokens,"OPT2304"); tokens=NextLine())
			{
				if(tokens[0]=="NAME")
				{
					Assign(ref strTemp,tokens);
					unit.Name=strTemp;
				}
				else if(tokens[0]=="ID")
				{
					Assign(ref uTemp,tokens);
					unit.Id=uTemp;
				}
				else if(tokens[0]=="START")
				{
					if(tokens[1]=="APS")
					{
						ReadAlarmPoints(unit.GetAlarmPoints());
						foreach(AlarmPoint ap in unit.GetAlarmPoints())
						{
							ap.Parent=unit;
						}
					}
					else if(tokens[1]=="ALGORITHMDATALIST")
					{
						ReadAlgorithmDataList(new AlgorithmData[]{unit.AlgorithmData},3,76);
					}
				}

			}
			return unit;
		}
		/// <summary>
		/// Reads an AHD3308 block with alarm points and one algorithm-data entry.
		/// </summary>
		private LoopUnit ReadAHD3308()
		{
			string strTemp = string.Empty;
			uint uTemp = 0;

			AHD3308 unit = new AHD3308();
			for(string[] tokens=NextLine(); tokens!=null && tokens.Length!=0 && !CheckEnd(tokens,"AHD3308"); tokens=NextLine())
			{
				if(tokens[0]=="NAME")
				{
					Assign(ref strTemp,tokens);
					unit.Name=strTemp;
				}
				else if(tokens[0]=="ID")
				{
					Assign(ref uTemp,tokens);
					unit.Id=uTemp;
				}
				else if(tokens[0]=="START")
				{
					if(tokens[1]=="APS")
					{
						ReadAlarmPoints(unit.GetAlarmPoints());
						foreach(AlarmPoint ap in unit.GetAlarmPoints())
						{
							ap.Parent=unit;
						}
					}
					else if(tokens[1]=="ALGORITHMDATALIST")
					{
						ReadAlgorithmDataList(new AlgorithmData[]{unit.AlgorithmData},1,3);
					}
				}

			}
			return unit;
		}
		/// <summary>
		/// Reads an AHD2340_2341 block. Only name, id and alarm points are taken; a START line
		/// naming any section other than APS is not handled.
		/// </summary>
		private LoopUnit ReadAHD2340_2341()
		{
			string strTemp = string.Empty;
			uint uTemp = 0;

			AHD2340_2341 unit = new AHD2340_2341();
			for(string[] tokens=NextLine(); tokens!=null && tokens.Length!=0 && !CheckEnd(tokens,"AHD2340_2341"); tokens=NextLine())
			{
				if(tokens[0]=="NAME")
				{
					Assign(ref strTemp,tokens);
					unit.Name=strTemp;
				}
				else if(tokens[0]=="ID")
				{
					Assign(ref uTemp,tokens);
					unit.Id=uTemp;
				}
				else if(tokens[0]=="START")
				{
					if(tokens[1]=="APS")
					{
						ReadAlarmPoints(unit.GetAlarmPoints());
						foreach(AlarmPoint ap in unit.GetAlarmPoints())
						{
							ap.Parent=unit;
						}
					}
				}

			}
			return unit;
		}
		/// <summary>
		/// Reads an alarm acknowledge facility control block, whose end tag is AAFC. It adds a
		/// type, a zone and a fixed table of zone/address pairs to the name and id.
		/// </summary>
		private LoopUnit ReadAAFC()
		{
			string strTemp = string.Empty;
			uint uTemp = 0;

			AlarmAcknowledgeFacilityControl unit=new AlarmAcknowledgeFacilityControl();
			for(string[] tokens=NextLine(); tokens!=null && tokens.Length!=0 && !CheckEnd(tokens,"AAFC"); tokens=NextLine())
			{
				if(tokens[0]=="NAME")
				{
					Assign(ref strTemp,tokens);
					unit.Name=strTemp;
				}
				else if(tokens[0]=="ID")
				{
					Assign(ref uTemp,tokens);
					unit.Id=uTemp;
				}
				else if(tokens[0]=="TYPE")
				{
					// TYPE is converted by name with Enum.Parse, which is case-sensitive here. A
					// name that is not an eAAFCType member throws ArgumentException, so an unknown
					// type aborts the whole read.
					unit.AAFCType=(eAAFCType)Enum.Parse(typeof(eAAFCType),tokens[1]);
				}
				else if(tokens[0]=="AAFZONE")
				{
					// uTemp is reused here after ID; the value is copied out before the next
					// keyword can overwrite it.
					Assign(ref uTemp,tokens);
					unit.AAFCZone=uTemp;
				}
				else if(tokens[0]=="START" && tokens[1]=="ZONEADDRESSES")
				{
					// The section is read by position with no keyword check: exactly ten lines
					// follow, alternating zone then address, and the first token of each is parsed
					// with uint.Parse. For i = 2, the fifth and sixth lines fill
					// ZoneAddresses[2].Zone and .Address. A non-numeric or negative value throws
					// FormatException or OverflowException. ZoneAddresses must have at least five
					// entries.
					for(int i=0; i<5; ++i)
					{
						// The loop variable tokens of the outer for is overwritten here, so the
						// outer loop's next NextLine continues after the tenth value line.
						tokens=NextLine();
						unit.ZoneAddresses[i].Zone=uint.Parse(tokens[0]);
						tokens=NextLine();
						unit.ZoneAddresses[i].Address=uint.Parse(tokens[0]);
					}
				}
			}
			return unit;
		}
		/// <summary>
		/// Reads the wireless variant, whose end tag is WAAFC. It is the same as ReadAAFC but has
		/// no TYPE keyword; its zone-address table is read by the same fixed five-pair layout.
		/// </summary>
		private LoopUnit ReadWirelessAAFC()
		{
			string strTemp = string.Empty;
			uint uTemp = 0;

			WirelessAlarmAcknowledgeFacilityControl unit=new WirelessAlarmAcknowledgeFacilityControl();
			for(string[] tokens=NextLine(); tokens!=null && tokens.Length!=0 && !CheckEnd(tokens,"WAAFC"); tokens=NextLine())
			{
				if(tokens[0]=="NAME")
				{
					Assign(ref strTemp,tokens);
					unit.Name=strTemp;
				}
				else if(tokens[0]=="ID")
				{
					Assign(ref uTemp,tokens);
					unit.Id=uTemp;
				}
				else if(tokens[0]=="AAFZONE")
				{
					Assign(ref uTemp,tokens);
					unit.AAFCZone=uTemp;
				}
				else if(tokens[0]=="START" && tokens[1]=="ZONEADDRESSES")
				{
					for(int i=0; i<5; ++i)
					{
						tokens=NextLine();
						unit.ZoneAddresses[i].Zone=uint.Parse(tokens[0]);
						tokens=NextLine();
						unit.ZoneAddresses[i].Address=uint.Parse(tokens[0]);
					}
				}
			}
			return unit;
		}
		/// <summary>
		/// Reads an AMD4300 multi-sensor block. Its algorithm data is split into smoke and heat
		/// entries.
		/// </summary>
		private LoopUnit ReadAMD4300()
		{
			string strTemp = string.Empty;
			uint uTemp = 0;

			AMD4300 unit = new AMD4300();
			for(string[] tokens=NextLine(); tokens!=null && tokens.Length!=0 && !CheckEnd(tokens,"AMD4300"); tokens=NextLine())
			{
				if(tokens[0]=="NAME")
				{
					Assign(ref strTemp,tokens);
					unit.Name=strTemp;
				}
				else if(tokens[0]=="ID")
				{
					Assign(ref uTemp,tokens);
					unit.Id=uTemp;
				}
				else if(tokens[0]=="FUNCTIONALITY")
				{
					// FUNCTIONALITY is assigned straight into the unit's field by reference. It
					// must come before the ALGORITHMDATALIST section, because its current value is
					// passed to the multi-sensor reader when that section starts; if the section
					// came first, the field's initial value would be used.
					Assign(ref unit.Functionality,tokens);
				}
				else if(tokens[0]=="START")
				{
					if(tokens[1]=="APS")
					{
						ReadAlarmPoints(unit.GetAlarmPoints());
						foreach(AlarmPoint ap in unit.GetAlarmPoints())
						{
							ap.Parent=unit;
						}
					}
					else if(tokens[1]=="ALGORITHMDATALIST")
					{
						// The array order matters: smoke data first, then heat data, as the
						// multi-sensor reader receives them.
						ReadAlgorithmDataListForMultiSensor(new AlgorithmData[]{unit.SmokeAlgorithmData,unit.HeatAlgorithmData},unit.Functionality);
					}
				}
			}
			return unit;
		}
        /// <summary>
        /// Reads an MCP3333 call-point block. START is matched together with APS in one condition,
        /// so other sections are not entered.
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            string strTemp = string.Empty;
            uint uTemp = 0;

            MCP3333 unit = new MCP3333();
            for (string[] tokens = NextLine(); tokens != null && tokens.Length != 0 && !CheckEnd(tokens, "MCP3333"); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref strTemp, tokens);
                    unit.Name = strTemp;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref uTemp, tokens);
                    unit.Id = uTemp;
                }
                else if (tokens[0] == "START" && tokens[1] == "APS")
                {
                    ReadAlarmPoints(unit.GetAlarmPoints());
                    foreach (AlarmPoint ap in unit.GetAlarmPoints())
                    {
                        ap.Parent = unit;
                        // Every alarm point read for this unit is bound to the first internal time
                        // channel of _Doc. This overwrites any channel set while reading the
                        // section, and it requires _Doc to be set with at least one internal time
                        // channel, or indexing throws.
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }

            }
            return unit;
        }
        /// <summary>
        /// Reads an MCP2333 block with the same handling as MCP3333, including the time-channel
        /// binding.
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            string strTemp = string.Empty;
            uint uTemp = 0;

            MCP2333 unit = new MCP2333();
            for (string[] tokens = NextLine(); tokens != null && tokens.Length != 0 && !CheckEnd(tokens, "MCP2333"); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref strTemp, tokens);
                    unit.Name = strTemp;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref uTemp, tokens);
                    unit.Id = uTemp;
                }
                else if (tokens[0] == "START" && tokens[1] == "APS")
                {
                    ReadAlarmPoints(unit.GetAlarmPoints());
                    foreach (AlarmPoint ap in unit.GetAlarmPoints())
                    {
                        ap.Parent = unit;
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }

            }
            return unit;
        }
        /// <summary>
        /// Reads the block ending with tag MCP4333 into an MCP4433 unit. It adds sequence number,
        /// serial number and the MLAR flag to the call-point fields.
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            string strTemp = string.Empty;
            uint uTemp = 0;
            bool bTemp = false;
            
            MCP4433 unit = new MCP4433();
            for (string[] tokens = NextLine(); tokens != null && tokens.Length != 0 && !CheckEnd(tokens, "MCP4333"); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref strTemp, tokens);
                    unit.Name = strTemp;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref uTemp, tokens);
                    unit.Id = uTemp;
                }
                else if (tokens[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uTemp, tokens);
                    unit.SequenceNumber = uTemp;
                }
                else if (tokens[0] == "MLAR")
                {
                    // MLAR is read as a boolean and copied onto the unit's MLAR property.
                    Assign(ref bTemp, tokens);
                    unit.MLAR = bTemp;
                }
                else if (tokens[0] == "SERIAL")
                {
                    Assign(ref strTemp, tokens);
                    unit.SerialNumber.FromSaveString(strTemp);
                }
                else if (tokens[0] == "START" && tokens[1] == "APS")
                {
                    ReadAlarmPoints(unit.GetAlarmPoints());
                    foreach (AlarmPoint ap in unit.GetAlarmPoints())
                    {
                        ap.Parent = unit;
                        // As for the other call points, each alarm point is bound to the
                        // document's first internal time channel.
                        ap.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }
            return unit;
        }
        /// <summary>
        /// Reads a ZI12821 block: name, id and alarm points with their parent set, but no
        /// time-channel binding.
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            string strTemp = string.Empty;
            uint uTemp = 0;

            ZI12821 unit=new ZI12821();
            for(string[] tokens=NextLine(); tokens!=null && tokens.Length!=0 && !CheckEnd(tokens,"ZI12821"); tokens=NextLine())
            {
                if(tokens[0]=="NAME")
                {
                    Assign(ref strTemp,tokens);
                    unit.Name=strTemp;
                }
                else if(tokens[0]=="ID")
                {
                    Assign(ref uTemp,tokens);
                    unit.Id=uTemp;
                }
                else if(tokens[0]=="START" && tokens[1]=="APS")
                {
                    ReadAlarmPoints(unit.GetAlarmPoints());
                    foreach(AlarmPoint ap in unit.GetAlarmPoints())
                    {
                        ap.Parent=unit;
                    }
                }
            }
            return unit;
        }
		/// <summary>
		/// Reads an SCI4370 block. It has no nested sections, so only name, id and sequence number
		/// are taken.
		/// </summary>
		private LoopUnit ReadSCI4370()
		{
			string strTemp = string.Empty;
			uint uTemp = 0;

			SCI4370 unit = new SCI4370();
			for (string[] tokens = NextLine(); tokens != null && tokens.Length != 0 && !CheckEnd(tokens, "SCI4370"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strTemp, tokens);
					unit.Name = strTemp;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uTemp, tokens);
					unit.Id = uTemp;
				}
				else if (tokens[0] == "SEQUENCENUMBER")
				{
					Assign(ref uTemp, tokens);
					unit.SequenceNumber = uTemp;
				}
			}
			return unit;
		}
		/// <summary>
		/// Reads an SCI4415 block with the same three keywords as SCI4370.
		/// </summary>
		private LoopUnit ReadSCI4415()
		{
			string strTemp = string.Empty;
			uint uTemp = 0;

			SCI4415 unit = new SCI4415();
			for (string[] tokens = NextLine(); tokens != null && tokens.Length != 0 && !CheckEnd(tokens, "SCI4415"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strTemp, tokens);
					unit.Name = strTemp;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uTemp, tokens);
					unit.Id = uTemp;
				}
				else if (tokens[0] == "SEQUENCENUMBER")
				{
					Assign(ref uTemp, tokens);
					unit.SequenceNumber = uTemp;
				}
			}
			return unit;
		}
		/// <summary>
		/// Reads a power supply with end tag DALRINOR1204. Only name and id are read; all other
		/// lines up to the end marker are ignored.
		/// </summary>
		private LoopUnit ReadDalrinor1204()
		{
			string strTemp = string.Empty;
			uint uTemp = 0;
			Dalrinor.PowerSupply1204 unit = new Dalrinor.PowerSupply1204();
			for (string[] tokens = NextLine(); tokens != null && tokens.Length != 0 && !CheckEnd(tokens, "DALRINOR1204"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strTemp, tokens);
					unit.Name = strTemp;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uTemp, tokens);
					unit.Id = uTemp;
				}
			}
			return unit;
		}
		/// <summary>
		/// Reads an EPS3366 power supply. Four float keywords fill its consumption model.
		/// </summary>
		private LoopUnit ReadEPS3366()
        {
            string strTemp = string.Empty;
			uint uTemp = 0;
			float fTemp = 0;
			EPS3366 unit = new EPS3366();
			for (string[] tokens = NextLine(); tokens != null && tokens.Length != 0 && !CheckEnd(tokens, "EPS3366"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strTemp, tokens);
					unit.Name = strTemp;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uTemp, tokens);
					unit.Id = uTemp;
				}
				else if (tokens[0] == "CONSUMPTIONNORMAL")
				{
					// CONSUMPTIONNORMAL sets the output's quiescent value and CONSUMPTIONALARM its
					// active value, so normal and alarm loads are kept separately.
					Assign(ref fTemp, tokens);
					unit.Consumption.VoltageOutput.QuiescentValue = fTemp;
				}
				else if (tokens[0] == "CONSUMPTIONALARM")
				{
					Assign(ref fTemp, tokens);
					unit.Consumption.VoltageOutput.ActiveValue = fTemp;
				}
				else if (tokens[0] == "REQBATTERYBACKUPNORMAL")
				{
					// The two battery-backup keywords set the required backup times for normal and
					// alarm conditions. fTemp is reused, so each is copied before the next
					// keyword.
					Assign(ref fTemp, tokens);
					unit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = fTemp;
				}
				else if (tokens[0] == "REQBATTERYBACKUPALARM")
				{
					Assign(ref fTemp, tokens);
					unit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = fTemp;
				}
			}
			return unit;
		}
        /// <summary>
        /// Reads an EPS4466 power supply with isolator. It uses the EPS3366 consumption keywords
        /// plus serial and sequence number.
        /// </summary>
        private LoopUnit ReadEPS4466()
        {
            string strTemp = string.Empty;
            uint uTemp = 0;
            float fTemp=0f;

            PowerSupplyWithIsolator4466 unit = new PowerSupplyWithIsolator4466();
            for (string[] tokens = NextLine(); tokens != null && tokens.Length != 0 && !CheckEnd(tokens, "EPS4466"); tokens = NextLine())
            {
                if (tokens[0] == "NAME")
                {
                    Assign(ref strTemp, tokens);
                    unit.Name = strTemp;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref uTemp, tokens);
                    unit.Id = uTemp;
                }
                else if (tokens[0] == "SERIAL")
                {
                    Assign(ref strTemp, tokens);
                    unit.SerialNumber.FromSaveString(strTemp);
                }
                else if (tokens[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uTemp, tokens);
                    unit.SequenceNumber = uTemp;
                }
                else if(tokens[0]=="CONSUMPTIONNORMAL")
                {
                    Assign(ref fTemp,tokens);
                    unit.Consumption.VoltageOutput.QuiescentValue=fTemp;
                }
                else if(tokens[0]=="CONSUMPTIONALARM")
                {
                    Assign(ref fTemp,tokens);
                    unit.Consumption.VoltageOutput.ActiveValue=fTemp;
                }
                else if(tokens[0]=="REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref fTemp,tokens);
                    unit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal=fTemp;
                }
                else if(tokens[0]=="REQBATTERYBACKUPALARM")
                {
                    Assign(ref fTemp,tokens);
                    unit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm=fTemp;
                }
            }
            return unit;
        }
        
		/// <summary>
		/// Reads an IO4460 unit. Its outputs section is delegated to ReadOutputs, which fills the
		/// unit's output collection.
		/// </summary>
		private LoopUnit ReadIOUnit4460()
		{
			string strTemp = string.Empty;
			uint uTemp = 0;

			IO4460 unit = new IO4460();
			for (string[] tokens = NextLine(); tokens != null && tokens.Length != 0 && !CheckEnd(tokens, "IO4460"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strTemp, tokens);
					unit.Name = strTemp;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uTemp, tokens);
					unit.Id = uTemp;
				}
				else if (tokens[0] == "SEQUENCENUMBER")
				{
					Assign(ref uTemp, tokens);
					unit.SequenceNumber = uTemp;
				}
				else if (tokens[0] == "START" && tokens[1] == "OUTPUTS")
				{
					ReadOutputs(unit.GetOutputs());
				}
			}
			return unit;
		}

	    /// <summary>
	    /// Reads an SU14471 supervised unit with a single output. The MAXCURRENT0 and MINVOLTAGE0
	    /// keywords carry index 0 even though there is only one output.
	    /// </summary>
	    private LoopUnit ReadSU14471()
	    {
	        string strTemp = string.Empty;
	        uint uTemp = 0;

	        SU1WithSCI4471 unit = new SU1WithSCI4471();
	        for (string[] tokens = NextLine();
	            tokens != null && tokens.Length != 0 && !CheckEnd(tokens, "SU14471");
	            tokens = NextLine())
	        {
	            if (tokens[0] == "NAME")
	            {
	                Assign(ref strTemp, tokens);
	                unit.Name = strTemp;
	            }
	            else if (tokens[0] == "ID")
	            {
	                Assign(ref uTemp, tokens);
	                unit.Id = uTemp;
	            }
	            else if (tokens[0] == "SEQUENCENUMBER")
	            {
	                Assign(ref uTemp, tokens);
	                unit.SequenceNumber = uTemp;
	            }
	            else if (tokens[0] == "MAXCURRENT0")
	            {
	                // Current and voltage limits are read as unsigned integers through the uint
	                // Assign overload, so fractional values are not represented.
	                Assign(ref uTemp, tokens);
	                unit.Output.MaxCurrent = uTemp;
	            }
	            else if (tokens[0] == "MINVOLTAGE0")
	            {
	                Assign(ref uTemp, tokens);
	                unit.Output.MinVoltage = uTemp;
	            }
	            else if (tokens[0] == "START" && tokens[1] == "OUTPUTS")
	            {
	                ReadOutputs(unit.GetOutputs());
	            }
	        }
	        return unit;
	    }

	    /// <summary>
	    /// Reads an SU23364 unit: name, id, the FDC setting and its outputs.
	    /// </summary>
	    private LoopUnit ReadSU23364()
	    {
	        string strTemp = string.Empty;
	        uint uTemp = 0;

	        SU23364 unit = new SU23364();
	        for (string[] tokens = NextLine();
	            tokens != null && tokens.Length != 0 && !CheckEnd(tokens, "SU23364");
	            tokens = NextLine())
	        {
	            if (tokens[0] == "NAME")
	            {
	                Assign(ref strTemp, tokens);
	                unit.Name = strTemp;
	            }
	            else if (tokens[0] == "ID")
	            {
	                Assign(ref uTemp, tokens);
	                unit.Id = uTemp;
	            }
	            else if (tokens[0] == "FDC")
	            {
	                // FDC is written directly into the unit's FireDoorClosing field by reference,
	                // with no temporary in between.
	                Assign(ref unit.FireDoorClosing, tokens);
	            }
	            else if (tokens[0] == "START" && tokens[1] == "OUTPUTS")
	            {
	                ReadOutputs(unit.GetOutputs());
	            }
	        }
	        return unit;
	    }

	    /// <summary>
	    /// Reads an SU24464 unit with two outputs. The numeric suffix in MAXCURRENTn and
	    /// MINVOLTAGEn selects Outputs[0] or Outputs[1]. Outputs needs at least two entries, or
	    /// indexing throws.
	    /// </summary>
	    private LoopUnit ReadSU24464()
		{
			string strTemp = string.Empty;
			uint uTemp = 0;

            SU24464 unit = new SU24464();
			for (string[] tokens = NextLine(); tokens != null && tokens.Length != 0 && !CheckEnd(tokens, "SU24464"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strTemp, tokens);
					unit.Name = strTemp;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uTemp, tokens);
					unit.Id = uTemp;
				}
				else if (tokens[0] == "SERIAL")
				{
					Assign(ref strTemp, tokens);
					unit.SerialNumber.FromSaveString(strTemp);
				}
                else if(tokens[0]=="FDC")
                {
                    Assign(ref unit.FireDoorClosing,tokens);
                }
				else if (tokens[0] == "MAXCURRENT0")
				{
					Assign(ref uTemp, tokens);
					unit.Outputs[0].MaxCurrent = uTemp;
				}
				else if (tokens[0] == "MAXCURRENT1")
				{
					Assign(ref uTemp, tokens);
					unit.Outputs[1].MaxCurrent = uTemp;
				}
				else if (tokens[0] == "MINVOLTAGE0")
				{
					Assign(ref uTemp, tokens);
					unit.Outputs[0].MinVoltage = uTemp;
				}
				else if (tokens[0] == "MINVOLTAGE1")
				{
					Assign(ref uTemp, tokens);
					unit.Outputs[1].MinVoltage = uTemp;
				}
				else if(tokens[0]=="START")
				{
					if(tokens[1]=="OUTPUTS")
					{
						ReadOutputs(unit.GetOutputs());
					}
					else if(tokens[1]=="INPUTS")
					{
                        // Inputs are read by the shared ReadInputs with false as its second
                        // argument; outputs and inputs are separate START sections and may appear
                        // in either order.
                        ReadInputs(unit.GetInputs(), false);
					}
				}
			}
			return unit;
		}
		/// <summary>
		/// Reads an ASI3377 sounder interface. It reads three priority sound types and its outputs.
		/// </summary>
		private LoopUnit ReadASI3377()
		{
			string strTemp = string.Empty;
			uint uTemp = 0;

			ASI3377 unit = new ASI3377();
			for (string[] tokens = NextLine(); tokens != null && tokens.Length != 0 && !CheckEnd(tokens, "ASI3377"); tokens = NextLine())
			{
				if (tokens[0] == "NAME")
				{
					Assign(ref strTemp, tokens);
					unit.Name = strTemp;
				}
				else if (tokens[0] == "ID")
				{
					Assign(ref uTemp, tokens);
					unit.Id = uTemp;
				}
				else if (tokens[0] == "HIGHPRIORITYSOUNDTYPE")
				{
					// Each sound type is parsed by enum name with Enum.Parse, which is
					// case-sensitive here and throws ArgumentException for a name outside
					// eSoundType. It also throws IndexOutOfRangeException if the line has no
					// second token.
					unit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				}
				else if (tokens[0] == "LOWPRIORITYSOUNDTYPE")
				{
					unit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				}
				else if (tokens[0] == "MEDPRIORITYSOUNDTYPE")
				{
					unit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
				}
				else if (tokens[0] == "START" && tokens[1] == "OUTPUTS")
				{
					ReadOutputs(unit.GetOutputs());
				}
			}
			return unit;
		}
	}
}
