/*
 * Writes and reads the text blocks that describe a document's inputs, with one block for each
 * plain, supervised or key input. Writing goes line by line through WL. WriteInputs wraps the
 * inputs in START INPUTS and END INPUTS and picks a writer by the input's runtime type. Each
 * writer emits keyword and value lines, then at most one trigger line or nested alarm-point block,
 * one tab deeper. Reading runs the other way: each reader takes token arrays from NextLine until
 * its END line, fills the input field by field, and rebuilds the trigger by looking it up in _Doc
 * or creating it. The readers without a StreamReader parameter forward to the overloads, passing
 * the shared SR reader.
 */
using System;
using System.IO;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint; // Used for ternary operators

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_10 : IDocumentSerializer
	{
		#region Child Serialization
		/// <summary>
		/// Emits one plain input block. The fixed lines come first, then one trigger form chosen by
		/// the trigger's runtime type, or by the input type for fan inputs, then the END INPUT line
		/// that ReadInput stops on.
		/// </summary>
		private void WriteInput(Input I, string Indent)
		{
			WL(Indent + "START INPUT");
			WL(Indent + "\tNAME " + I.Name);
			WL(Indent + "\tID " + I.Id.ToString());
			// Activation is a bool here and is written through ToString. ReadInput reads it back
			// into a bool with Assign.
			WL(Indent + "\tLOGIC " + I.Activation.ToString());
			WL(Indent + "\tTYPE " +  I.Type.Id.ToString());
			// An input block written without this line would read back with InterlockingIndex
			// 1023, the default that ReadInput sets before parsing.
			WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
			// Only the first matching test runs, so the order of these checks decides the form. A
			// trigger that is a ZoneLineAlarmPoint is written as a zone-line block even if a later
			// test would also match. Nested blocks get one more tab than this block's own lines.
			if (I.Trigger is ZoneLineAlarmPoint)
				WriteZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
			else if (I.Trigger is PreAlarmPoint)
				WritePreAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is AlarmPoint)
				WriteAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is ExternalFault)
				WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id);
			else if (I.Trigger is TechnicalWarning)
				WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id);
            else if (I.Trigger is ExternalTimeChannel)
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
			else if (I.Trigger is TriggerActivateOutput)
			{
				// Only the selected output's address is stored, not the output object. ReadInput
				// rebuilds a new trigger that holds this address as text.
				var A = (TriggerActivateOutput)I.Trigger;

				// "0" marks "no output selected". The reader checks for this value and leaves
				// OutputEBLAddress unset, so the null case survives a write and read.
				if (A.SelectedOutput == null)
					WL(Indent + "\tACTIVATEDOUTPUT " + "0");
				else
					WL(Indent + "\tACTIVATEDOUTPUT " + A.SelectedOutput.EBLAddress);
			}
            else if ((I.Type.Id == (uint)eInputType.AirHandling) && (I.Trigger != null))
			{
				// The fan control is reached through the trigger's Tag, and its
				// SystemGlobalFanControlId is what gets written. ReadInput turns that id back into
				// a fan control holder, not the FanControl itself.
				var FC = I.Trigger.Tag as FanControl;
				// When the Tag is not a FanControl, the block carries no trigger line at all.
				if (FC != null)
					WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId);
			}
			else if ((I.Type.Id == (uint)eInputType.FanPhaseFault) && (I.Trigger != null))
			{
				// A fan phase fault input without a trigger writes no FANPHASEFAULT line.
				WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
			}

			// This line must match the keyword that ReadInput passes to CheckEnd. Otherwise the
			// reader would run on into the next block.
			WL(Indent + "END INPUT");
		}

		/// <summary>
		/// Same layout as WriteInput, with SUP and SUPERVISIONMODE added and SUPINPUT as the block
		/// keyword. ReadSupervisedInput ends on END SUPINPUT, so these two must change together.
		/// </summary>
		private void WriteSupervisedInput(SupervisedInput I, string Indent)
		{
			WL(Indent + "START SUPINPUT");
			WL(Indent + "\tNAME " + I.Name);
			WL(Indent + "\tID " + I.Id.ToString());
			WL(Indent + "\tLOGIC " + I.Activation.ToString());
			WL(Indent + "\tTYPE " + I.Type.Id.ToString());
			// Supervised is written through ToString and read back into a bool through Assign.
			WL(Indent + "\tSUP " + I.Supervised.ToString());
			// The enum member's name is written, and ReadSupervisedInput parses that name with
			// Enum.Parse. Renaming a member of eSupervisionMode would make blocks written with the
			// old name fail to parse.
			WL(Indent + "\tSUPERVISIONMODE " + I.SupervisionMode.ToString());
			WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
			// Trigger forms and their order are the same as in WriteInput. A change to one list
			// needs the same change in the other writers and in all three readers.
			if (I.Trigger is ZoneLineAlarmPoint)
				WriteZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
			else if (I.Trigger is PreAlarmPoint)
				WritePreAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is AlarmPoint)
				WriteAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is ExternalFault)
				WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id);
			else if (I.Trigger is TechnicalWarning)
				WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id);
			else if (I.Trigger is ExternalTimeChannel)
				WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
			else if (I.Trigger is TriggerActivateOutput)
			{
				var A = (TriggerActivateOutput)I.Trigger;

				// A null selected output is written as "0", which the reader treats as "no
				// address".
				if (A.SelectedOutput == null)
					WL(Indent + "\tACTIVATEDOUTPUT " + "0");
				else
					WL(Indent + "\tACTIVATEDOUTPUT " + A.SelectedOutput.EBLAddress);
			}
			else if ((I.Type.Id == (uint)eInputType.AirHandling) && (I.Trigger != null))
			{
				// Nothing is written unless the trigger's Tag is a FanControl.
				var FC = I.Trigger.Tag as FanControl;
				if (FC != null)
					WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId);
			}
			else if ((I.Type.Id == (uint)eInputType.FanPhaseFault) && (I.Trigger != null))
			{
				WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
			}

			// Pairs with CheckEnd(Line, "SUPINPUT") in ReadSupervisedInput.
			WL(Indent + "END SUPINPUT");
        }

        /// <summary>
        /// Same layout as WriteInput, with LATCHED and AUTOMATICLED added and KEYINPUT as the block
        /// keyword that ReadKeyInput stops on.
        /// </summary>
        private void WriteKeyInput(KeyInput I, string Indent)
        {
            WL(Indent + "START KEYINPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            // The property name Lathced is written under the keyword LATCHED, and ReadKeyInput
            // maps it back the same way.
            WL(Indent + "\tLATCHED " + I.Lathced.ToString());
            WL(Indent + "\tAUTOMATICLED " + I.AutomaticLED.ToString());
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
            // Trigger dispatch matches WriteInput. Only the first matching test writes anything.
            if (I.Trigger is ZoneLineAlarmPoint)
                WriteZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            else if (I.Trigger is PreAlarmPoint)
                WritePreAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            else if (I.Trigger is AlarmPoint)
                WriteAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            else if (I.Trigger is ExternalFault)
                WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id);
            else if (I.Trigger is TechnicalWarning)
                WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id);
            else if (I.Trigger is ExternalTimeChannel)
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            else if (I.Trigger is TriggerActivateOutput)
            {
                var A = (TriggerActivateOutput)I.Trigger;

                // "0" stands for a missing selected output and is recognised on read.
                if (A.SelectedOutput == null)
                    WL(Indent + "\tACTIVATEDOUTPUT " + "0");
                else
                    WL(Indent + "\tACTIVATEDOUTPUT " + A.SelectedOutput.EBLAddress);
            }
            else if ((I.Type.Id == (uint)eInputType.AirHandling) && (I.Trigger != null))
            {
                var FC = I.Trigger.Tag as FanControl;
				// Without a FanControl in the Tag, no FANCONTROL line is written.
				if (FC != null)
					WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId);
            }
			else if ((I.Type.Id == (uint)eInputType.FanPhaseFault) && (I.Trigger != null))
			{
				WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
			}
			// Must match the "KEYINPUT" keyword that ReadKeyInput checks with CheckEnd.
			WL(Indent + "END KEYINPUT");
        }

		/// <summary>
		/// Writes the container block and one child block per element, each indented one tab deeper
		/// than the container. An empty array still produces the START and END lines.
		/// </summary>
		private void WriteInputs(Input[] Inputs, string Indent)
		{
			WL(Indent + "START INPUTS");

			foreach (Input I in Inputs)
			{
				// The first matching test picks the writer. Any input that is neither a
				// SupervisedInput nor a KeyInput is written as a plain INPUT block.
				if (I is SupervisedInput)
					WriteSupervisedInput((I as SupervisedInput), Indent + "\t");
                else if (I is KeyInput)
                    WriteKeyInput((I as KeyInput), Indent + "\t");
                else
					WriteInput(I, Indent + "\t");
			}
			WL(Indent + "END INPUTS");
		}
		#endregion

		#region Child DeSerialization
		/// <summary>
		/// Reads from the serializer's shared SR reader, so it continues wherever earlier reads
		/// left SR.
		/// </summary>
		private void ReadInput(Input I, bool fAddAlarmPoints)
		{
			ReadInput(SR, I, fAddAlarmPoints);
		}

		private void ReadSupervisedInput(SupervisedInput I, bool fAddAlarmPoints)
		{
			ReadSupervisedInput(SR, I, fAddAlarmPoints);
		}

		private void ReadKeyInput(KeyInput I, bool fAddAlarmPoints)
		{
			ReadKeyInput(SR, I, fAddAlarmPoints);
		}

		/// <summary>
		/// Uses SR like the other wrappers, so the container block is read from the same position
		/// in the stream.
		/// </summary>
		private void ReadInputs(Input[] Inputs, bool fAddAlarmPoints)
		{
			ReadInputs(SR, Inputs, fAddAlarmPoints);
		}
        
        /// <summary>
        /// Parses one input block whose START line has already been consumed. It runs until
        /// NextLine returns no tokens or CheckEnd sees the INPUT end keyword. Keys it does not know
        /// are skipped. When a key appears twice, the later line wins, and each trigger line
        /// replaces any earlier Trigger.
        /// </summary>
        private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
        {
            // These temporaries are shared across keys. iTmp serves both ID and TYPE, which is
            // fine because each branch assigns it before use.
            bool B                  = false;
            uint iTmp               = 0;
            int ixTmp               = 0;
            string Name             = string.Empty;
            // The first line is read before the loop, and each later line is fetched by the loop's
            // step expression.
            string[] Line = NextLine(R);

            // Default for blocks without an IX line, so such an input ends up with
            // InterlockingIndex 1023. A later IX line overwrites it.
            I.InterlockingIndex = 1023;

            // Stops at the END INPUT line written by WriteInput, or when NextLine yields an empty
            // token array.
            for (; Line.Length != 0 && (!CheckEnd(Line, "INPUT")); Line = NextLine(R))
            {
                if (Line[0] == "ID")
                {
                    Assign(ref iTmp, Line);
                    I.Id = iTmp;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Name, Line);
                    I.Name = Name;
                }
                else if (Line[0] == "LOGIC")
                {
                    Assign(ref B, Line);
                    I.Activation = B;
                }
                else if (Line[0] == "TYPE")
                {
                    Assign(ref iTmp, Line);
                    // TYPE holds an id, and the matching input type object comes from
                    // Application.Instance.
                    I.Type = Application.Instance.GetInputType(iTmp);
                }
                else if (Line[0] == "IX")
                {
                    Assign(ref ixTmp, Line);
                    I.InterlockingIndex = ixTmp;
                }
				else if (Line[0] == "EXTERNALTIMECHANNEL")
                {
                    // Find the external time channel in the Document by the provided Name
                    I.Trigger = _Doc.FindTimeChannel(Line[1]);
                    // Parent is set only when the lookup found something. If it found nothing,
                    // Trigger is left null.
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (Line[0] == "EXTERNALFAULT")
                {
                    // UInt32.Parse throws on a value that is not a non-negative 32-bit number, and
                    // a line with no value throws on Line[1]. Neither case is caught here.
                    I.Trigger = _Doc.FindExternalFault(UInt32.Parse(Line[1]));
                    if(I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (Line[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(Line[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
				else if (Line[0] == "ACTIVATEDOUTPUT")	
				{
					// The trigger is created even for "0", so the input still gets an
					// activate-output trigger, just one with no address.
					var tmp = EBLObjectFactory.Instance.CreateTriggerActivateOutput();
					// "0" is the writer's marker for "no output selected". Any other text is kept
					// as the output's address.
					if (Line[1] != "0")
						tmp.OutputEBLAddress = Line[1];
					tmp.Parent = I;
					I.Trigger = tmp;
				}
                else if (Line[0] == "FANCONTROL")
                {
                    // Holds only the fan control id read from the line, the value the writer took
                    // from SystemGlobalFanControlId. It is parented to this input.
                    var tmp = EBLObjectFactory.Instance.CreateFanControlHolder();
					tmp.Parent = I;
					tmp.Id = UInt32.Parse(Line[1]);
					I.Trigger = tmp;
                }
				else if (Line[0] == "FANPHASEFAULT")
				{
					// When no fan phase fault has this name, Trigger is left null and no parent
					// is set.
					I.Trigger = _Doc.FindFanPhaseFault(Line.Length > 1 ? Line[1] : string.Empty);
					// Parent is set only when a fan phase fault with this name exists.
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
				else if (Line[0] == "START")
                {
                    // A nested block starts here. A new trigger object is created and parented
                    // before the matching reader fills it from the following lines. A START line
                    // with any other block name changes nothing.
                    if (Line[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint();				// Create The New Instance
                        I.Trigger.Parent = I;
                        // The trigger is wrapped in a one-element array so the shared block reader
                        // fills this single instance.
                        ReadAlarmPoints(new[] { I.Trigger as AlarmPoint });	// Read From the file
                    }
                    else if (Line[1] == "PREALARMPOINTS")                   
                    {
                        I.Trigger = new PreAlarmPoint();				// Create The New Instance
                        I.Trigger.Parent = I;
                        // The new PreAlarmPoint is passed as AlarmPoint because that is the array
                        // type ReadPreAlarmPoints takes, the same cast WriteInput uses.
                        ReadPreAlarmPoints(new[] { I.Trigger as AlarmPoint });	// Read From the file
                    }

                    else if (Line[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint();			// Create the new instance
                        I.Trigger.Parent = I;
                        // A zone-line block always replaces whatever trigger was set before it.
                        ReadZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint }); // Read from the file
                    }
                }
            }
        }

		/// <summary>
		/// Parses one supervised input block the same way as ReadInput, with SUP and
		/// SUPERVISIONMODE added, and stops at END SUPINPUT.
		/// </summary>
		private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            bool B                  = false;
            uint iTmp               = 0;
            int ixTmp               = 0;
            string Name             = string.Empty;
            string[] Line           = NextLine(R);

            // Inputs whose block has no IX line keep InterlockingIndex 1023.
            I.InterlockingIndex = 1023;

            // The end keyword must match the SUPINPUT line written by WriteSupervisedInput.
            for (; Line.Length != 0 && (!CheckEnd(Line, "SUPINPUT")); Line = NextLine(R))
            {
                if (Line[0] == "ID")
                {
                    Assign(ref iTmp, Line);
                    I.Id = iTmp;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Name, Line);
                    I.Name = Name;
                }
                else if (Line[0] == "LOGIC")
                {
                    Assign(ref B, Line);
                    I.Activation = B;
                }
                else if (Line[0] == "TYPE")
                {
                    Assign(ref iTmp, Line);
                    I.Type = Application.Instance.GetInputType(iTmp);
                }
                else if (Line[0] == "SUP")
                {
                    // The temporary B is reused for SUP after LOGIC, and each use assigns it
                    // first.
                    Assign(ref B, Line);
                    I.Supervised = B;
                }
                else if (Line[0] == "SUPERVISIONMODE")
                {
                    // Enum.Parse matches the member name that WriteSupervisedInput wrote. An
                    // unknown name throws, and so does a line with no value.
                    I.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), Line[1]);
                }
                else if (Line[0] == "IX")
                {
                    Assign(ref ixTmp, Line);
                    I.InterlockingIndex = ixTmp;
                }
                else if (Line[0] == "EXTERNALTIMECHANNEL")
                {
                    // Find the external time channel in the Document by the provided Name
                    I.Trigger = _Doc.FindTimeChannel(Line[1]);
                }
                else if (Line[0] == "EXTERNALFAULT")
                {
                    // UInt32.Parse throws on a malformed id. Parent is set only when the fault is
                    // found.
                    I.Trigger = _Doc.FindExternalFault(UInt32.Parse(Line[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I as EBLObject;
                }
                else if (Line[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(Line[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I as EBLObject;
                }
                else if (Line[0] == "ACTIVATEDOUTPUT")
                {
                    var tmp = EBLObjectFactory.Instance.CreateTriggerActivateOutput();
                    // "0" leaves the new trigger without an output address.
                    if (Line[1] != "0")
                        tmp.OutputEBLAddress = Line[1];
                    tmp.Parent = I;
                    I.Trigger = tmp;
                }
                else if (Line[0] == "FANCONTROL")
                {
                    var tmp = EBLObjectFactory.Instance.CreateFanControlHolder();
                    tmp.Parent = I;
                    // The id read here is the SystemGlobalFanControlId the writer took from the
                    // fan control.
                    tmp.Id = UInt32.Parse(Line[1]);
                    I.Trigger = tmp;
                }
                else if (Line[0] == "FANPHASEFAULT")
                {
                    // A line with no value looks up the empty name instead of failing on Line[1].
                    I.Trigger = _Doc.FindFanPhaseFault(Line.Length > 1 ? Line[1] : string.Empty);
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
				else if (Line[0] == "START")
                {
                    // Each nested block gets a fresh trigger instance, parented before its reader
                    // fills it.
                    if (Line[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint();				// Create The New Instance
                        I.Trigger.Parent = I;
                        ReadAlarmPoints(new[] { I.Trigger as AlarmPoint });	// Read From the file
                    }
                    else if (Line[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint();				// Create The New Instance
                        I.Trigger.Parent = I;
                        ReadPreAlarmPoints(new[] { I.Trigger as AlarmPoint });	// Read From the file
                    }

                    else if (Line[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint();			// Create the new instance
                        I.Trigger.Parent = I;
                        ReadZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint }); // Read from the file
                    }
                }
            }
        }

        /// <summary>
        /// Parses one key input block like ReadInput, with LATCHED and AUTOMATICLED added, and
        /// stops at END KEYINPUT.
        /// </summary>
        private void ReadKeyInput(StreamReader R, KeyInput I, bool fAddAlarmPoints)
        {
            bool B = false;
            uint iTmp = 0;
            int ixTmp = 0;
            string Name = string.Empty;
            string[] Line = NextLine(R);

            // The default for blocks without an IX line is 1023.
            I.InterlockingIndex = 1023;

            // Ends at the KEYINPUT keyword that WriteKeyInput writes on its last line.
            for (; Line.Length != 0 && (!CheckEnd(Line, "KEYINPUT")); Line = NextLine(R))
            {
                if (Line[0] == "ID")
                {
                    Assign(ref iTmp, Line);
                    I.Id = iTmp;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Name, Line);
                    I.Name = Name;
                }
                else if (Line[0] == "LOGIC")
                {
                    Assign(ref B, Line);
                    I.Activation = B;
                }
                else if (Line[0] == "TYPE")
                {
                    Assign(ref iTmp, Line);
                    I.Type = Application.Instance.GetInputType(iTmp);
                }
                else if (Line[0] == "LATCHED")
                {
                    Assign(ref B, Line);
                    // The LATCHED value is stored in the property named Lathced, matching what
                    // WriteKeyInput writes.
                    I.Lathced = B;
                }
                else if (Line[0] == "AUTOMATICLED")
                {
                    Assign(ref B, Line);
                    I.AutomaticLED = B;
                }
                else if (Line[0] == "IX")
                {
                    Assign(ref ixTmp, Line);
                    I.InterlockingIndex = ixTmp;
                }
                else if (Line[0] == "EXTERNALTIMECHANNEL")
                {
                    // Find the external time channel in the Document by the provided Name
                    I.Trigger = _Doc.FindTimeChannel(Line[1]);
                }
                else if (Line[0] == "EXTERNALFAULT")
                {
                    // A malformed id makes UInt32.Parse throw. A missing fault leaves Trigger
                    // null.
                    I.Trigger = _Doc.FindExternalFault(UInt32.Parse(Line[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I as EBLObject;
                }
                else if (Line[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(Line[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I as EBLObject;
                }
                else if (Line[0] == "ACTIVATEDOUTPUT")
                {
                    var tmp = EBLObjectFactory.Instance.CreateTriggerActivateOutput();
                    // "0" means no selected output, so the trigger keeps no address.
                    if (Line[1] != "0")
                        tmp.OutputEBLAddress = Line[1];
                    tmp.Parent = I;
                    I.Trigger = tmp;
                }
                else if (Line[0] == "FANCONTROL")
                {
                    var tmp = EBLObjectFactory.Instance.CreateFanControlHolder();
                    tmp.Parent = I;
                    // UInt32.Parse throws on a malformed fan control id. At that point the holder
                    // is already parented but not yet assigned to the input.
                    tmp.Id = UInt32.Parse(Line[1]);
                    I.Trigger = tmp;
                }
                else if (Line[0] == "FANPHASEFAULT")
                {
                    // When no fan phase fault has this name, Trigger is left null and no parent
                    // is set.
                    I.Trigger = _Doc.FindFanPhaseFault(Line.Length > 1 ? Line[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (Line[0] == "START")
                {
                    // A START line with any other block name sets no trigger.
                    if (Line[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint();				// Create The New Instance
                        I.Trigger.Parent = I;
                        ReadAlarmPoints(new[] { I.Trigger as AlarmPoint });	// Read From the file
                    }
                    else if (Line[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint();				// Create The New Instance
                        I.Trigger.Parent = I;
                        ReadPreAlarmPoints(new[] { I.Trigger as AlarmPoint });	// Read From the file
                    }

                    else if (Line[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint();			// Create the new instance
                        I.Trigger.Parent = I;
                        ReadZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint }); // Read from the file
                    }
                }
            }
        }

		#endregion
	}
}
