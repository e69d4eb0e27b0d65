/*
 * Converts a document's inputs to and from a line-based text block and back again. On the write
 * side, WriteInputs wraps the list in START INPUTS and END INPUTS and hands each input to the
 * writer for its runtime type. Each writer emits a START line, tab-indented key/value lines, at
 * most one trigger entry and an END line. On the read side, ReadInputs walks the lines and fills a
 * pre-built Inputs array by position. Each per-input reader consumes key lines until its END
 * marker, resolving triggers through the document held in _Doc. The overloads without a reader
 * argument read from the shared SR stream.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_1_EBLCloud : IDocumentSerializer
    {
        #region WritingMethods

        /// <summary>
        /// Field lines go one tab deeper than the START and END lines, and nested alarm-point
        /// blocks get the same extra tab. Only one trigger branch runs, so an input contributes at
        /// most one trigger entry.
        /// </summary>
        private void WriteInput(Input I, string Indent)
        {
            WL(Indent + "START INPUT");
            WL(Indent + "\t" + "NAME " + I.Name);
            WL(Indent + "\t" + "ID " + I.Id.ToString());
            WL(Indent + "\t" + "LOGIC " + I.Activation.ToString());
            WL(Indent + "\t" + "TYPE " + I.Type.Id.ToString());
            WL(Indent + "\t" + "IX " + I.InterlockingIndex.ToString());

            // The ZoneLineAlarmPoint and PreAlarmPoint tests come before the AlarmPoint test, so a
            // trigger matching more than one of these types is written by the earliest branch.
            // Alarm-point triggers are wrapped in a one-element array so the list writers can emit
            // them as a nested block.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                WL(Indent + "\t" + "EXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\t" + "TECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\t" + "EXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput T = (TriggerActivateOutput)I.Trigger;
                // A missing output is written as the literal token 0. On reading, that token
                // leaves OutputEBLAddress unset, so a null selection round-trips without an
                // address.
                if (T.SelectedOutput == null)
                {
                    WL(Indent + "\t" + "ACTIVATEDOUTPUT " + "0");
                }
                else
                {
                    WL(Indent + "\t" + "ACTIVATEDOUTPUT " + T.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33u && I.Trigger != null)
            {
                // Reached only when the trigger matched none of the class tests above and the type
                // id is 33. The value comes from the trigger's Tag, and if Tag is not a
                // FanControl, no trigger line is written at all.
                BRARINIA.ZENRELIA.Data.Units.FanControl fanControl = I.Trigger.Tag as BRARINIA.ZENRELIA.Data.Units.FanControl;
                if (fanControl != null)
                {
                    WL(Indent + "\t" + "FANCONTROL " + fanControl.SystemGlobalFanControlId.ToString());
                }
            }
            else if (I.Type.Id == 34u && I.Trigger != null)
            {
                // For type id 34 only the trigger's Name is stored, and the readers later resolve
                // it with FindFanPhaseFault by that name.
                WL(Indent + "\t" + "FANPHASEFAULT " + I.Trigger.Name);
            }

            WL(Indent + "END INPUT");
        }

        /// <summary>
        /// Uses the same layout as WriteInput with SUP and SUPERVISIONMODE added. The mode is
        /// written with its enum ToString, which is the form ReadSupervisedInput parses back with
        /// Enum.Parse. The END SUPINPUT marker is what that reader's loop stops on.
        /// </summary>
        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            WL(Indent + "START SUPINPUT");
            WL(Indent + "\t" + "" + "NAME " + I.Name);
            WL(Indent + "\t" + "ID " + I.Id.ToString());
            WL(Indent + "\t" + "LOGIC " + I.Activation.ToString());
            WL(Indent + "\t" + "TYPE " + I.Type.Id.ToString());
            WL(Indent + "\t" + "SUP " + I.Supervised.ToString());
            WL(Indent + "\t" + "SUPERVISIONMODE " + I.SupervisionMode.ToString());
            WL(Indent + "\t" + "IX " + I.InterlockingIndex.ToString());

            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                WL(Indent + "\t" + "EXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\t" + "TECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\t" + "EXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput T = (TriggerActivateOutput)I.Trigger;
                if (T.SelectedOutput == null)
                {
                    WL(Indent + "\t" + "ACTIVATEDOUTPUT " + "0");
                }
                else
                {
                    WL(Indent + "\t" + "ACTIVATEDOUTPUT " + T.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33u && I.Trigger != null)
            {
                BRARINIA.ZENRELIA.Data.Units.FanControl fanControl = I.Trigger.Tag as BRARINIA.ZENRELIA.Data.Units.FanControl;
                if (fanControl != null)
                {
                    WL(Indent + "\t" + "FANCONTROL " + fanControl.SystemGlobalFanControlId.ToString());
                }
            }
            else if (I.Type.Id == 34u && I.Trigger != null)
            {
                WL(Indent + "\t" + "FANPHASEFAULT " + I.Trigger.Name);
            }

            WL(Indent + "END SUPINPUT");
        }

        /// <summary>
        /// Adds LATCHED and AUTOMATICLED to the common fields. The END KEYINPUT marker has to match
        /// the name ReadKeyInput passes to CheckEnd, or that reader would run past the block.
        /// </summary>
        private void WriteKeyInput(KeyInput I, string Indent)
        {
            WL(Indent + "START KEYINPUT");
            WL(Indent + "\t" + "NAME " + I.Name);
            WL(Indent + "\t" + "ID " + I.Id.ToString());
            WL(Indent + "\t" + "LOGIC " + I.Activation.ToString());
            WL(Indent + "\t" + "TYPE " + I.Type.Id.ToString());
            WL(Indent + "\t" + "LATCHED " + I.Lathced.ToString());
            WL(Indent + "\t" + "AUTOMATICLED " + I.AutomaticLED.ToString());
            WL(Indent + "\t" + "IX " + I.InterlockingIndex.ToString());

            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                WL(Indent + "\t" + "EXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\t" + "TECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\t" + "EXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput T = (TriggerActivateOutput)I.Trigger;
                if (T.SelectedOutput == null)
                {
                    WL(Indent + "\t" + "ACTIVATEDOUTPUT " + "0");
                }
                else
                {
                    WL(Indent + "\t" + "ACTIVATEDOUTPUT " + T.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33u && I.Trigger != null)
            {
                BRARINIA.ZENRELIA.Data.Units.FanControl fanControl = I.Trigger.Tag as BRARINIA.ZENRELIA.Data.Units.FanControl;
                if (fanControl != null)
                {
                    WL(Indent + "\t" + "FANCONTROL " + fanControl.SystemGlobalFanControlId.ToString());
                }
            }
            else if (I.Type.Id == 34u && I.Trigger != null)
            {
                WL(Indent + "\t" + "FANPHASEFAULT " + I.Trigger.Name);
            }

            WL(Indent + "END KEYINPUT");
        }

        /// <summary>
        /// Inputs are written in array order, and ReadInputs depends on that order because it fills
        /// its array slot by slot. The subclass tests must precede the fallback, otherwise a
        /// SupervisedInput or KeyInput would be written as a plain INPUT block and lose its extra
        /// fields.
        /// </summary>
        private void WriteInputs(Input[] Inputs, string Indent)
        {
            WL(Indent + "START INPUTS");

            foreach (Input I in Inputs)
            {
                if (I is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)I, Indent + "\t");
                }
                else if (I is KeyInput)
                {
                    WriteKeyInput((KeyInput)I, Indent + "\t");                    
                }
                else
                {
                    WriteInput(I, Indent + "\t");
                }
            }

            WL(Indent + "END INPUTS");
        }

        #endregion

        #region ReadingMethods
        /***************************************************
        * all read methods now autodetect the ending
        * of the file.
        **************************************************/
        private void ReadInput(Input I, bool fAddAlarmPoints)
        {
            // Delegates to the StreamReader overload using the shared SR field. Like all the
            // readers, it expects the block's START line to have already been consumed by the
            // caller.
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
        /// The caller must already have read the START INPUTS line, and SR is left positioned just
        /// after END INPUTS or at the end of the stream.
        /// </summary>
        private void ReadInputs(Input[] Inputs, bool fAddAlarmPoints)
        {
            ReadInputs(SR, Inputs, fAddAlarmPoints);
        }
        #endregion

        #region ReadingMethods
        /*****************************************************
         * 
         * Note All read methods now adapt to the
         * end of the file.
         * 
         *****************************************************/

        private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
        {
            // a, b and c are scratch targets for Assign. b serves both ID and TYPE, which works
            // because each branch uses b immediately after filling it.
            bool a = false;
            UInt32 b = 0;
            Int32 c = 0;
            string name = string.Empty;            
            string[] ary = NextLine(R);
            
            // Set before the loop so that a block without an IX line keeps 1023, while a block
            // with an IX line overwrites it.
            I.InterlockingIndex = 1023;
            
            // Key lines may come in any order, and an unrecognised first token is skipped without
            // error. When several trigger lines appear, the last one wins because each branch
            // replaces I.Trigger.
            while (ary.Length != 0 && CheckEnd(ary, "INPUT") != true)
            {
                if (ary[0] == "ID") { Assign(ref b, ary); I.Id = b; }
                else if (ary[0] == "NAME") { Assign(ref name, ary); I.Name = name; }
                else if (ary[0] == "LOGIC") { Assign(ref a, ary); I.Activation = a; }
                else if (ary[0] == "TYPE") { Assign(ref b, ary); I.Type = Application.Instance.GetInputType(b);  }
                else if (ary[0] == "IX") { Assign(ref c, ary); I.InterlockingIndex = c; }
                else if (ary[0] == "EXTERNALTIMECHANNEL") 
                {
                    // The time channel is found by name. When nothing matches, Trigger becomes
                    // null and the parent link is skipped.
                    I.Trigger = _Doc.FindTimeChannel(ary[1]);

                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }

                }
                else if (ary[0] == "EXTERNALFAULT") 
                {
                    // uint.Parse throws on a non-numeric or out-of-range id, which ends the whole
                    // read rather than just this input.
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(ary[1]));
                    if (I.Trigger != null) I.Trigger.Parent = I;
                }
                else if (ary[0] == "TECHNICALWARNING") 
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(ary[1]));
                    if (I.Trigger != null) I.Trigger.Parent = I;
                }
                else if (ary[0] == "ACTIVATEDOUTPUT") 
                {
                    // A fresh trigger is created for every ACTIVATEDOUTPUT line. Only a token
                    // other than 0 is stored as the address text, mirroring the writer's 0 for a
                    // null SelectedOutput.
                    TriggerActivateOutput Trigger = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (ary[1] != "0")
                    {
                        Trigger.OutputEBLAddress = ary[1];
                    }
                    Trigger.Parent = I;
                    I.Trigger = Trigger;
                }
                else if (ary[0] == "FANCONTROL")
                {
                    // Only the numeric id written from SystemGlobalFanControlId is kept, in the
                    // holder's Id. Nothing in this branch sets the holder's Tag.
                    EBLObject fanControlConnection = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    fanControlConnection.Parent = I;
                    fanControlConnection.Id = uint.Parse(ary[1]);
                    I.Trigger = fanControlConnection;
                }
                else if (ary[0] == "FANPHASEFAULT")
                {
                    // When no fan phase fault has this name, Trigger is left null and no parent
                    // is set.
                    I.Trigger = _Doc.FindFanPhaseFault(ary.Length > 1 ? ary[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (ary[0] == "START") 
                {
                    // The new alarm point gets its Parent before the nested reader runs, and that
                    // reader consumes lines up to its own END marker. Afterwards this loop
                    // continues with the next field of the input. A START with any other name is
                    // ignored, and its inner lines are then seen by this loop as ordinary field
                    // lines.
                    if (ary[1] == "APS") 
                    { 
                        I.Trigger = new AlarmPoint { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }); 
                    }
                    else if (ary[1] == "PREAPS") 
                    { 
                        I.Trigger = new PreAlarmPoint { Parent = I };
                        // The PreAlarmPoint goes in an AlarmPoint array, matching the array type
                        // WritePreAlarmPoints is given on the write side.
                        ReadPreAlarmPoints((new AlarmPoint[] { I.Trigger as AlarmPoint })); 
                    }
                    else if (ary[1] == "ZAPS") 
                    { 
                        I.Trigger = new ZoneLineAlarmPoint { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }

                ary = NextLine(R);
            }
        }

        /// <summary>
        /// Follows the same loop as ReadInput. The scratch flag A is shared by LOGIC and SUP, each
        /// of which copies it out at once.
        /// </summary>
        private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            bool A = false;
            UInt32 b = 0;
            Int32 c = 0;
            string name = string.Empty;            
            string[] ary = NextLine(R);

            I.InterlockingIndex = 1023;

            while (ary.Length != 0 && CheckEnd(ary, "SUPINPUT") != true)
            {
                // SUPERVISIONMODE is parsed with Enum.Parse. This overload matches names
                // case-sensitively and throws ArgumentException for a name that eSupervisionMode
                // does not define.
                if (ary[0] == "ID") { Assign(ref b, ary); I.Id = b; }
                else if (ary[0] == "NAME") { Assign(ref name, ary); I.Name = name; }
                else if (ary[0] == "LOGIC") { Assign(ref A, ary); I.Activation = A; }
                else if (ary[0] == "TYPE") { Assign(ref b, ary); I.Type = Application.Instance.GetInputType(b); }
                else if (ary[0] == "SUP") { Assign(ref A, ary); I.Supervised = A; }
                else if (ary[0] == "SUPERVISIONMODE") { I.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), ary[1]); }
                else if (ary[0] == "IX") { Assign(ref c, ary); I.InterlockingIndex = c; }
                else if (ary[0] == "EXTERNALTIMECHANNEL") { I.Trigger = _Doc.FindTimeChannel(ary[1]); if (I.Trigger != null) I.Trigger.Parent = I; }
                else if (ary[0] == "EXTERNALFAULT") 
                { 
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(ary[1]));
                    if (I.Trigger != null) I.Trigger.Parent = I;
                }
                else if (ary[0] == "TECHNICALWARNING") 
                { 
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(ary[1]));
                    if (I.Trigger != null) I.Trigger.Parent = I;
                }
                else if (ary[0] == "ACTIVATEDOUTPUT") 
                {
                    TriggerActivateOutput Trigger = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (ary[1] != "0")
                    {
                        Trigger.OutputEBLAddress = ary[1];
                    }
                    Trigger.Parent = I;
                    I.Trigger = Trigger;
                }
                else if (ary[0] == "FANCONTROL")
                {
                    EBLObject fanControlConnection = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    fanControlConnection.Parent = I;
                    fanControlConnection.Id = uint.Parse(ary[1]);
                    I.Trigger = fanControlConnection;
                }
                else if (ary[0] == "FANPHASEFAULT")
                {
                    // The length check means a FANPHASEFAULT line without a name looks up the
                    // empty string instead of reading past the end of the token array.
                    I.Trigger = _Doc.FindFanPhaseFault(ary.Length > 1 ? ary[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (ary[0] == "START")
                {
                    if (ary[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (ary[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint { Parent = I };
                        ReadPreAlarmPoints((new AlarmPoint[] { I.Trigger as AlarmPoint }));
                    }
                    else if (ary[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }

                ary = NextLine(R);
            }
        }


        /// <summary>
        /// LATCHED is stored in the property spelled Lathced, which is the same property
        /// WriteKeyInput reads, so the round trip stays consistent.
        /// </summary>
        private void ReadKeyInput(StreamReader R, KeyInput I, bool fAddAlarmPoints)
        {
            bool A = false;
            UInt32 b = 0;
            Int32 c = 0;
            string name = string.Empty;
            string[] ary = NextLine(R);

            I.InterlockingIndex = 1023;

            while (ary.Length != 0 && CheckEnd(ary, "KEYINPUT") != true)
            {
                // Uses the same keyword dispatch as the other readers, with LATCHED and
                // AUTOMATICLED handled in addition.
                if (ary[0] == "ID") { Assign(ref b, ary); I.Id = b; }
                else if (ary[0] == "NAME") { Assign(ref name, ary); I.Name = name; }
                else if (ary[0] == "LOGIC") { Assign(ref A, ary); I.Activation = A; }
                else if (ary[0] == "TYPE") { Assign(ref b, ary); I.Type = Application.Instance.GetInputType(b); }
                else if (ary[0] == "LATCHED") { Assign(ref A, ary); I.Lathced = A; }
                else if (ary[0] == "AUTOMATICLED") { Assign(ref A, ary); I.AutomaticLED = A; }
                else if (ary[0] == "IX") { Assign(ref c, ary); I.InterlockingIndex = c; }
                else if (ary[0] == "EXTERNALTIMECHANNEL") { I.Trigger = _Doc.FindTimeChannel(ary[1]); }
                else if (ary[0] == "EXTERNALFAULT") 
                { 
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(ary[1]));
                    if (I.Trigger != null) I.Trigger.Parent = I;
                }
                else if (ary[0] == "TECHNICALWARNING") 
                { 
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(ary[1]));
                    if (I.Trigger != null) I.Trigger.Parent = I;
                }
                else if (ary[0] == "ACTIVATEDOUTPUT") 
                {
                    TriggerActivateOutput Trigger = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (ary[1] != "0")
                    {
                        Trigger.OutputEBLAddress = ary[1];
                    }
                    Trigger.Parent = I;
                    I.Trigger = Trigger;
                }
                else if (ary[0] == "FANCONTROL")
                {
                    EBLObject fanControlConnection = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    fanControlConnection.Parent = I;
                    fanControlConnection.Id = uint.Parse(ary[1]);
                    I.Trigger = fanControlConnection;
                }
                else if (ary[0] == "FANPHASEFAULT")
                {
                    I.Trigger = _Doc.FindFanPhaseFault(ary.Length > 1 ? ary[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (ary[0] == "START")
                {
                    if (ary[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (ary[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint { Parent = I };
                        ReadPreAlarmPoints((new AlarmPoint[] { I.Trigger as AlarmPoint }));
                    }
                    else if (ary[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }

                ary = NextLine(R);
            }
        }

        /// <summary>
        /// Inputs must already hold one object per block, in file order and of the matching
        /// subclass. The casts throw InvalidCastException on a mismatch, and more blocks than slots
        /// throw IndexOutOfRangeException. For example, START SUPINPUT followed by START INPUT
        /// fills Inputs[0] and then Inputs[1].
        /// </summary>
        private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] ary = NextLine(R);
            int n = 0;

            // The loop needs at least two tokens because it tests ary[1], so a one-token line ends
            // the scan as well. Lines whose second token is not an input kind are skipped without
            // advancing n.
            while (ary.Length > 1 && CheckEnd(ary, "INPUTS") != true)
            {
                if (ary[1] == "INPUT") 
                {
                    ReadInput(R, Inputs[n++], fAddAlarmPoints);
                }
                else if (ary[1] == "SUPINPUT") 
                {
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[n++], fAddAlarmPoints);
                }
                else if (ary[1] == "KEYINPUT")
                {
                    ReadKeyInput(R, (KeyInput)Inputs[n++], fAddAlarmPoints);
                }

                ary = NextLine(R);
            }
        }

        #endregion

        /// <summary>
        /// Converts the text with Parser.ToShortCodes, takes its UTF-16 little-endian bytes and
        /// Base64-encodes them. For example, if the converted text is "A", the bytes are 41 00 and
        /// the result is QQA=.
        /// </summary>
        private string ToBase64(string ce)
        {
            string MCARBES = Parser.ToShortCodes(ce);
            return Convert.ToBase64String(Encoding.Unicode.GetBytes(MCARBES));
        }
    }
}
