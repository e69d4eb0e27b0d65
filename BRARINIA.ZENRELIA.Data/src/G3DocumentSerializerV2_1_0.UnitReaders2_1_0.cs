/*
 * Reads the loop part of a line-based configuration text into Loop objects and their loop units,
 * and writes loops and their I/O matrix board blocks back out. ReadLoops fills existing loops by
 * position. ReadLoop takes each loop's own keys and passes a LOOPUNITS block to ReadLoopUnits,
 * which picks a unit reader from the second token of each START line. Each unit reader builds a
 * new unit and fills it from NAME, ID and keys of its own type, then the dispatcher sets the
 * parent and hands the unit to the document. All readers pull lines through the same NextLine
 * call, so a nested reader moves the position its caller continues from. WriteLoops and WriteIOMS
 * walk one loop collection in the same order, and ReadIOMS must run after ReadLoops so each IOM
 * section lands on the loop of the same position.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_1_0
    {
        //Loop Units
        private LoopUnit ReadASB3379()
        {
            // ReadLoopUnits calls this right after it has consumed the START ASB3379 line. The
            // method reads until END ASB3379 or the end of input and returns the unit as filled so
            // far. String, Integer and Boolean are scratch values shared by all keys of one type:
            // each branch passes one to Assign and then copies it into the unit.
            string String = string.Empty;
            // The unit starts with the values its constructor gives it, so any key that is missing
            // from the file keeps that value.
            ASB3379 ASB3379 = new ASB3379();
            uint Integer = 0;

            bool Boolean = false;

            #region Reading
            // In this reader, the sound-type and OUTPUTS tests are separate if statements, not
            // else-if. Each line is still matched by at most one key, because the keys are all
            // different.
            for (string[] Tokens = NextLine(); Tokens != null && Tokens.Length != 0 && CheckEnd(Tokens, "ASB3379") == false;
                 Tokens = NextLine())
            {
                // Keys are matched by exact, case-sensitive string comparison on the first token.
                // A line whose first token matches no key is skipped. If a key appears twice, the
                // later line wins, because each branch simply overwrites the property.
                if (Tokens[0] == "NAME")
                {
                    Assign(ref String, Tokens);
                    ASB3379.Name = String;
                }
                else if (Tokens[0] == "ID")
                {
                    Assign(ref Integer, Tokens);
                    ASB3379.Id = Integer;
                }
                if (Tokens[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse is case-sensitive here and throws on a name that eSoundType does
                    // not define. A single bad value stops the read. Tokens must also hold a
                    // second element.
                    ASB3379.HighPrioritySoundType = (eSoundType) Enum.Parse(typeof(eSoundType), Tokens[1]);
                }
                if (Tokens[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    ASB3379.LowPrioritySoundType = (eSoundType) Enum.Parse(typeof(eSoundType), Tokens[1]);
                }
                if (Tokens[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    ASB3379.MediumPrioritySoundType = (eSoundType) Enum.Parse(typeof(eSoundType), Tokens[1]);
                }
                // Only a START line reads Tokens[1], so any START line must carry a second token
                // or the read stops with an index error.
                if (Tokens[0] == "START")
                {
                    // Only OUTPUTS is handled for this unit. Any other START line is passed over,
                    // and its body lines are then seen one by one by this loop.
                    if (Tokens[1] == "OUTPUTS")
                    {
                        ReadOutputs(ASB3379.GetOutputs());
                    }
                }
                // HIGHSOUND can come before or after the OUTPUTS section, because every line is
                // tested against all keys no matter where it appears.
                if (Tokens[0] == "HIGHSOUND")
                {
                    Assign(ref Boolean, Tokens);
                    ASB3379.HighSoundOutput = Boolean;
                }
            }
            #endregion

            // The unit is returned without a parent. ReadLoopUnits attaches it to the loop and
            // hands it to the document.
            return ASB3379;
        }

        /// <summary>
        /// This reader has the same structure as ReadASB3379, but all keys are in one else-if
        /// chain. A START line naming anything other than OUTPUTS or INPUTS is passed over, and its
        /// body lines go through this loop one by one. Reading ends at END MIO3361.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            string String = string.Empty;
            MIO3361 MIO3361 = new MIO3361();
            uint Integer = 0;
            bool Boolean = false;

            #region Reading
            for (string[] Tokens = NextLine(); Tokens != null && Tokens.Length != 0 && CheckEnd(Tokens, "MIO3361") == false;
                Tokens = NextLine())
            {
                if (Tokens[0] == "NAME")
                {
                    Assign(ref String, Tokens);
                    MIO3361.Name = String;
                }
                else if (Tokens[0] == "ID")
                {
                    Assign(ref Integer, Tokens);
                    MIO3361.Id = Integer;
                }
                else if (Tokens[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref Boolean, Tokens);
                    // Index 0 and 1 are the two input channels, matching the suffixes 1 and 2 of
                    // the key. AlarmAtShortCircuit must have at least two entries.
                    MIO3361.AlarmAtShortCircuit[0] = Boolean;
                }
                else if (Tokens[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref Boolean, Tokens);
                    MIO3361.AlarmAtShortCircuit[1] = Boolean;
                }
                else if (Tokens[0] == "START")
                {
                    if (Tokens[1] == "OUTPUTS")
                    {
                        // ReadOutputs gets the unit's own output list from GetOutputs, so the
                        // entries it reads end up on this unit without being assigned back.
                        ReadOutputs(MIO3361.GetOutputs());
                    }
                    else if (Tokens[1] == "INPUTS")
                    {
                        // The inputs are read into the list returned by GetInputs. This fills the
                        // unit's own collection, so nothing needs to be assigned back.
                        ReadInputs(MIO3361.GetInputs(), false);
                    }
                }
            }
            #endregion

            return MIO3361;
        }

        /// <summary>
        /// Reads an EXITLIGHT section into a new ExitLight. It takes NAME and ID, plus OUTPUTS and
        /// INPUTS sections read into the unit's own lists. The section tag EXITLIGHT is also the
        /// tag ReadLoopUnits dispatches on. Any other line is skipped.
        /// </summary>
        private LoopUnit ReadExitLight()
        {
            string String = string.Empty;
            ExitLight ExitLight = new ExitLight();
            uint Integer = 0;

            #region Reading
            for (string[] Tokens = NextLine(); Tokens != null && Tokens.Length != 0 && CheckEnd(Tokens, "EXITLIGHT") == false;
                 Tokens = NextLine())
            {
                if (Tokens[0] == "NAME")
                {
                    Assign(ref String, Tokens);
                    ExitLight.Name = String;
                }
                else if (Tokens[0] == "ID")
                {
                    Assign(ref Integer, Tokens);
                    ExitLight.Id = Integer;
                }
                else if (Tokens[0] == "START")
                {
                    if (Tokens[1] == "OUTPUTS")
                    {
                        ReadOutputs(ExitLight.GetOutputs());
                    }
                    else if (Tokens[1] == "INPUTS")
                    {
                        // The second argument false is passed by every input reader in this file.
                        // What it selects is decided inside ReadInputs.
                        ReadInputs(ExitLight.GetInputs(), false);
                    }
                }
            }
            #endregion

            return ExitLight;
        }

        /// <summary>
        /// Reads a MIO3361FORFANCONTROL section. It shares the NAME, ID and OUTPUTS handling of the
        /// plain MIO3361 reader but adds fan-control keys. It does not keep the inputs: an INPUTS
        /// section is consumed without storing anything.
        /// </summary>
        private LoopUnit ReadMIO3361ForFanControl()
        {
            // Integer is shared by ID, FANCONTROL and FAULTDETECTIONTIME, and Boolean by five flag
            // keys. Each branch passes the shared value to Assign before copying it out.
            string String = string.Empty;
            bool Boolean = false;
            uint Integer = 0;
            MIO3361ForFanControl MIO3361ForFanControl = new MIO3361ForFanControl();

            #region Reading
            for (string[] Tokens = NextLine();
                 Tokens != null && Tokens.Length != 0 && CheckEnd(Tokens, "MIO3361FORFANCONTROL") == false;
                 Tokens = NextLine())
            {
                if (Tokens[0] == "NAME")
                {
                    Assign(ref String, Tokens);
                    MIO3361ForFanControl.Name = String;
                }
                else if (Tokens[0] == "ID")
                {
                    Assign(ref Integer, Tokens);
                    MIO3361ForFanControl.Id = Integer;
                }
                else if (Tokens[0] == "SUPERVISED")
                {
                    // SUPERVISED sets InputSupervised even though the INPUTS section itself is
                    // discarded below, so the flag and the input data are handled separately.
                    Assign(ref Boolean, Tokens);
                    MIO3361ForFanControl.InputSupervised = Boolean;
                }
                else if (Tokens[0] == "FANCONTROL")
                {
                    Assign(ref Integer, Tokens);
                    // The value is read as uint and narrowed to ushort without a check. Anything
                    // above 65535 wraps, for example 70000 becomes 4464.
                    MIO3361ForFanControl.FanControlSystemGlobalId = (ushort) Integer;
                }
                else if (Tokens[0] == "LATCHOUTPUT")
                {
                    Assign(ref Boolean, Tokens);
                    MIO3361ForFanControl.OutputLatched = Boolean;
                }
                else if (Tokens[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref Boolean, Tokens);
                    MIO3361ForFanControl.OutputStopRelayLatched = Boolean;
                }
                else if (Tokens[0] == "ENHANCED")
                {
                    Assign(ref Boolean, Tokens);
                    MIO3361ForFanControl.EnhancedFanControl = Boolean;
                }
                else if (Tokens[0] == "FAULTDETECTIONTIME")
                {
                    // FaultDetectionTime keeps the full uint, unlike FANCONTROL above, so no
                    // wrapping happens here.
                    Assign(ref Integer, Tokens);
                    MIO3361ForFanControl.FaultDetectionTime = Integer;
                }
                else if (Tokens[0] == "ACTIVATION")
                {
                    Assign(ref Boolean, Tokens);
                    MIO3361ForFanControl.Activation = Boolean;
                }
                else if (Tokens[0] == "START")
                {
                    // OUTPUTS is read into the unit. For INPUTS, the inner while loop calls
                    // NextLine until it meets END INPUTS. The for loop's own NextLine then moves
                    // past that END line, so none of the input lines are matched against the keys
                    // above.
                    if (Tokens[1] == "OUTPUTS")
                    {
                        ReadOutputs(MIO3361ForFanControl.GetOutputs());
                    }
                    else if (Tokens[1] == "INPUTS")
                    {
                        //For some reason the Fan Control IOB was not in use.  	
                        while (CheckEnd(Tokens, "INPUTS") == false)
                            Tokens = NextLine();
                    }
                }
            }
            #endregion

            return MIO3361ForFanControl;
        }

        /// <summary>
        /// Reads an AB4380 section into an AddressableBeacon4380. The file tag AB4380 differs from
        /// the method and type names, and ReadLoopUnits dispatches on that tag. START and OUTPUTS
        /// are tested in one condition. A START line with a different second token fails that test,
        /// and the lines of that section are then matched one by one like ordinary keys.
        /// </summary>
        private LoopUnit ReadAddressableBeacon4380()
        {
            string String = string.Empty;
            uint Integer = 0;

            #region Reading
            // Unlike most readers in this file, the unit is created inside the region after the
            // scratch values. Its defaults are the same either way, because the object is built
            // before the first line is read.
            AddressableBeacon4380 AddressableBeacon4380 = new AddressableBeacon4380();

            for (string[] Tokens = NextLine();
                  Tokens != null && Tokens.Length != 0 && CheckEnd(Tokens, "AB4380") == false; Tokens = NextLine())
            {
                if (Tokens[0] == "NAME")
                {
                    Assign(ref String, Tokens);
                    AddressableBeacon4380.Name = String;
                }
                else if (Tokens[0] == "ID")
                {
                    Assign(ref Integer, Tokens);
                    AddressableBeacon4380.Id = Integer;
                }
                else if (Tokens[0] == "START" && Tokens[1] == "OUTPUTS")
                {
                    ReadOutputs(AddressableBeacon4380.GetOutputs());
                }
            }
            #endregion

            return AddressableBeacon4380;
        }

        /// <summary>
        /// Reads an LI4383 section into an EnhancedLightIndicator4383 using the same pattern as the
        /// AB4380 reader: NAME, ID and one OUTPUTS section. The tag LI4383 is what ReadLoopUnits
        /// matches.
        /// </summary>
        private LoopUnit ReadEnhancedLightIndicator4383()
        {
            string String = string.Empty;
            uint Integer = 0;

            #region Reading
            EnhancedLightIndicator4383 EnhancedLightIndicator= new EnhancedLightIndicator4383();

            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "LI4383")==false; Tokens=NextLine())
            {
                    if(Tokens[0]=="NAME")
                    {
                        Assign(ref String, Tokens);
                        EnhancedLightIndicator.Name= String;
                    }
                    else if(Tokens[0]=="ID")
                    {
                        Assign(ref Integer, Tokens);
                        EnhancedLightIndicator.Id= Integer;
                    }
                    else if (Tokens[0] == "START" && Tokens[1] == "OUTPUTS")
                    {
                        ReadOutputs(EnhancedLightIndicator.GetOutputs());
                    }
            }
            #endregion

            return EnhancedLightIndicator;
        }
        
        /// <summary>
        /// Reads a 9901 section into a TwoOutputs9901. Only NAME, ID and OUTPUTS are taken. A START
        /// INPUTS line would fail the combined test, and its body lines would go through this loop
        /// as unmatched keys.
        /// </summary>
        private LoopUnit Read9901()
        {
            string String = string.Empty;
            uint Integer = 0;

            #region Reading
            TwoOutputs9901 TwoOutputs= new TwoOutputs9901();

            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "9901")==false; Tokens=NextLine())
            {
                if(Tokens[0]=="NAME")
                {
                    Assign(ref String, Tokens);
                    TwoOutputs.Name= String;
                }
                else if(Tokens[0]=="ID")
                {
                    Assign(ref Integer, Tokens);
                    TwoOutputs.Id= Integer;
                }
                else if(Tokens[0]=="START" && Tokens[1]=="OUTPUTS")
                {
                    ReadOutputs(TwoOutputs.GetOutputs());
                }
            }
            #endregion

            return TwoOutputs;
        }

        /// <summary>
        /// Reads a 9902 section into a TwoInputs9902. This reader mirrors the 9901 reader but only
        /// accepts an INPUTS section.
        /// </summary>
        private LoopUnit Read9902()
        {
            string String = string.Empty;
            uint Integer = 0;

            #region Reading
            TwoInputs9902 TwoInputs= new TwoInputs9902();

            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "9902")==false; Tokens=NextLine())
            {
                if(Tokens[0]=="NAME")
                {
                    Assign(ref String, Tokens);
                    TwoInputs.Name= String;
                }
                else if(Tokens[0]=="ID")
                {
                    Assign(ref Integer, Tokens);
                    TwoInputs.Id= Integer;
                }
                else if(Tokens[0]=="START" && Tokens[1]=="INPUTS")
                {
                    ReadInputs(TwoInputs.GetInputs(), false);
                }
            }
            #endregion

            return TwoInputs;
        }

        /// <summary>
        /// Reads a 9903 section into a ZoneInterface9903. Its only list is the alarm points, and
        /// each point gets this unit as its parent once the list has been read.
        /// </summary>
        private LoopUnit Read9903()
        {
            string String = string.Empty;
            uint Integer = 0;

            #region Reading
            ZoneInterface9903 ZoneInterface= new ZoneInterface9903();

            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "9903")==false; Tokens=NextLine())
            {
                if(Tokens[0]=="NAME")
                {
                    Assign(ref String, Tokens);
                    ZoneInterface.Name= String;
                }
                else if(Tokens[0]=="ID")
                {
                    Assign(ref Integer, Tokens);
                    ZoneInterface.Id= Integer;
                }
                else if(Tokens[0]=="START" && Tokens[1]=="ALARMPOINTS")
                {
                    // ReadAlarmPoints fills the list returned by GetAlarmPoints, and the foreach
                    // below walks that same list again to set each parent.
                    ReadAlarmPoints(ZoneInterface.GetAlarmPoints());
                    // The parent of each alarm point is set after the whole list has been read.
                    // Points added by ReadAlarmPoints therefore end up pointing at this unit.
                    foreach(AlarmPoint A in ZoneInterface.GetAlarmPoints())
                    {
                        A.Parent = (EBLObject)ZoneInterface;
                    }
                }
            }
            #endregion

            return ZoneInterface;
        }

        /// <summary>
        /// Reads a 9904 section into a TwoOutputsTwoInputs9904. Both lists are optional and can
        /// appear in either order. Each is read into the unit's own collection.
        /// </summary>
        private LoopUnit Read9904()
        {
            string String = string.Empty;
            uint Integer = 0;

            #region Reading
            TwoOutputsTwoInputs9904 TwoOutTwoIn= new TwoOutputsTwoInputs9904();

            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "9904")==false; Tokens=NextLine())
            {
                if(Tokens[0]=="NAME")
                {
                    Assign(ref String, Tokens);
                    TwoOutTwoIn.Name= String;
                }
                else if(Tokens[0]=="ID")
                {
                    Assign(ref Integer, Tokens);
                    TwoOutTwoIn.Id= Integer;
                }
                else if(Tokens[0]=="START")
                {
                    if(Tokens[1]=="OUTPUTS")
                    {
                        ReadOutputs(TwoOutTwoIn.GetOutputs());
                    }
                    else if(Tokens[1]=="INPUTS")
                    {
                        ReadInputs(TwoOutTwoIn.GetInputs(), false);
                    }
                }
            }
            #endregion

            return TwoOutTwoIn;
        }

        /// <summary>
        /// Reads a 9905 section into a ZoneInterfaceFor4Zones9905. The four USED flags and a
        /// ZONELINEALARMPOINTS section describe up to four zones. The order of lines matters here:
        /// the removal of unused zones runs when the alarm point section is read, so it uses the
        /// flags read up to that point.
        /// </summary>
        private LoopUnit Read9905()
        {
            string String = string.Empty;
            uint Integer = 0;
            bool Boolean = false;

            #region Reading
            ZoneInterfaceFor4Zones9905 ZoneInterface= new ZoneInterfaceFor4Zones9905();

            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "9905")==false; Tokens=NextLine())
            {
                if(Tokens[0]=="NAME")
                {
                    Assign(ref String, Tokens);
                    ZoneInterface.Name= String;
                }
                else if(Tokens[0]=="ID")
                {
                    Assign(ref Integer, Tokens);
                    ZoneInterface.Id= Integer;
                }
                else if(Tokens[0]=="USED0")
                {
                    Assign(ref Boolean, Tokens);
                    // The four USED keys map to zones 0 to 3. ZoneIsUsed is indexed together with
                    // ZoneLineAlarmPoints below, so both must have the same length.
                    ZoneInterface.ZoneIsUsed[0]= Boolean;
                }
                else if(Tokens[0]=="USED1")
                {
                    Assign(ref Boolean, Tokens);
                    ZoneInterface.ZoneIsUsed[1]= Boolean;
                }
                else if(Tokens[0]=="USED2")
                {
                    Assign(ref Boolean, Tokens);
                    ZoneInterface.ZoneIsUsed[2]= Boolean;
                }
                else if(Tokens[0]=="USED3")
                {
                    Assign(ref Boolean, Tokens);
                    ZoneInterface.ZoneIsUsed[3]= Boolean;
                }
                else if(Tokens[0]=="START" && Tokens[1]=="ZONELINEALARMPOINTS")
                {
                    // The alarm point objects are created before reading, each with Parent already
                    // set. ReadZoneLineAlarmPoints then fills objects that already exist.
                    for(int i= 0; i<ZoneInterface.ZoneLineAlarmPoints.Length; i++)
                        ZoneInterface.ZoneLineAlarmPoints[i]= new ZoneLineAlarmPoint{Parent= ZoneInterface};			
                    // ReadZoneLineAlarmPoints gets the array itself and fills the objects that
                    // were just created in it. If a second ZONELINEALARMPOINTS section appears,
                    // all entries are rebuilt first, so the data from the first section is lost.
                    ReadZoneLineAlarmPoints(ZoneInterface.ZoneLineAlarmPoints);
                    // Zones whose USED flag is false have their alarm point removed, so they are
                    // saved as null. This uses whatever ZoneIsUsed holds at this moment. Any USEDn
                    // line that comes after this section in the file does not affect the removal,
                    // so the writer must put the USED flags first.
                    for(int i= 0; i<ZoneInterface.ZoneLineAlarmPoints.Length; i++)
                    {
                        // Example: with USED0 and USED2 true and USED1 and USED3 false, entries 1
                        // and 3 become null, while entries 0 and 2 keep the data read from the
                        // file. If there are no USED lines at all, the result depends on what
                        // ZoneIsUsed held when the unit was built.
                        if(ZoneInterface.ZoneIsUsed[i]== false)
                            ZoneInterface.ZoneLineAlarmPoints[i]= null;
                    }
                }
            }
            #endregion

            return ZoneInterface;
        }

        /// <summary>
        /// Reads a 9906 section into an AlarmDeviceUnit9906. It takes NAME, ID and one OUTPUTS
        /// section, following the same pattern as the 9901 reader.
        /// </summary>
        private LoopUnit Read9906()
        {
            string String = string.Empty;
            uint Integer = 0;

            #region Reading
            AlarmDeviceUnit9906 ADU= new AlarmDeviceUnit9906();

            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "9906")==false; Tokens=NextLine())
            {
                if(Tokens[0]=="NAME")
                {
                    Assign(ref String, Tokens);
                    ADU.Name= String;
                }
                else if(Tokens[0]=="ID")
                {
                    Assign(ref Integer, Tokens);
                    ADU.Id= Integer;
                }
                else if(Tokens[0]=="START" && Tokens[1]=="OUTPUTS")
                {
                    ReadOutputs(ADU.GetOutputs());
                }
            }
            #endregion

            return ADU;
        }

        /// <summary>
        /// Reads a 9907 section into an IsolatorForPowerSupply9907. Only NAME and ID are taken.
        /// Every START section inside is passed over, and its body lines are read here as unmatched
        /// keys until END 9907.
        /// </summary>
        private LoopUnit Read9907()
        {
            string String = string.Empty;
            uint Integer = 0;

            #region Reading
            IsolatorForPowerSupply9907 Isolator= new IsolatorForPowerSupply9907();

            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "9907")==false; Tokens=NextLine())
            {
                if(Tokens[0]=="NAME")
                {
                    Assign(ref String, Tokens);
                    Isolator.Name= String;
                }
                else if(Tokens[0]=="ID")
                {
                    Assign(ref Integer, Tokens);
                    Isolator.Id= Integer;
                }
            }
            #endregion

            return Isolator;
        }

        /// <summary>
        /// Reads a 9909 section into an OpticalSmokeDetector9909. It takes NAME, ID, an ALARMPOINTS
        /// list whose entries get this unit as their parent, and one algorithm data block.
        /// </summary>
        private LoopUnit Read9909()
        {
            string String = string.Empty;
            uint Integer = 0;

            #region Reading
            OpticalSmokeDetector9909 OSD= new OpticalSmokeDetector9909();

            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "9909")==false; Tokens=NextLine())
            {
                if(Tokens[0]=="NAME")
                {
                    Assign(ref String, Tokens);
                    OSD.Name= String;
                }
                else if(Tokens[0]=="ID")
                {
                    Assign(ref Integer, Tokens);
                    OSD.Id= Integer;
                }
                else if(Tokens[0]=="START")
                {
                    if(Tokens[1]=="ALARMPOINTS")
                    {
                        ReadAlarmPoints(OSD.GetAlarmPoints());
                        foreach(AlarmPoint A in OSD.GetAlarmPoints())
                        {
                            // Unlike the 9903 reader, the unit is assigned to Parent without an
                            // explicit cast.
                            A.Parent = OSD;
                        }
                    }
                    else if(Tokens[1]=="ALGORITHMDATALIST")
                    {

                        // The single algorithm data object is wrapped in a one-element array
                        // because the list reader takes an array. The object itself is filled, not
                        // a copy.
                        ReadAlgorithmDataList(new AlgorithmData[]{OSD.AlgorithmData}, 0, 21);
                    }
                }
            }
            #endregion

            return OSD;
        }

        /// <summary>
        /// Reads a 9910 section into an AHD9910, using the same layout as the 9909 reader. The
        /// ALGORITHMDATALIST section fills HeatAlgorithmData instead of AlgorithmData.
        /// </summary>
        private LoopUnit Read9910()
        {
            string String = string.Empty;
            uint Integer = 0;

            #region Reading
            AHD9910 AHD= new AHD9910();

            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "9910")==false; Tokens=NextLine())
            {
                if(Tokens[0]=="NAME")
                {
                    Assign(ref String, Tokens);
                    AHD.Name= String;
                }
                else if(Tokens[0]=="ID")
                {
                    Assign(ref Integer, Tokens);
                    AHD.Id= Integer;
                }
                else if(Tokens[0]=="START")
                {
                    if(Tokens[1]=="ALARMPOINTS")
                    {
                        ReadAlarmPoints(AHD.GetAlarmPoints());
                        foreach(AlarmPoint A in AHD.GetAlarmPoints())
                            A.Parent= AHD;
                    }
                    else if(Tokens[1]=="ALGORITHMDATALIST")
                    {
                        // Same wrapping as for 9909, here for the heat algorithm data of this
                        // detector.
                        ReadAlgorithmDataList(new AlgorithmData[]{AHD.HeatAlgorithmData}, 1, 22);
                    }
                }
            }
            #endregion

            return AHD;
        }

        /// <summary>
        /// Reads a 9911 section into an MCP9911. It takes NAME, ID and one ALARMPOINTS list. After
        /// the list is read, every point in it is given this unit as its parent.
        /// </summary>
        private LoopUnit Read9911()
        {
            string String = string.Empty;
            uint Integer = 0;

            #region Reading
            MCP9911 MCP= new MCP9911();

            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "9911")==false; Tokens=NextLine())
            {
                if(Tokens[0]=="NAME")
                {
                    Assign(ref String, Tokens);
                    MCP.Name= String;
                }
                else if(Tokens[0]=="ID")
                {
                    Assign(ref Integer, Tokens);
                    MCP.Id= Integer;
                }
                else if(Tokens[0]=="START" && Tokens[1]=="ALARMPOINTS")
                {
                    ReadAlarmPoints(MCP.GetAlarmPoints());
                    foreach(AlarmPoint A in MCP.GetAlarmPoints())
                        A.Parent= MCP;
                }
            }
            #endregion

            return MCP;
        }

        /// <summary>
        /// Reads a 9912 section into a FourOutputs9912. It takes NAME, ID and one OUTPUTS section.
        /// </summary>
        private LoopUnit Read9912()
        {
            string String = string.Empty;
            uint Integer = 0;

            #region Reading
            FourOutputs9912 fourOutputs= new FourOutputs9912();

            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "9912")==false; Tokens=NextLine())
            {
                if(Tokens[0]=="NAME")
                {
                    Assign(ref String, Tokens);
                    fourOutputs.Name= String;
                }
                else if(Tokens[0]=="ID")
                {
                    Assign(ref Integer, Tokens);
                    fourOutputs.Id= Integer;
                }
                else if(Tokens[0]=="START" && Tokens[1]=="OUTPUTS")
                {
                    ReadOutputs(fourOutputs.GetOutputs());
                }
            }
            #endregion

            return fourOutputs;
        }

        /// <summary>
        /// Reads a 9913 section into an EightInputs9913. It takes NAME, ID and one INPUTS section,
        /// read with the same false flag as the other input readers.
        /// </summary>
        private LoopUnit Read9913()
        {
            string String = string.Empty;
            uint Integer = 0;

            #region Reading
            EightInputs9913 eightInputs= new EightInputs9913();

            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "9913")==false; Tokens=NextLine())
            {
                if(Tokens[0]=="NAME")
                {
                    Assign(ref String, Tokens);
                    eightInputs.Name= String;
                }
                else if(Tokens[0]=="ID")
                {
                    Assign(ref Integer, Tokens);
                    eightInputs.Id= Integer;
                }
                else if(Tokens[0]=="START" && Tokens[1]=="INPUTS")
                {
                    ReadInputs(eightInputs.GetInputs(), false);
                }
            }
            #endregion

            return eightInputs;
        }

        /// <summary>
        /// Reads a 9915 section into a TwoOutputsTwoInputs9915. It handles keys the same way as the
        /// 9904 reader, with both lists optional and accepted in any order.
        /// </summary>
        private LoopUnit Read9915()
        {
            string String = string.Empty;
            uint Integer = 0;

            #region Reading
            TwoOutputsTwoInputs9915 twoOutTwoIn= new TwoOutputsTwoInputs9915();

            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "9915")==false;
                Tokens=NextLine())
            {
                if(Tokens[0]=="NAME")
                {
                    Assign(ref String, Tokens);
                    twoOutTwoIn.Name= String;
                }
                else if(Tokens[0]=="ID")
                {
                    Assign(ref Integer, Tokens);
                    twoOutTwoIn.Id= Integer;
                }
                else if(Tokens[0]=="START")
                {
                    if(Tokens[1]=="OUTPUTS")
                    {
                        ReadOutputs(twoOutTwoIn.GetOutputs());
                    }
                    else if(Tokens[1]=="INPUTS")
                    {
                        ReadInputs(twoOutTwoIn.GetInputs(), false);
                    }
                }
            }
            #endregion

            return twoOutTwoIn;
        }
        
        //Loop
        private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, Loop theLoop)
        {
            #region Reading
            // Every reader loop here stops at the end of the input (null), at an empty token
            // array, or at the END tag of its own section. A truncated file therefore ends quietly
            // with a partly filled object instead of throwing.
            for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "LOOPUNITS")==false; Tokens=NextLine())
            {
                // Only START lines matter at this level. Any other line between units is skipped.
                // A START line must have a second token, because the dispatch below reads
                // Tokens[1].
                if(Tokens[0]=="START")
                {
                    // LoopUnit stays null unless one of the tags below matches. Each matching
                    // reader consumes its unit's lines, so the next line this loop sees comes
                    // after that unit.
                    LoopUnit LoopUnit = null;
                    #region EXITLIGHT
                    // Dispatch is an exact, case-sensitive match on the file tag. Several tags,
                    // such as AB4380, LI4383 and the four-digit numbers, differ from the names of
                    // the reader methods they call.
                    if(Tokens[1]=="EXITLIGHT")
                    {
                        LoopUnit= ReadExitLight();
                    }
                    #endregion
                    #region CODETECTOR
                    else if(Tokens[1]=="CODETECTOR")
                    {
                        LoopUnit= ReadCODetector();
                    }
                    #endregion
                    #region AAFC
                    else if(Tokens[1]=="AAFC")
                    {
                        LoopUnit= ReadAAFC();
                    }
                    #endregion
                    #region OPT4301  
                    else if(Tokens[1]== "OPT4301")
                    {
                        LoopUnit= ReadOPT4301();
                    }
                    #endregion
                    #region AMD4400
                    else if(Tokens[1]== "AMD4400")
                    {
                        LoopUnit= ReadAMD4400();
                    }
                    #endregion
                    #region OPT4401
                    else if(Tokens[1]== "OPT4401")
                    {
                        LoopUnit= ReadOPT4401();
                    }
                    #endregion
                    #region ADB2330
                    else if(Tokens[1]== "ADB2330")
                    {
                        LoopUnit= ReadADB2330();
                    }
                    #endregion
                    #region ION2300
                    else if(Tokens[1]== "ION2300")
                    {
                        LoopUnit= ReadION2300();
                    }
                    #endregion
                    #region OPT2304
                    else if(Tokens[1]== "OPT2304")
                    {
                        LoopUnit= ReadOPT2304();
                    }
                    #endregion
                    #region AHD3308
                    else if(Tokens[1]== "AHD3308")
                    {
                        LoopUnit= ReadAHD3308();
                    }
                    #endregion
                    #region AHD2340_2341
                    else if(Tokens[1]== "AHD2340_2341")
                    {
                        LoopUnit= ReadAHD2340_2341();
                    }
                    #endregion
                    #region AMD4300
                    else if(Tokens[1]== "AMD4300")
                    {
                        LoopUnit= ReadAMD4300();
                    }
                    #endregion
                    #region MCP3333
                    else if(Tokens[1]== "MCP3333")
                    {
                        LoopUnit= ReadMCP3333();
                    }
                    #endregion
                    #region MCP2333
                    else if(Tokens[1]== "MCP2333")
                    {
                        LoopUnit= ReadMCP2333();
                    }
                    #endregion
                    #region MCP4333
                    else if(Tokens[1]== "MCP4333")
                    {
                        LoopUnit= ReadMCP4333();
                    }
                    #endregion
                    #region ZI12821
                    else if(Tokens[1]== "ZI12821")
                    {
                        LoopUnit= ReadZI12821();
                    }
                    #endregion
                    #region SCI4370
                    else if(Tokens[1]== "SCI4370")
                    {
                        LoopUnit= ReadSCI4370();
                    }
                    #endregion
                    #region EPS3366
                    else if(Tokens[1]== "EPS3366")
                    {
                        LoopUnit= ReadEPS3366();
                    }
                    #endregion
                    #region SU23364
                    else if(Tokens[1]== "SU23364")
                    {
                        LoopUnit= ReadSU23364();
                    }
                    #endregion
                    #region ASI3377
                    else if(Tokens[1]== "ASI3377")
                    {
                        LoopUnit= ReadASI3377();
                    }
                    #endregion
                    #region ASI4477
                    else if (Tokens[1] == "ASI4477")
                    {
                        LoopUnit = ReadASI4477();
                    }
                    #endregion
                    #region ASB3378
                    else if(Tokens[1]== "ASB3378")
                    {
                        LoopUnit= ReadASB3378();
                    }
                    #endregion
                    #region ASB3379
                    else if(Tokens[1]== "ASB3379")
                    {
                        LoopUnit= ReadASB3379();
                    }
                    #endregion
                    #region MIO3361
                    else if(Tokens[1]== "MIO3361")
                    {
                        LoopUnit= ReadMIO3361();
                    }
                    #endregion
                    #region MIO3361FORFANCONTROL
                    else if (Tokens[1]== "MIO3361FORFANCONTROL")
                    {
                        LoopUnit = ReadMIO3361ForFanControl();
                    }
                    #endregion
                    #region AB4380
                    else if(Tokens[1]== "AB4380")
                    {
                        LoopUnit= ReadAddressableBeacon4380();
                    }
                    #endregion
                    #region LI4383
                    else if(Tokens[1]== "LI4383")
                    {
                        LoopUnit= ReadEnhancedLightIndicator4383();
                    }
                    #endregion
                    #region 9901
                    else if(Tokens[1]== "9901")
                    {
                        LoopUnit= Read9901();
                    }
                    #endregion
                    #region 9902
                    else if(Tokens[1]== "9902")
                    {
                        LoopUnit= Read9902();
                    }
                    #endregion
                    #region 9903
                    else if(Tokens[1]== "9903")
                    {
                        LoopUnit= Read9903();
                    }
                    #endregion
                    #region 9904
                    else if(Tokens[1]== "9904")
                    {
                        LoopUnit= Read9904();
                    }
                    #endregion
                    #region 9905
                    else if(Tokens[1]== "9905")
                    {
                        LoopUnit= Read9905();
                    }
                    #endregion
                    #region 9906
                    else if(Tokens[1]== "9906")
                    {
                        LoopUnit= Read9906();
                    }
                    #endregion
                    #region 9907
                    else if(Tokens[1]== "9907")
                    {
                        LoopUnit= Read9907();
                    }
                    #endregion
                    #region 9909
                    else if(Tokens[1]== "9909")
                    {
                        LoopUnit= Read9909();
                    }
                    #endregion
                    #region 9910
                    else if(Tokens[1]== "9910")
                    {
                        LoopUnit= Read9910();
                    }
                    #endregion
                    #region 9911
                    else if(Tokens[1]== "9911")
                    {
                        LoopUnit= Read9911();
                    }
                    #endregion
                    #region 9912
                    else if(Tokens[1]== "9912")
                    {
                        LoopUnit= Read9912();
                    }
                    #endregion
                    #region	9913
                    else if(Tokens[1]== "9913")
                    {
                        LoopUnit= Read9913();
                    }
                    #endregion
                    #region	9915
                    else if(Tokens[1]== "9915")
                    {
                        LoopUnit= Read9915();
                    }
                    #endregion
                    #region	4601
                    else if(Tokens[1]== "4601")
                    {
                        LoopUnit= Read4601();
                    }
                    #endregion
                    #region	4610
                    else if(Tokens[1]== "4610")
                    {
                        LoopUnit= Read4610();
                    }
                #endregion
                    #region	ASPECTLAZEER
                    else if (Tokens[1] == "ASPECTLAZEER")
                    {
                        LoopUnit = ReadAspectLazeer();
                    }
                    #endregion
                    #region	ASPECTNITROGRIZZLE
                    else if (Tokens[1] == "ASPECTNITROGRIZZLE")
                    {
                        LoopUnit = ReadAspectNitroGrizzle();
                    }
                    #endregion
                    // A START tag that is not listed above leaves LoopUnit null, so nothing is
                    // added for it. The lines inside that unknown unit are then read by this same
                    // loop, one after another.
                    if(LoopUnit!= null)
                    {
                        // Parent is set before AddSerializing, so the document sees each unit
                        // already attached to its loop.
                        LoopUnit.Parent= theLoop;
                        // The unit is handed to the document together with this serializer
                        // instance. It is never added to the LoopUnits argument directly in this
                        // method.
                        _Doc.AddSerializing(this, LoopUnit);
                    }
				}
			}
			#endregion
		}

		/// <summary>
		/// Writes one LOOP section: START LOOP, then NAME, ID and DISABLE indented by one more tab,
		/// then the units, then END LOOP. Example: with Indent "\t", Name "L1", Id 3 and
		/// DisableAtStartup false, the lines are "\tSTART LOOP", "\t\tNAME L1", "\t\tID 3",
		/// "\t\tDISABLE False", the units, and "\tEND LOOP".
		/// </summary>
		private void WriteLoop(Loop L, string Indent)
		{
			#region Writing
			_SW.WriteLine(Indent+"START LOOP");
			_SW.WriteLine(Indent+"\tNAME "+L.Name);
			_SW.WriteLine(Indent+"\tID "+L.Id.ToString());
			// bool.ToString writes True or False, and ReadLoop passes that token to Assign for the
			// DISABLE key.
			_SW.WriteLine(Indent+"\tDISABLE "+L.DisableAtStartup.ToString());
			// Loop units are written after NAME, ID and DISABLE. The reader accepts these keys in
			// any order, so the order here is a convention, not a requirement.
			WriteLoopUnits(L.LoopUnits, Indent+"\t");
			_SW.WriteLine(Indent+"END LOOP");
			#endregion
		}

		/// <summary>
		/// Writes a LOOPS block with one LOOP section for each loop. Each nesting level adds one
		/// tab to the indent.
		/// </summary>
		private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
		{
			#region Writing
			_SW.WriteLine(Indent+"START LOOPS");
			// Loops are written in collection order. ReadLoops and ReadIOMS both depend on that
			// order, because they assign sections by position.
			foreach(Loop L in Loops)
			{
				WriteLoop(L, Indent+"\t");
			}
			_SW.WriteLine(Indent+"END LOOPS");
			#endregion
		}

		/// <summary>
		/// Writes one IOM section for a loop. It holds the loop's NAME and ID and its I/O matrix
		/// boards, indented one tab deeper than START IOM.
		/// </summary>
		private void WriteIOM(Loop L, string Indent)
		{
			#region Writing
			// NAME and ID are repeated here so that each IOM section can be matched to its loop,
			// but reading matches by position only.
			_SW.WriteLine(Indent+"START IOM");
			_SW.WriteLine(Indent+"\tNAME "+L.Name);
            _SW.WriteLine(Indent + "\tID " + L.Id.ToString());
			WriteIOMatrixBoards(L.IOMatrixBoards, Indent+"\t");
			_SW.WriteLine(Indent+"END IOM");
			#endregion
		}

		/// <summary>
		/// Writes the IOMS block with one IOM section for each loop, in the same collection order
		/// that WriteLoops uses.
		/// </summary>
		private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
		{
			#region Writing		
			// The I/O matrix boards go in their own IOMS block rather than inside each LOOP.
			// Reading relies on ReadIOMS being called after ReadLoops, on the same loop
			// collection.
			_SW.WriteLine(Indent+"START IOMS");
			foreach(Loop L in Loops)
			{
				WriteIOM(L, Indent+"\t");
			}
            _SW.WriteLine(Indent + "END IOMS");
			#endregion
		}

		#region ReadLoop
		/// <summary>
		/// The caller has already consumed the START LOOP line. This method reads until END LOOP,
		/// and the units are handed to ReadLoopUnits together with the loop, which becomes their
		/// parent.
		/// </summary>
		private void ReadLoop(Loop L)
		{
			// Scratch values for Assign. Each key branch fills one of them and copies it to the
			// loop.
			string String= string.Empty;
			uint Integer= 0;
			bool Boolean= false;

			#region Reading
			for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "LOOP")==false; Tokens=NextLine())
			{
                // Keys can come in any order. A repeated NAME, ID or DISABLE line overwrites the
                // earlier value.
                if (Tokens[0] == "NAME")
                {
                    Assign(ref String, Tokens);
                    L.Name = String;
                }
                else if (Tokens[0] == "ID")
                {
                    Assign(ref Integer, Tokens);
                    L.Id = Integer;
                }
				else if(Tokens[0]=="DISABLE")
				{
					Assign(ref Boolean, Tokens);
					L.DisableAtStartup= Boolean;
				}
				else if(Tokens[0]=="START" && Tokens[1]=="LOOPUNITS")
				{
					// ReadLoopUnits consumes lines up to END LOOPUNITS, so the next line seen here
					// comes after that section.
					ReadLoopUnits(L.LoopUnits, L);
				}
			}
			#endregion
		}

		/// <summary>
		/// Fills loops that already exist in Loops, in order. i counts the sections read. Example:
		/// a LOOPS block with two LOOP sections fills Loops[0] and Loops[1], and i ends at 2.
		/// Entries past the last section are left as they were.
		/// </summary>
		private void ReadLoops(EBLObjectCollection<Loop> Loops)
		{
			#region Reading
			int i= 0;
			for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "LOOPS")==false; Tokens=NextLine())
			{
				// Each line read here is taken as the opening of one loop section and is not
				// checked. ReadLoop then consumes lines up to that loop's END LOOP. Loops must
				// already hold at least as many entries as there are sections, because it is
				// indexed in file order and never grown. One section too many throws an index
				// error.
				ReadLoop(Loops[i++]);
			}
			#endregion
		}

		/// <summary>
		/// The caller has already consumed the START IOM line. This method reads NAME, ID and an
		/// IOMATRIXBOARDS section onto the given loop until END IOM. Any other line is skipped.
		/// </summary>
		private void ReadIOM(Loop L)
		{
			string String= string.Empty;
            uint Integer = 0;

			#region Reading
			for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "IOM")==false; Tokens=NextLine())
			{
                if (Tokens[0] == "NAME")
                {
                    Assign(ref String, Tokens);
                    // This sets Name and Id on the loop a second time. WriteIOM writes the loop's
                    // own values, so a file saved by this serializer gives back the same values. A
                    // hand-edited IOM section would replace what the LOOPS section set.
                    L.Name = String;
                }
                else if (Tokens[0] == "ID")
                {
                    Assign(ref Integer, Tokens);
                    L.Id = Integer;
                }
				else if(Tokens[0]=="START" && Tokens[1]=="IOMATRIXBOARDS")
				{
					// The boards are read into this loop's own collection, with the loop passed as
					// their parent.
					ReadIOMatrixBoards(L.IOMatrixBoards, L);
				}
			}
			#endregion
		}

		/// <summary>
		/// Reads the IOMS block by calling ReadIOM once for each section, on the loop at the same
		/// position. It must run after ReadLoops on the same collection, so that the board data
		/// lands on loops whose other data has already been read.
		/// </summary>
		private void ReadIOMS(EBLObjectCollection<Loop> Loops)
		{
			#region Reading
			int i= 0;
			for(string[] Tokens= NextLine(); Tokens!=null && Tokens.Length!=0 && CheckEnd(Tokens, "IOMS")==false; Tokens=NextLine())
			{
				// Like ReadLoops, this fills loops by position, not by ID. The n-th IOM section
				// lands on the n-th loop, so the IOMS block must list loops in the same order as
				// the LOOPS block. WriteIOMS keeps that order by walking the same collection.
				ReadIOM(Loops[i++]);
			}
			#endregion
		}
		#endregion
	}
}
