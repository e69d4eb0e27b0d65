/*
 * Reads and writes one block-structured text format, where each section is a "START name" line,
 * key/value lines, and a matching "END name" line, nested one tab deeper per level. Each Read
 * method is entered after its START line has already been consumed. It pulls token arrays from
 * NextLine, branches on the first token, and stops at the matching END line (via CheckEnd) or at a
 * null or empty token array. Each Write method emits the keys its reader matches, through the
 * shared _SW writer. The readers build objects tied to the shared _CurrentControlUnit, _Doc and
 * _System state. Expansion boards, DET lines, 9908 units, system settings, two-zone dependencies,
 * user data and a whole control unit each go through these paired methods.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_0_1 : IDocumentSerializer
	{
	    /// <summary>
	    /// Builds a DETLine from the lines inside one DETLINE block. Keys it does not know are
	    /// skipped. The alarm point is only created when a ZONELINEALARMPOINT block appears, so a
	    /// Disconnected line (which WriteDETLine saves without one) keeps whatever DETAlarmPoint
	    /// the DETLine constructor gives it.
	    /// </summary>
	    private DETLine ReadDETLine()
        {
            DETLine returnValue = new DETLine();
            
            // Assign writes through a ref parameter and a property cannot be passed by ref, so the
            // flag is parsed into this local first and then copied into AlarmWhenShortCircuit.
            bool il = false;

    	    string[] Tokens = NextLine();
            while (Tokens != null && Tokens.Length != 0 && !CheckEnd(Tokens, "DETLINE"))
            {
                if (Tokens[0] == "TYPE")
                {
                    // Enum.Parse is case-sensitive here and throws ArgumentException when the
                    // token names no eDETLineType member, which stops the whole load; a bare
                    // "TYPE" line with no value throws IndexOutOfRangeException instead.
                    returnValue.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), Tokens[1]);
                }
                else if(Tokens[0] == "ALARMWHENSHORTCIRCUIT")
                {
                    Assign(ref il, Tokens);
                    returnValue.AlarmWhenShortCircuit = il;
                }
                else if (Tokens[0] == "START" && Tokens[1] == "ZONELINEALARMPOINT")
                {
                    // The parent link is made before ReadZoneLineAlarmPoint fills the object, so
                    // the alarm point is already attached to its line while its own lines are
                    // read.
                    returnValue.DETAlarmPoint = new ZoneLineAlarmPoint();
                    returnValue.DETAlarmPoint.Parent = returnValue;
                    ReadZoneLineAlarmPoint(returnValue.DETAlarmPoint);
                }

                Tokens = NextLine();
            }

            return returnValue;
        }
       
	    /// <summary>
	    /// Writes the block ReadDETLine parses. The enum name from ToString is what Enum.Parse
	    /// needs on the way back, and the alarm point is nested one tab deeper than the line's own
	    /// keys.
	    /// </summary>
	    private void WriteDETLine(DETLine D, string Indent)
	    {
	        _SW.WriteLine(Indent +"START DETLINE");
	        _SW.WriteLine(Indent +"\t" + "TYPE " + D.LineType.ToString());
	        _SW.WriteLine(Indent +"\t" + "ALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
            
            //Only write an alarm point if the line type is a type which uses an alarm point
	        if (D.LineType != eDETLineType.Disconnected)
	        {
	            WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent +"\t");
	        }
	        
	        _SW.WriteLine(Indent +"END DETLINE");
	    }


        /// <summary>
        /// Builds a DET4580 board with an empty name and id 0 bound to _CurrentControlUnit; NAME
        /// and ID lines then overwrite those defaults. DET lines are stored by their order in the
        /// file, not by any id in the file: the first DETLINE block goes to slot 0, the next to
        /// slot 1, and so on.
        /// </summary>
        private DET4580 ReadDET4580()
        {
            DET4580 returnValue = new DET4580("", 0, _CurrentControlUnit);
	        string n = String.Empty;
	        uint i = 0;
            	    
	        // Counts DETLINE blocks read so far and serves as both the array slot and the Id of
	        // the next line. Example: three DETLINE blocks fill slots 0, 1 and 2 and get Ids 0, 1
	        // and 2.
	        int ev = 0;

			string[] Tokens = NextLine();
			while (Tokens != null && Tokens.Length != 0 && !CheckEnd(Tokens, "DET4580"))
			{
				if (Tokens[0] == "NAME")
				{
					Assign(ref n, Tokens);
					returnValue.Name = n;
				}
				else if(Tokens[0] == "ID") 
				{
					Assign(ref i, Tokens);
					returnValue.Id = i;
				}
				else if (Tokens[0] == "START" && Tokens[1] == "DETLINE"
					)
				{
					// The new line takes its Id from its position and its parent from this board;
					// the board's Name and Id may still be changed by later NAME or ID lines,
					// since keys can come in any order.
					returnValue.DETLines[ev] = ReadDETLine();
				    returnValue.DETLines[ev].Id = (uint)ev;
				    returnValue.DETLines[ev].Parent = returnValue;
				           
				    // The check covers lines whose block held no ZONELINEALARMPOINT, such as
				    // Disconnected lines.
				    if (returnValue.DETLines[ev].DETAlarmPoint != null)
				    {
			            returnValue.DETLines[ev].DETAlarmPoint.Parent = returnValue.DETLines[ev];
                    }
				    
                    ev++;
				}
				Tokens = NextLine();
			}

			return returnValue;
        }
       
	    /// <summary>
	    /// Writes every entry of DETLines in enumeration order without a per-line Id, so the order
	    /// written here is what gives each line back its Id when ReadDET4580 numbers them by
	    /// position.
	    /// </summary>
	    private void WriteDET4580(DET4580 D, string Indent)
	    {
	        _SW.WriteLine(Indent +"START DET4580");
	        _SW.WriteLine(Indent +"\t" + "NAME " + D.Name);
	        _SW.WriteLine(Indent +"\t" + "ID " + D.Id.ToString());
    
    	    foreach (DETLine dl in D.DETLines)
    	    {
    	        WriteDETLine(dl, Indent +"\t");
            }

	        _SW.WriteLine(Indent +"END DET4580");
	    }


        /// <summary>
        /// Reads an RE4581 board. The Outputs collection is created only when an OUTPUTS block
        /// appears, and CreateOutputs runs before ReadOutputs so there is a collection for the
        /// reader to fill.
        /// </summary>
        private RE4581 ReadRE4581()
        {
            RE4581 returnValue = new RE4581("", 0, _CurrentControlUnit);
	        string n = String.Empty;
	        uint i = 0;
    	    
			string[] Tokens = NextLine();
			while (Tokens != null && Tokens.Length != 0 && !CheckEnd(Tokens, "RE4581"))
			{
				if (Tokens[0] == "NAME")
				{
					Assign(ref n, Tokens);
					returnValue.Name = n;
				}
				else if(Tokens[0] == "ID")
				{
					Assign(ref i, Tokens);
					returnValue.Id = i;
				}
				else if (Tokens[0] == "START" && Tokens[1] == "OUTPUTS")
				{
					returnValue.CreateOutputs();
				    ReadOutputs(returnValue.Outputs);
				}
			    
				Tokens = NextLine();
			}

			return returnValue;
        }
       
	    /// <summary>
	    /// Writes the NAME, ID and OUTPUTS keys that ReadRE4581 matches; the outputs block sits one
	    /// tab deeper than the board header.
	    /// </summary>
	    private void WriteRE4581(RE4581 R, string Indent)
	    {
	        _SW.WriteLine(Indent +"START RE4581");
	        _SW.WriteLine(Indent +"\t" + "NAME " + R.Name);
	        _SW.WriteLine(Indent +"\t" + "ID " + R.Id.ToString());
            WriteOutputs(R.Outputs, Indent +"\t");         
	        _SW.WriteLine(Indent +"END RE4581");
	    }
	    
	    /// <summary>
	    /// Reads a GFBP4583 board, which carries both inputs and outputs. Each collection is
	    /// created only when its block appears. The reader accepts INPUTS and OUTPUTS in either
	    /// order, since it branches on the block name. ReadInputs is passed true here, while
	    /// Read9908 passes false.
	    /// </summary>
	    private GFBP4583 ReadGFBP4583()
        {
            GFBP4583 returnValue = new GFBP4583("", 0, _CurrentControlUnit);
	        string n = String.Empty;
	        uint i = 0;
    	    
			string[] Tokens = NextLine();
			while (Tokens != null && Tokens.Length != 0 && !CheckEnd(Tokens, "GFBP4583"))
			{
				if (Tokens[0] == "NAME")
				{
					Assign(ref n, Tokens);
					returnValue.Name = n;
				}
				else if(Tokens[0] == "ID")
				{
					Assign(ref i, Tokens);
					returnValue.Id = i;
				}
				else if (Tokens[0] == "START" && Tokens[1] == "INPUTS")
				{
					returnValue.CreateInputs();
				    ReadInputs(returnValue.Inputs, true);
				}
                else if (Tokens[0] == "START" && Tokens[1] == "OUTPUTS")
                {
                    returnValue.CreateOutputs();
                    ReadOutputs(returnValue.Outputs);
                }
                
				Tokens = NextLine();
			}

			return returnValue;
        }
       
	    /// <summary>
	    /// Writes inputs before outputs; ReadGFBP4583 does not depend on that order.
	    /// </summary>
	    private void WriteGFBP4583(GFBP4583 R, string Indent)
	    {
	        _SW.WriteLine(Indent +"START GFBP4583");
	        _SW.WriteLine(Indent +"\t" + "NAME " + R.Name);
	        _SW.WriteLine(Indent +"\t" + "ID " + R.Id.ToString());
            WriteInputs(R.Inputs, Indent +"\t");
            WriteOutputs(R.Outputs, Indent +"\t");
	        _SW.WriteLine(Indent +"END GFBP4583");
	    }
	    
	    /// <summary>
	    /// Reads every board inside EXPANSIONBOARDS, choosing the reader by the name after START.
	    /// Each board is linked to the current control unit's ExpansionBoards collection before it
	    /// goes to _Doc.AddSerializing, so the link already exists when the document receives it.
	    /// Non-START lines at this level, and START lines naming another board type, are skipped.
	    /// </summary>
	    private void ReadExpansionBoards()
	    {
			string[] Tokens = NextLine();
			while (Tokens != null && Tokens.Length != 0 && !CheckEnd(Tokens, "EXPANSIONBOARDS"))
			{
                if (Tokens[0] == "START") 
				{
				    if(Tokens[1] == "DET4580")
				    {
				        EBLObject O = ReadDET4580();
				        O.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, O);
		            }
				    else if (Tokens[1] == "RE4581")
				    {
				        EBLObject O = ReadRE4581();
				        O.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, O);
		            }
				    else if (Tokens[1] == "GFBP4583")
				    {
				        EBLObject O = ReadGFBP4583();
				        O.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, O);
		            }
				}
				Tokens = NextLine();
			}
	    }
	    
	    /// <summary>
	    /// Chooses the writer by runtime type; a board that is none of the three types is left out
	    /// of the file, so ReadExpansionBoards never sees it.
	    /// </summary>
	    private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
	    {
	        _SW.WriteLine(Indent +"START EXPANSIONBOARDS");
    	    
	        foreach(ExpansionBoard o in Boards)
	        {
                if (o is DET4580)
                {
                    WriteDET4580(o as DET4580, Indent +"\t");   
                }
                else if (o is RE4581)
                {
                    WriteRE4581(o as RE4581, Indent +"\t");   
                }
                else if (o is GFBP4583)
                {
                    WriteGFBP4583(o as GFBP4583, Indent +"\t");   
                }
	            
	        }
	        
	        _SW.WriteLine(Indent +"END EXPANSIONBOARDS");
	    }

        /// <summary>
        /// A null unit writes nothing at all, so Write9908Collection can pass every item without
        /// checking. ID is written before NAME and outputs before inputs; Read9908 matches these
        /// keys in any order.
        /// </summary>
        private void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
        {
            if (LU != null)
            {
                _SW.WriteLine(Indent + "START 9908");
                _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
                _SW.WriteLine(Indent + "\tNAME " + LU.Name);
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
                WriteInputs(LU.GetInputs(), Indent + "\t");
                _SW.WriteLine(Indent + "END 9908");
            }
        }

        /// <summary>
        /// Reads one 9908 unit created with a null parent; the caller is the one that sets Parent.
        /// Unlike the board readers, it calls no Create method and fills the collections returned
        /// by GetOutputs and GetInputs, and it passes false to ReadInputs.
        /// </summary>
        private EightOutputsEightInputs9908 Read9908()
        {
            string n = String.Empty;
            uint i = 0;
            EightOutputsEightInputs9908 returnValue = new EightOutputsEightInputs9908(null);

            string[] Tokens = NextLine();
            while (Tokens != null && Tokens.Length != 0 && !CheckEnd(Tokens, "9908"))
            {
                if (Tokens[0] == "NAME")
                {
                    Assign(ref n, Tokens);
                    returnValue.Name = n;
                }
                else if (Tokens[0] == "ID")
                {
                    Assign(ref i, Tokens);
                    returnValue.Id = i;
                }
                else if (Tokens[0] == "START")
                {
                    if (Tokens[1] == "OUTPUTS")
                    {
                        ReadOutputs(returnValue.GetOutputs());
                    }
                    else if (Tokens[1] == "INPUTS")
                    {   
                        ReadInputs(returnValue.GetInputs(), false);
                    }
                    
                }
               

                Tokens = NextLine();
            }

            return returnValue;
        }

        /// <summary>
        /// Walks C.Items in order and nests each unit one tab deeper than the COLLECTION9908 lines.
        /// </summary>
        private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            _SW.WriteLine(Indent +"START COLLECTION9908");

            foreach(EightOutputsEightInputs9908 EO in C.Items)
            {
                Write9908Unit(EO, Indent + "\t");
            }

            _SW.WriteLine(Indent +"END COLLECTION9908");
        }

        /// <summary>
        /// Reads every 9908 block up to the END COLLECTION9908 line and sets each unit's Parent to
        /// the control unit currently being read. Lines that do not open a 9908 block are skipped.
        /// </summary>
        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            string[] Tokens = NextLine();

            while (Tokens != null && Tokens.Length != 0 && !CheckEnd(Tokens, "COLLECTION9908"))
            {
                if (Tokens[0] == "START" && Tokens[1] == "9908")
                {
                    EightOutputsEightInputs9908 EO = Read9908();
                    EO.Parent = _CurrentControlUnit;
                }
                
                Tokens = NextLine();
            }
        }





	    /// <summary>
	    /// Writes a single CONTROLUNITS line with one character per possible unit number, from 0 to
	    /// MaxNumberOfControlUnits - 1: '1' where FindControlUnit finds a unit and '0' where it
	    /// returns null. Example: with a maximum of 4 and units 0 and 2 present, the line is
	    /// "CONTROLUNITS 1010". The key is written with Write and the line only ends at the final
	    /// WriteLine.
	    /// </summary>
	    private void WriteExistingControlUnits()
	    {
	        _SW.Write("\t" + "CONTROLUNITS " );
	        
	        for (uint i = 0; i < _Doc.Constants.MaxNumberOfControlUnits; i++)
	        {
	            if (_Doc.FindControlUnit(i) != null)
	            {
                    _SW.Write('1');
                }
	            else
	            {
                    _SW.Write('0');
                }
	        }
	        
	        _SW.WriteLine();
	    }

	    /// <summary>
	    /// Writes the SYSTEM block, using the same key names ReadSystem branches on. It writes
	    /// scalar settings first, then the user-definable text lines, then the nested two-zone and
	    /// user-data blocks.
	    /// </summary>
	    private void WriteSystem()
	    {
	        _SW.WriteLine("START SYSTEM");
	        // These calls use WriteLine's format overload, so {0} takes the value of the argument
	        // that follows.
	        _SW.WriteLine("\tID {0}", _Doc.FireAlarmSystem.Id);
            _SW.WriteLine("\tNAME {0}", _Doc.FireAlarmSystem.Name);
          
	        WriteExistingControlUnits();
	        
	        _SW.WriteLine("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
            _SW.WriteLine("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            _SW.WriteLine("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // Only hours and minutes are saved. Example: 07:30:45 is written as "07:30", and
            // ReadSystem's DateTime.Parse gives back 07:30:00 on the date of the load.
            _SW.WriteLine("\tDOORCLOSINGTIME " + _Doc.FireAlarmSystem.DoorClosingTime.ToString("HH:mm"));
            _SW.WriteLine("\tDISABLEROUTINGEQUIPMENTBYDOORSWITCH " + _Doc.FireAlarmSystem.DisableRoutingEquipmentByDoorSwitch.ToString());
            _SW.WriteLine("\tFLASHLEDON3333 " + _Doc.FireAlarmSystem.FlashLEDOn3333.ToString());
            _SW.WriteLine("\tALERTANNUNCIATIONACKTIME " + _Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime.ToString());
            _SW.WriteLine("\tALERTANNUNCIATIONINVTIME " + _Doc.FireAlarmSystem.AlertAnnunciationInvestigationTime.ToString());
            _SW.WriteLine("\tNUMAAZONES " + _Doc.FireAlarmSystem.NumberOfAlertAnnunciationZones.ToString());
            _SW.WriteLine("\tMULTIPLEAA " + _Doc.FireAlarmSystem.MultipleAlertAnnunciationAlarmsInSameZoneAllowed.ToString());
            _SW.WriteLine("\tSILENCEBUZZERBYDOORSWITCH " + _Doc.FireAlarmSystem.SilenceBuzzerWithDoorSwitch.ToString());
            _SW.WriteLine("\tZONELINEINPUTDELAYTIME " + _Doc.FireAlarmSystem.ZoneLineInputDelayTime.ToString());
            _SW.WriteLine("\tALARMDELAYTIME " + _Doc.FireAlarmSystem.AlarmPointDelayTime.ToString());
            _SW.WriteLine("\tAAFACKTIME " + _Doc.FireAlarmSystem.AAFAcknowledgeTime.ToString());
            _SW.WriteLine("\tAAFINVTIME " + _Doc.FireAlarmSystem.AAFInvestigationTime.ToString());
            _SW.WriteLine("\tRESETMETHOD " + _Doc.FireAlarmSystem.AlarmResetMethod.ToString());
            _SW.WriteLine("\tGLOBALRESETFC " + _Doc.FireAlarmSystem.GlobalResetOfFanControlOutputs.ToString());
            _SW.WriteLine("\tLATCHFAULTS " + _Doc.FireAlarmSystem.LatchFaults.ToString());
            _SW.WriteLine("\tREDUNDANT " + _Doc.FireAlarmSystem.RedundantTLON.ToString());
            _SW.WriteLine("\tDAYLIGHT " + _Doc.FireAlarmSystem.UseDayLightSaving.ToString());
            _SW.WriteLine("\tPREWARNING " + _Doc.FireAlarmSystem.UsePreWarning.ToString());
            _SW.WriteLine("\tENHDIS " + _Doc.FireAlarmSystem.UseEnhancedDisablement.ToString());
            _SW.WriteLine("\tSILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices.ToString());
            _SW.WriteLine("\tPOLLINGLED " + _Doc.FireAlarmSystem.GreenPollingLED.ToString());
            // The text is split on Environment.NewLine and only its first two lines are saved, as
            // UD1 and UD2. Example: text of three lines keeps the first two, and the third is not
            // written. Split on a non-null string returns at least one element, so the first check
            // holds even for empty text.
            string[] UD = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
            if (UD.Length > 0)
            {
                SW.WriteLine("\tUD1 " + UD[0]);
            }
            if (UD.Length > 1)
            {
                SW.WriteLine("\tUD2 " + UD[1]);
            }
            
            // These nested blocks come after all scalar keys; ReadSystem recognises them by the
            // name after START, not by their position.
            WriteTwoZoneDependencies("\t");
	        WriteUserData("\t");
	        _SW.WriteLine("END SYSTEM");
	    }

        /// <summary>
        /// Writes each dependency string unchanged as the value of a ZONES line, in list order.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            _SW.WriteLine(Indent + "START 2ZDEP");
            for (int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; i++)
            {
                _SW.WriteLine(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
            }
            _SW.WriteLine(Indent + "END 2ZDEP");
        }

        /// <summary>
        /// Keeps the second token of every line in the block, whatever its key, and adds an empty
        /// string for a line with no value, so each line adds exactly one entry and the count
        /// matches what was written. The result replaces the system's list as a whole.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> resultList = new List<string>();

            string[] Tokens = NextLine();
            while (Tokens != null && Tokens.Length != 0 && !CheckEnd(Tokens, "2ZDEP"))
            {
                if (Tokens.Length > 1)
                {
                    resultList.Add(Tokens[1]);
                }
                else
                {
                    resultList.Add(string.Empty);
                }

                Tokens = NextLine();
            }
            return resultList;
        }

        /// <summary>
        /// Writes each user as its own numbered block, UDATA0, UDATA1 and so on, numbered by list
        /// index; ReadUserData looks for exactly these numbered END lines. The inner key lines use
        /// the same indent as the numbered START line.
        /// </summary>
        private void WriteUserData(string Indent)
        {
            _SW.WriteLine(Indent + "START UDATA");
            String enAddr;
            for (int i = 0; i < _Doc.FireAlarmSystem.UserDataList.Count; i++)
            {
                _SW.WriteLine(Indent + "\tSTART UDATA" + i.ToString());
                
                _SW.WriteLine(Indent + "\tNAME " + _Doc.FireAlarmSystem.UserDataList[i].UserName);
                _SW.WriteLine(Indent + "\tINIT " + _Doc.FireAlarmSystem.UserDataList[i].UserInitials);
                // The password is converted with ToString and stored only in the form
                // EncryptIntString returns; ReadUserData turns it back with DecryptIntString.
                enAddr = Tools.EncryptIntString((_Doc.FireAlarmSystem.UserDataList[i].Password).ToString());
                _SW.WriteLine(Indent + "\tPASS " + enAddr);
                _SW.WriteLine(Indent + "\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[i].AccessLevel.ToString());
                _SW.WriteLine(Indent + "\tEBL " + _Doc.FireAlarmSystem.UserDataList[i].AccessEBL.ToString());
                _SW.WriteLine(Indent + "\tWEB " + _Doc.FireAlarmSystem.UserDataList[i].AccessWEB.ToString());
                _SW.WriteLine(Indent + "\tEND UDATA" + i.ToString());
            }

            _SW.WriteLine(Indent + "END UDATA");
        }

        /// <summary>
        /// Reads ten numbered user blocks, UDATA0 to UDATA9, and adds one UserData on each pass, so
        /// the list always has ten entries. Fields whose key lines are missing keep the UserData
        /// defaults. Each inner loop ends at the END line that carries its own number.
        /// </summary>
        private List<UserData> ReadUserData()
        {
            List<UserData> toReturn = new List<UserData>();
            for (int i = 0; i < 10; i++)
            {
                UserData tempUserData = new UserData();
                
                string[] Tokens = NextLine();
                while (Tokens != null && Tokens.Length != 0 && !CheckEnd(Tokens, "UDATA"+i.ToString()))
                {
                    if (Tokens[0] == "NAME")
                    {
                        // A NAME line with no value gives an empty name instead of an index
                        // exception; INIT below is handled the same way.
                        if (Tokens.Length > 1)
                        {
                            tempUserData.UserName = Tokens[1];
                        }
                        else
                        {
                            tempUserData.UserName = string.Empty;
                        }
                        
                    }
                    if (Tokens[0] == "INIT")
                    {
                        if (Tokens.Length > 1)
                        {
                            tempUserData.UserInitials = Tokens[1];
                        }
                        else
                        {
                            tempUserData.UserInitials = string.Empty; 
                        }
                        
                    }
                    if (Tokens[0] == "PASS")
                    {
                        // Any exception from decryption, including a PASS line with no value, is
                        // caught and replaced by a fixed default password, so one bad value does
                        // not stop the load.
                        try
                        {
                            tempUserData.Password = Tools.DecryptIntString(Tokens[1]);
                        }
                        catch
                        {
                            tempUserData.Password = "12345678";
                        }
                        

                    }
                    if (Tokens[0] == "LEVEL")
                    {
                        // LEVEL, EBL and WEB are parsed with no fallback: a bad or missing value
                        // throws and ends the whole read. Boolean.Parse accepts the "True"/"False"
                        // text that bool.ToString writes.
                        tempUserData.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), Tokens[1]);
                    }
                    if (Tokens[0] == "EBL")
                    {
                        tempUserData.AccessEBL = Boolean.Parse(Tokens[1]);
                    }
                    if (Tokens[0] == "WEB")
                    {
                        tempUserData.AccessWEB = Boolean.Parse(Tokens[1]);
                    }
                    
                    Tokens = NextLine();
                }

                toReturn.Add(tempUserData);
            }

            return toReturn;
        }

        
        
        /// <summary>
        /// Applies each key line of the SYSTEM block to _System. A setting whose key is absent
        /// keeps its current value on _System. Numeric values throw on bad input; for example,
        /// "70000" overflows the UInt16 fields such as ALARMDELAYTIME. Nested blocks are read by
        /// their own methods, which take over the token stream until their END lines.
        /// </summary>
        private void ReadSystem()
        {
            // Target of Assign's ref parameter, since the Name property cannot be passed by ref.
            String name = string.Empty;
            

            string[] Tokens = NextLine();
            while (Tokens != null && Tokens.Length != 0 && !CheckEnd(Tokens, "SYSTEM"))
            {
                if (Tokens[0] == "SPECMENU")
                {
                    _System.UseEN54_2MenuDuringFireAlarm = Boolean.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                {
                    _System.MainPowerLossFaultDelayTime = UInt16.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "DOORCLOSINGBYTIMEACTIVE")
                {
                    _System.DoorClosingByTimeActive = Boolean.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "DOORCLOSINGTIME")
                {
                    // Parses the "HH:mm" text from WriteSystem, so the stored value takes the date
                    // of the load.
                    _System.DoorClosingTime = DateTime.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                {
                    _System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), Tokens[1]);
                }
                else if (Tokens[0] == "FLASHLEDON3333")
                {
                    _System.FlashLEDOn3333 = Boolean.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "ALERTANNUNCIATIONACKTIME")
                {
                    _System.AlertAnnunciationAcknowledgementTime = UInt32.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "ALERTANNUNCIATIONINVTIME")
                {
                    _System.AlertAnnunciationInvestigationTime = UInt32.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "NUMAAZONES")
                {
                    _System.NumberOfAlertAnnunciationZones = UInt32.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "MULTIPLEAA")
                {
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = Boolean.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "SILENCEBUZZERBYDOORSWITCH")
                {
                    _System.SilenceBuzzerWithDoorSwitch = Boolean.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "ZONELINEINPUTDELAYTIME")
                {
                    _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), Tokens[1]);
                }
                else if (Tokens[0] == "ALARMDELAYTIME")
                {
                    _System.AlarmPointDelayTime = UInt16.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "AAFACKTIME")
                {
                    _System.AAFAcknowledgeTime = UInt16.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "AAFINVTIME")
                {
                    _System.AAFInvestigationTime = UInt16.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "RESETMETHOD")
                {
                    _System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), Tokens[1]);
                }
                else if (Tokens[0] == "GLOBALRESETFC")
                {
                    _System.GlobalResetOfFanControlOutputs = Boolean.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "LATCHFAULTS")
                {
                    _System.LatchFaults = Boolean.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "REDUNDANT")
                {
                    _System.RedundantTLON = Boolean.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "DAYLIGHT")
                {
                    _System.UseDayLightSaving = Boolean.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "PREWARNING")
                {
                    _System.UsePreWarning = Boolean.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "ENHDIS")
                {
                    _System.UseEnhancedDisablement = Boolean.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                {
                    _System.SilenceSwitchDisablesAlarmDevices = Boolean.Parse(Tokens[1]);
                }
                else if (Tokens[0] == "POLLINGLED")
                {
                    _System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), Tokens[1]);
                }
                else if (Tokens[0] == "NAME")
                {
                    Assign(ref name, Tokens);
                    _System.Name = name;
                }
                else if (Tokens[0] == "UD1" && Tokens.Length > 1)
                {
                    // UD1 replaces the whole text and UD2 appends to it after a newline, so the
                    // order WriteSystem uses, UD1 before UD2, matters. Example: UD1 "A" then UD2
                    // "B" gives "A" + NewLine + "B"; if UD2 came first, UD1 would overwrite it. A
                    // UD1 or UD2 line with no value is skipped.
                    _System.UserDefinableText = Tokens[1];
                }
                else if (Tokens[0] == "UD2" && Tokens.Length > 1)
                {
                    _System.UserDefinableText += System.Environment.NewLine + Tokens[1];
                }
                else if (Tokens[0] == "START")
                {
                    // Only the 2ZDEP and UDATA block names are acted on here. Each replaces the
                    // whole list on _System rather than merging into it.
                    if (Tokens[1] == "2ZDEP")
                    {
                        _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                    }

                    if (Tokens[1] == "UDATA")
                    {
                        _System.UserDataList = ReadUserData();
                    }
                }

                Tokens = NextLine();
            }
        }



	    private void ReadSelectiveAlarmResetCollection()
	    {
	    }
	    
	    private void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, string Indent)
	    {
	    }
		
        /// <summary>
        /// Writes one control unit. When fWriteSystemInfoForBackup is set, it first writes a
        /// separate text section holding only the text records of alarm points whose
        /// ParentControlUnit is this unit, looked up by zone and address. Alarm points with no text
        /// record are left out. Then the EBLG3CONTROLUNIT block follows with its header keys and
        /// its nested sections in a fixed order.
        /// </summary>
        private void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
            if (fWriteSystemInfoForBackup)
            {
                // This text set is built from the same document but filled only with this unit's
                // records, so WriteTexts saves a subset, not the full text table.
                TextDataBase td = new TextDataBase(this._Doc);

                foreach (AlarmPoint ap in _Doc.AlarmPoints)
                {
                    if (ap.ParentControlUnit == CU)
                    {
                        TextRecord TR = _Doc.Texts.Find(ap.Zone, ap.Address);
                        if (TR != null)
                        {
                            td.AddSerializing(TR);
                        }
                    }
                }

                WriteTexts(td, string.Empty);
            }

            _SW.WriteLine("START EBLG3CONTROLUNIT");
            _SW.WriteLine("\tID {0}", CU.Id);
            _SW.WriteLine("\tNAME {0}", CU.Name);
            // LatestDownload uses a fixed year-first pattern with seconds, unlike the
            // hours-and-minutes pattern used for the door closing time.
            _SW.WriteLine("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            _SW.WriteLine("\tWINDOWSUSER {0}", CU.WindowsUser);
            _SW.WriteLine("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
            _SW.WriteLine("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
            _SW.WriteLine("\tHASPID {0}", CU.HaspId);
            _SW.WriteLine("\tPRINTER {0}", CU.Printer);
            _SW.WriteLine("\tMMI {0}", CU.MMI);
            _SW.WriteLine("\tDATACONVERTER {0}", CU.DataConverter);
            _SW.WriteLine("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
            _SW.WriteLine("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
            _SW.WriteLine("\tPREWARNING {0}", CU.UsePreWarning);
            _SW.WriteLine("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
            _SW.WriteLine("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);

            // Sections are written in this fixed order. The Loops collection is passed to both
            // WriteIOMS and WriteLoops, and a webserver section is only written when the unit has
            // one.
            WriteInputs(CU.Inputs, "\t");
            WriteOutputs(CU.RelayOutputs, "\t");
            WriteOutputs(CU.VoltageOutputs, "\t");
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
            WriteSelectedAlarmPresentationControlUnits(CU, "\t");

            if (CU.WebserverUnit != null)
                WriteWebserverUnit(CU.WebserverUnit, "\t");

            _SW.WriteLine("END EBLG3CONTROLUNIT");
        }
	}
}
