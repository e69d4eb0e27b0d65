/*
 * Reads loop units, loops and IO-matrix blocks from the line-based save text and writes the loop
 * and IO-matrix blocks back out. Each reader pulls tokenized lines with NextLine and branches on
 * the first token. It parses values with Assign into reused locals and copies them onto the target
 * object, stopping at its own end tag or when NextLine yields null or an empty array. ReadLoops
 * and ReadIOMS fill an existing Loops collection by position; ReadLoop passes a LOOPUNITS block to
 * ReadLoopUnits, which picks a device reader by the START tag, parents the unit to the loop and
 * registers it with _Doc. A repeater holds a nested loop, so ReadRepeater4585 calls back into
 * ReadLoop.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV2_9 : IDocumentSerializer
  {
    #region Building Objects

    /// <summary>
    /// Builds an MIO3361ForFanControl from the lines up to its end tag; keys it does not recognise
    /// are passed over without effect.
    /// </summary>
    private LoopUnit ReadMIO3361ForFanControl()
    {
      // The locals are scratch buffers shared by several keys; each parsed value is copied onto M
      // right away, so a later key that reuses U, B or DeviceName cannot change a property already
      // set.
      String DeviceName = String.Empty; Boolean B = false; UInt32 U = 0; MIO3361ForFanControl M=new MIO3361ForFanControl();
      // FANCONTROL is parsed as UInt32 and cast to UInt16; in an unchecked context values above
      // 65535 keep only their low 16 bits, for example 70000 becomes 4464.
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "MIO3361FORFANCONTROL"); S = NextLine())
      {
        // Name is copied at once because DeviceName is reused below as the fan-phase-fault name.
        // FANPHASEFAULT is resolved by name immediately, so the result depends on what _Doc holds
        // when that line is read.
        if (S[0] == "NAME") { Assign(ref DeviceName,S);M.Name = DeviceName; }
        else if (S[0] == "ID") { Assign(ref U, S);M.Id = U; }
        else if (S[0] == "SUPERVISED") { Assign(ref B, S); M.InputSupervised=B; }
        else if (S[0] == "FANCONTROL") { Assign(ref U, S); M.FanControlSystemGlobalId = (UInt16)U; }
        else if (S[0] == "SUPPLYAIRFAN") { Assign(ref B, S);M.SupplyAirFan=B; }
        else if (S[0] == "LATCHOUTPUT") { Assign(ref B, S);M.OutputLatched=B; }
        else if (S[0] == "LATCHOUTPUTSTOPRELAY") { Assign(ref B, S);M.OutputStopRelayLatched=B; }
        else if (S[0] == "ENHANCED") { Assign(ref B, S);M.EnhancedFanControl=B; }
        else if (S[0] == "FAULTDETECTIONTIME") { Assign(ref U, S); M.FaultDetectionTime = U; }
        else if (S[0] == "ACTIVATION") { Assign(ref B, S); M.Activation = B; }
        else if (S[0] == "FANPHASEFAULT") { Assign(ref DeviceName, S); M.FanPhaseFault = _Doc.FindFanPhaseFault(DeviceName); }
        else if (S[0] == "START")
        {
          // Outputs are read into the collection the unit already owns. The INPUTS block is only
          // stepped over: the inner while advances until the INPUTS end line, and the for step
          // then moves past it, so none of its content is stored.
          if (S[1] == "OUTPUTS") { ReadOutputs(M.GetOutputs()); }
          else if (S[1] == "INPUTS") { while (!CheckEnd(S, "INPUTS")) { S = NextLine(); } }
        }
      }
      // The unit is returned even when the stream ends before the end tag, because the loop also
      // stops on a null or empty line.
      return M;
    }

    /// <summary>
    /// Same key set as the MIO3361 fan-control reader, plus SCI, which is stored as SequenceNumber;
    /// the INPUTS block is parsed here rather than skipped.
    /// </summary>
    private LoopUnit ReadMIO4461ForFanControl()
    {
      String DeviceName = String.Empty; Boolean B = false; UInt32 U = 0; MIO4461ForFanControl M=new MIO4461ForFanControl();
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "MIO4461FORFANCONTROL"); S = NextLine())
      {
        if (S[0] == "NAME") { Assign(ref DeviceName, S); M.Name = DeviceName; }
        else if (S[0] == "ID") { Assign(ref U, S); M.Id = U; }
        else if (S[0] == "SCI") { Assign(ref U, S); M.SequenceNumber = U; }
        else if (S[0] == "SUPERVISED") { Assign(ref B, S); M.InputSupervised=B; }
        else if (S[0] == "FANCONTROL") { Assign(ref U, S); M.FanControlSystemGlobalId = (UInt16)U; }
        else if (S[0] == "SUPPLYAIRFAN") { Assign(ref B, S); M.SupplyAirFan = B; }
        else if (S[0] == "LATCHOUTPUT") { Assign(ref B, S); M.OutputLatched = B; }
        else if (S[0] == "LATCHOUTPUTSTOPRELAY") { Assign(ref B, S); M.OutputStopRelayLatched = B; }
        else if (S[0] == "ENHANCED") { Assign(ref B, S); M.EnhancedFanControl = B; }
        else if (S[0] == "FAULTDETECTIONTIME") { Assign(ref U, S); M.FaultDetectionTime = U; }
        else if (S[0] == "ACTIVATION") { Assign(ref B, S); M.Activation = B; }
        else if (S[0] == "FANPHASEFAULT") { Assign(ref DeviceName, S); M.FanPhaseFault = _Doc.FindFanPhaseFault(DeviceName); }
        else if (S[0] == "START")
        {
          // Inputs are parsed into the unit's own input collection, with the same false flag that
          // ReadGeneric passes for its inputs.
          if (S[1] == "OUTPUTS") { ReadOutputs(M.GetOutputs()); }
          else if (S[1] == "INPUTS") { ReadInputs(M.GetInputs(),false); }
        }
      }
      return M;
    }

    /// <summary>
    /// Reads only NAME, ID and an OUTPUTS block; a START line with any other second token does not
    /// branch anywhere.
    /// </summary>
    private LoopUnit ReadAddressableBeacon4380()
    {
      String DeviceName = String.Empty; UInt32 U = 0; AddressableBeacon4380 A=new AddressableBeacon4380();
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "AB4380"); S = NextLine())
      {
        if (S[0] == "NAME") { Assign(ref DeviceName, S); A.Name = DeviceName; }
        else if (S[0] == "ID") { Assign(ref U, S); A.Id = U; }
        else if (S[0] == "START" && S[1] == "OUTPUTS") { ReadOutputs(A.GetOutputs()); }
      }
      return A;
    }

    /// <summary>
    /// Like the AB4380 reader, with SEQUENCENUMBER added; U serves both ID and sequence number,
    /// each copied before the next parse.
    /// </summary>
    private LoopUnit ReadVisualAlarmDevice4381()
    {
      String DeviceName = String.Empty; UInt32 U = 0; VisualAlarmDevice4381 V=new VisualAlarmDevice4381();
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "VAD4381"); S = NextLine())
      {
        if (S[0] == "NAME") { Assign(ref DeviceName, S); V.Name = DeviceName; }
        else if (S[0] == "ID") { Assign(ref U, S); V.Id = U; }
        else if (S[0] == "SEQUENCENUMBER") { Assign(ref U, S); V.SequenceNumber = U; }
        else if (S[0] == "START" && S[1] == "OUTPUTS") { ReadOutputs(V.GetOutputs()); }
      }
      return V;
    }

    /// <summary>
    /// Reads the LI4383 block: NAME, ID and an OUTPUTS block, ending at the LI4383 tag.
    /// </summary>
    private LoopUnit ReadEnhancedLightIndicator4383()
    {
      String DeviceName = String.Empty; UInt32 U = 0; EnhancedLightIndicator4383 E=new EnhancedLightIndicator4383();
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "LI4383"); S = NextLine())
      {
        if (S[0] == "NAME") { Assign(ref DeviceName, S); E.Name = DeviceName; }
        else if (S[0] == "ID") { Assign(ref U, S); E.Id = U; }
        else if (S[0] == "START" && S[1] == "OUTPUTS") { ReadOutputs(E.GetOutputs()); }
      }
      return E;
    }

    /// <summary>
    /// SERIAL text is parsed into the unit's existing SerialNumber through FromSaveString;
    /// DeviceName is reused as the text buffer after Name has already been copied.
    /// </summary>
    private LoopUnit ReadLI4418()
    {
      String DeviceName = String.Empty; UInt32 U = 0; LI4418 L=new LI4418();
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "LI4418"); S = NextLine())
      {
        if (S[0] == "NAME") { Assign(ref DeviceName, S); L.Name = DeviceName; }
        else if (S[0] == "ID") { Assign(ref U, S); L.Id = U; }
        else if (S[0] == "SERIAL") { Assign(ref DeviceName, S); L.SerialNumber.FromSaveString(DeviceName); }
        else if (S[0] == "START" && S[1] == "OUTPUTS") { ReadOutputs(L.GetOutputs()); }
      }
      return L;
    }

    /// <summary>
    /// FREQ, VOL and MLAR are booleans sharing B; SERIAL goes through FromSaveString into the
    /// existing SerialNumber.
    /// </summary>
    private LoopUnit ReadVAD4480()
    {
      String DeviceName = String.Empty; UInt32 U = 0; Boolean B = false; VisualAlarmDevice4480 V=new VisualAlarmDevice4480();
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "VAD4480"); S = NextLine())
      {
        if (S[0] == "NAME") { Assign(ref DeviceName, S); V.Name = DeviceName; }
        else if (S[0] == "ID") { Assign(ref U, S); V.Id = U; }
        else if (S[0] == "FREQ") { Assign(ref B, S); V.Frequency = B; }
        else if (S[0] == "VOL") { Assign(ref B, S); V.VolumeCoverage = B; }
        else if (S[0] == "SEQUENCENUMBER") { Assign(ref U, S); V.SequenceNumber = U; }
        else if (S[0] == "MLAR") { Assign(ref B, S); V.MLAR = B; }
        else if (S[0] == "SERIAL") { Assign(ref DeviceName, S); V.SerialNumber.FromSaveString(DeviceName); }
        else if (S[0] == "START" && S[1] == "OUTPUTS") { ReadOutputs(V.GetOutputs()); }
      }
      return V;
    }

    /// <summary>
    /// Extends the VAD4480 key set with three sound-type priorities parsed as Int32 through I,
    /// separate from the UInt32 used for ID and sequence number.
    /// </summary>
    private LoopUnit ReadVAD4482()
    {
      String DeviceName = String.Empty; Int32 I = 0;UInt32 U = 0; Boolean B = false; VisualAlarmDeviceWithSiren4482 V = new VisualAlarmDeviceWithSiren4482();
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "VAD4482"); S = NextLine())
      {
        if (S[0] == "NAME") { Assign(ref DeviceName, S); V.Name = DeviceName; }
        else if (S[0] == "ID") { Assign(ref U, S); V.Id = U; }
        else if (S[0] == "FREQ") { Assign(ref B, S); V.Frequency = B; }
        else if (S[0] == "VOL") { Assign(ref B, S); V.VolumeCoverage = B; }
        else if (S[0] == "SEQUENCENUMBER") { Assign(ref U, S); V.SequenceNumber = U; }
        else if (S[0] == "HIGHPRIORITYSOUNDTYPE") { Assign(ref I, S); V.HighPrioritySoundType = I; }
        else if (S[0] == "LOWPRIORITYSOUNDTYPE") { Assign(ref I, S); V.LowPrioritySoundType = I; }
        else if (S[0] == "MEDPRIORITYSOUNDTYPE") { Assign(ref I, S); V.MediumPrioritySoundType = I; }
        else if (S[0] == "MLAR") { Assign(ref B, S); V.MLAR = B; }
        else if (S[0] == "SERIAL") { Assign(ref DeviceName, S); V.SerialNumber.FromSaveString(DeviceName); }
        else if (S[0] == "START" && S[1] == "OUTPUTS") { ReadOutputs(V.GetOutputs()); }
      }
      return V;
    }

    /// <summary>
    /// The end tag is the bare number 4487, matching the START tag ReadLoopUnits dispatches on.
    /// </summary>
    private LoopUnit Read4487()
    {
      String DeviceName = String.Empty; Int32 I = 0;UInt32 U = 0; Boolean B = false; SirenWithIsolator4487 V = new SirenWithIsolator4487();
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "4487"); S = NextLine())
      {
        if (S[0] == "NAME") { Assign(ref DeviceName, S); V.Name = DeviceName; }
        else if (S[0] == "ID") { Assign(ref U, S); V.Id = U; }
        else if (S[0] == "SEQUENCENUMBER") { Assign(ref U, S); V.SequenceNumber = U; }
        else if (S[0] == "MLAR") { Assign(ref B, S); V.MLAR = B; }
        else if (S[0] == "SERIAL") { Assign(ref DeviceName, S); V.SerialNumber.FromSaveString(DeviceName); }
        else if (S[0] == "HIGHPRIORITYSOUNDTYPE") { Assign(ref I, S); V.HighPrioritySoundType = I; }
        else if (S[0] == "LOWPRIORITYSOUNDTYPE") { Assign(ref I, S); V.LowPrioritySoundType = I; }
        else if (S[0] == "MEDPRIORITYSOUNDTYPE") { Assign(ref I, S); V.MediumPrioritySoundType = I; }
        else if (S[0] == "START" && S[1] == "OUTPUTS") { ReadOutputs(V.GetOutputs()); }
      }
      return V;
    }

    /// <summary>
    /// Reads sound-type priorities and outputs for the block whose START and end tag is 4479.
    /// </summary>
    private LoopUnit Read4479()
    {
      String DeviceName = String.Empty; Int32 I = 0; UInt32 U = 0; Boolean B = false; ASB4479 A = new ASB4479();
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "4479"); S = NextLine())
      {
        if (S[0] == "NAME") { Assign(ref DeviceName, S); A.Name = DeviceName; }
        else if (S[0] == "ID") { Assign(ref U, S); A.Id = U; }
        else if (S[0] == "HIGHPRIORITYSOUNDTYPE") { Assign(ref I, S); A.HighPrioritySoundType = I; }
        else if (S[0] == "LOWPRIORITYSOUNDTYPE") { Assign(ref I, S); A.LowPrioritySoundType = I; }
        else if (S[0] == "MEDPRIORITYSOUNDTYPE") { Assign(ref I, S); A.MediumPrioritySoundType = I; }
        else if (S[0] == "START")
        {
          if (S[1] == "OUTPUTS") { ReadOutputs(A.GetOutputs()); }
        }
        else if (S[0] == "HIGHSOUND") { Assign(ref B, S); A.LowPowerMode = B; }
      }
      return A;
    }

    /// <summary>
    /// Here U is the string buffer and L the number buffer, the reverse of the other readers; NAME
    /// and TEMPLATE share U.
    /// </summary>
    private LoopUnit ReadGeneric()
    {
      String U = String.Empty; UInt32 L = 0; GenericEightInEightOut G = new GenericEightInEightOut();
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "GENERIC"); S = NextLine())
      {
        if (S[0] == "NAME") { Assign(ref U, S); G.Name = U; }
        else if (S[0] == "ID") { Assign(ref L, S); G.Id = L; }
        else if (S[0] == "SEQUENCENUMBER") { Assign(ref L, S); G.SequenceNumber = L; }
        else if (S[0] == "TEMPLATE") { Assign(ref U, S);G.TemplateName= U; }
        else if (S[0] == "START")
        {
          // Each sub-block creates a fresh item, reads it to its own end line, then sets Parent
          // and appends it, so Items keeps the order of the blocks in the file and may mix all
          // four kinds.
          if (S[1] == "SUPINPUT")
          {
            SupervisedInput I = new SupervisedInput();
            ReadSupervisedInput(I, false);
            I.Parent = G;
            G.Items.Add(I);
          }
          else if (S[1] == "INPUT")
          {
            Input I = new Input();
            ReadInput(I, false);
            I.Parent = G;
            G.Items.Add(I);
          }
          else if (S[1] == "RELAYOUTPUT")
          {
            RelayOutput I = new RelayOutput();
            ReadOutput(I);
            I.Parent = G;
            G.Items.Add(I);
          }
          else if (S[1] == "SUPERVISEDVOLTAGEOUTPUT")
          {
            SupervisedVoltageOutput I = new SupervisedVoltageOutput();
            ReadOutput(I);
            I.Parent = G;
            G.Items.Add(I);
          }
        }
      }
      return G;
    }

    /// <summary>
    /// Reads every unit block inside LOOPUNITS, dispatching on the START tag, and registers each
    /// unit read with _Doc.
    /// </summary>
    private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits,ILoop theLoop)
    {
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "LOOPUNITS"); S = NextLine())
      {
        if (S[0] == "START")
        {
          // U starts as null on each START line, so a tag no reader matches adds nothing.
          LoopUnit U=null;
          // Tags from GetStartEndTag for codes 105 to 108 go to the key/LED reader and 101 to 104
          // to the IO reader, each reader receiving the same code that produced the tag.
          if (S[1] == GetStartEndTag(105)) { U = ReadDalrinorKeyLEDUnit(105); }
          else if (S[1] == GetStartEndTag(106)) { U = ReadDalrinorKeyLEDUnit(106); }
          else if (S[1] == GetStartEndTag(107)) { U = ReadDalrinorKeyLEDUnit(107); }
          else if (S[1] == GetStartEndTag(108)) { U = ReadDalrinorKeyLEDUnit(108); }
          else if (S[1] == GetStartEndTag(104)) { U = ReadDalrinorIOUnit(104); }
          else if (S[1] == GetStartEndTag(103)) { U = ReadDalrinorIOUnit(103); }
          else if (S[1] == GetStartEndTag(102)) { U = ReadDalrinorIOUnit(102); }
          else if (S[1] == GetStartEndTag(101)) { U = ReadDalrinorIOUnit(101); }
          else if (S[1] == "GENERIC") { U = ReadGeneric(); }
          // This second chain starts a new if rather than continuing the first, so it is also
          // tested after a match above; when none of its tags match, U keeps the first chain's
          // result.
          if (S[1] == "EXITLIGHT") { U = ReadExitLight(); }
          else if (S[1] == "VAD4480") { U = ReadVAD4480(); }
          else if (S[1] == "4487") { U = Read4487(); }
          else if (S[1] == "4479") { U = Read4479(); }
          else if (S[1] == "VAD4482") { U = ReadVAD4482(); }
          else if (S[1] == "SU14471") { U = ReadSU14471(); }
          else if (S[1] == "CODETECTOR") { U = ReadCODetector(); }
          else if (S[1] == "AAFC") { U = ReadAAFC(); }
          else if (S[1] == "WAAFC") { U = ReadWirelessAAFC(); }
          else if (S[1] == "OPT4301") { U = ReadOPT4301(); }
          else if (S[1] == "AMD4400") { U = ReadAMD4400(); }
          else if (S[1] == "AMD4400i") { U = ReadAMD4400i(); }
          else if (S[1] == "OPT4401") { U = ReadOPT4401(); }
          else if (S[1] == "OPT4401i") { U = ReadOPT4401i(); }
          else if (S[1] == "ADB2330") { U = ReadADB2330(); }
          else if (S[1] == "ION2300") { U = ReadION2300(); }
          else if (S[1] == "OPT2304") { U = ReadOPT2304(); }
          else if (S[1] == "AHD3308") { U = ReadAHD3308(); }
          else if (S[1] == "AHD2340_2341") { U = ReadAHD2340_2341(); }
          else if (S[1] == "AMD4300") { U = ReadAMD4300(); }
          else if (S[1] == "MCP3333") { U = ReadMCP3333(); }
          else if (S[1] == "MCP2333") { U = ReadMCP2333(); }
          else if (S[1] == "MCP4333") { U = ReadMCP4333(); }
          else if (S[1] == "ZI12821") { U = ReadZI12821(); }
          else if (S[1] == "SCI4370") { U = ReadSCI4370(); }
          else if (S[1] == "SCI4415") { U = ReadSCI4415(); }
          else if (S[1] == "DALRINOR1204") { U = ReadDalrinor1204(); }
          else if (S[1] == "EPS3366") { U = ReadEPS3366(); }
          else if (S[1] == "EPS4466") { U = ReadEPS4466(); }
          else if (S[1] == "SU23364") { U = ReadSU23364(); }
          else if (S[1] == "SU24464") { U = ReadSU24464(); }
          else if (S[1] == "ASI3377") { U = ReadASI3377(); }
          else if (S[1] == "ASI4477") { U = ReadASI4477(); }
          else if (S[1] == "ASB3378") { U = ReadASB3378(); }
          else if (S[1] == "ASB3379") { U = ReadASB3379(); }
          else if (S[1] == "MIO3361") { U = ReadMIO3361(); }
          else if (S[1] == "IO4462") { U = ReadIO4462(); }
          else if (S[1] == "MIO4461") { U = ReadMIO4461(); }
          else if (S[1] == "MIO3361FORFANCONTROL") { U = ReadMIO3361ForFanControl(); }
          else if (S[1] == "MIO4461FORFANCONTROL") { U = ReadMIO4461ForFanControl(); }
          else if (S[1] == "AB4380") { U = ReadAddressableBeacon4380(); }
          else if (S[1] == "VAD4381") { U = ReadVisualAlarmDevice4381(); }
          else if (S[1] == "LI4383") { U = ReadEnhancedLightIndicator4383(); }
          else if (S[1] == "LI4418") { U = ReadLI4418(); }
          else if (S[1] == "4601") { U = Read4601(); }
          else if (S[1] == "4610") { U = Read4610(); }
          else if (S[1] == "4614") { U = Read4614(); }
          else if (S[1] == "ASPECTLAZEER") { U = ReadAspectLazeer(); }
          else if (S[1] == "ASPECTNITROGRIZZLE") { U = ReadAspectNitroGrizzle();}
          else if (S[1] == "REPEATER4585") { U = ReadRepeater4585(theLoop); }

          // Parent is set before registration, so the unit already points at its loop when
          // _Doc.AddSerializing receives it.
          if (U != null)
          {
            // theLoop must also be an EBLObject; otherwise the cast throws InvalidCastException.
            U.Parent = (EBLObject)theLoop;
            _Doc.AddSerializing(this, U);
          }
        }
      }
    }

    /// <summary>
    /// Reads a repeater, which is itself a loop host: a nested LOOP block is read with ReadLoop(R),
    /// so its units become children of R.
    /// </summary>
    private LoopUnit ReadRepeater4585(ILoop loop)
    {
      // Parent is set at construction, before the nested loop is read, and ReadLoopUnits sets it
      // again to the same loop after this method returns.
      String DeviceName = String.Empty; UInt32 U = 0;Repeater4585 R = new Repeater4585(_Doc) { Parent = (EBLObject)loop };
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "REPEATER4585"); S = NextLine())
      {
        if (S[0] == "NAME") { Assign(ref DeviceName, S); R.Name = DeviceName; }
        else if (S[0] == "ID") { Assign(ref U, S); R.Id = U; }
        else if (S[0] == "SEQUENCENUMBER") { Assign(ref U, S); }
        else if (S[0] == "SERIAL") { Assign(ref DeviceName, S); R.SerialNumber.FromSaveString(DeviceName); }
        else if (S[0] == "SUBLOOPNUMBER") { Assign(ref U, S); R.SubLoopNumber = U;}
        else if (S[0] == "START" && S[1] == "LOOP") { ReadLoop(R); }
      }
      return R;
    }

    #endregion
      
		#region Writing Loops

    /// <summary>
    /// Writes one loop block. NAME, ID and DISABLE are always written; consumption values are
    /// written only when they differ from the tested value, and a line left out leaves that
    /// property unchanged when ReadLoop reads the block back.
    /// </summary>
    private void WriteLoop(ILoop L,String Indent)
		{
      WL(Indent+"START LOOP");
      WL(Indent+"\tNAME " + L.Name);
      WL(Indent+"\tID " + L.Id);
      WL(Indent+"\tDISABLE " + L.DisableAtStartup);
      // A resistance of exactly 24.5 writes no line; 30 writes the line "CRESISTANCE 30" after the
      // indent and a tab.
      if (L.Consumption.CableResistance != 24.5f) WL(Indent+"\tCRESISTANCE " + L.Consumption.CableResistance);
      if (L.Consumption.CableLengthUpperValue > 0f) WL(Indent+"\tCLENGTHUPPER " + L.Consumption.CableLengthUpperValue);
      if (L.Consumption.CableLengthLowerValue > 0f) WL(Indent+"\tCLENGTHLOWER " + L.Consumption.CableLengthLowerValue);
      if (L.Consumption.FeederLineResistance != 24.5f) WL(Indent+"\tFLINERESISTANCE " + L.Consumption.FeederLineResistance);
      if (L.Consumption.FeederLineLength > 0) WL(Indent+"\tFLINELENGTH " + L.Consumption.FeederLineLength);
      if (L.Consumption.NumberOf2218 > 0) WL(Indent+"\tNUMBEROFEXTLEDS " + L.Consumption.NumberOf2218);
      // Units are nested one tab deeper, inside the loop's START/END pair.
      WriteLoopUnits(L.LoopUnits,Indent+"\t");
      WL(Indent+"END LOOP");
    }

    /// <summary>
    /// Writes every loop in collection order; ReadLoops depends on this order because it matches
    /// blocks to loops by position.
    /// </summary>
    private void WriteLoops(EBLObjectCollection<Loop> Loops,String Indent)
		{
			WL(Indent+"START LOOPS");
			foreach (Loop L in Loops) { WriteLoop(L,Indent+"\t"); }
			WL(Indent+"END LOOPS");
		}

    /// <summary>
    /// Writes the IO-matrix block of a loop, repeating the loop's NAME and ID so ReadIOM can
    /// restore them too.
    /// </summary>
    private void WriteIOM(ILoop L, String Indent)
    {
      WL(Indent+"START IOM");
      WL(Indent+"\tNAME " + L.Name);
      WL(Indent+"\tID " + L.Id);
      WriteIOMatrixBoards(L.IOMatrixBoards,Indent+"\t");
      WL(Indent+"END IOM");
    }

    /// <summary>
    /// Emits one IOM block per loop in collection order, giving ReadIOMS the same positional
    /// matching as the LOOPS section.
    /// </summary>
    private void WriteIOMS(EBLObjectCollection<Loop> Loops, String Indent)
    {
      WL(Indent+"START IOMS");
      foreach (Loop L in Loops) { WriteIOM(L,Indent+"\t"); }
      WL(Indent+"END IOMS");
    }

		#endregion
  
    #region Reading Loops

		/// <summary>
		/// Fills an existing loop object (or repeater) rather than creating one; a FLINELENGTH
		/// value is parsed as UInt32, while the cable values are parsed as Single.
		/// </summary>
		private void ReadLoop(ILoop L)
		{
      String Name = String.Empty; UInt32 U = 0; Boolean B = false; Single F = 0f;
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "LOOP"); S = NextLine())
      {
        if (S[0] == "NAME") { Assign(ref Name, S); L.Name = Name; }
        else if (S[0] == "ID") { Assign(ref U, S); L.Id = U; }
        else if (S[0] == "DISABLE") { Assign(ref B, S); L.DisableAtStartup = B; }
        else if (S[0] == "CRESISTANCE") { Assign(ref F, S); L.Consumption.CableResistance = F; }
        else if (S[0] == "CLENGTHUPPER") { Assign(ref F, S); L.Consumption.CableLengthUpperValue = F; }
        else if (S[0] == "CLENGTHLOWER") { Assign(ref F, S); L.Consumption.CableLengthLowerValue = F; }
        else if (S[0] == "FLINERESISTANCE") { Assign(ref F, S); L.Consumption.FeederLineResistance = F; }
        else if (S[0] == "FLINELENGTH") { Assign(ref U, S); L.Consumption.FeederLineLength = U; }
        else if (S[0] == "NUMBEROFEXTLEDS") { Assign(ref U, S); L.Consumption.NumberOf2218 = U; }
        else if (S[0] == "START" && S[1] == "LOOPUNITS") { ReadLoopUnits(L.LoopUnits,L); }
      }
		}

		/// <summary>
		/// Creates no loops: Loops must already hold at least one entry per loop block, in written
		/// order.
		/// </summary>
		private void ReadLoops(EBLObjectCollection<Loop> Loops)
		{
			Int32 Cntr=0;
			for(String[] S=NextLine();S!=null&&S.Length!=0&&!CheckEnd(S,"LOOPS");S=NextLine())
			{
				// The START LOOP line is taken as-is; ReadLoop then consumes lines through END
				// LOOP, so the next line seen here is the following START or END LOOPS.
				ReadLoop(Loops[Cntr++]);
			}
		}

    /// <summary>
    /// Sets Name and Id again from the IOM block, then reads the matrix boards into the loop's own
    /// IOMatrixBoards collection.
    /// </summary>
    private void ReadIOM(ILoop L)
    {
      String Name = String.Empty; UInt32 U = 0;
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "IOM"); S = NextLine())
      {
        if (S[0] == "NAME") { Assign(ref Name, S); L.Name = Name; }
        else if (S[0] == "ID") { Assign(ref U, S); L.Id = U; }
        else if (S[0] == "START" && S[1] == "IOMATRIXBOARDS") { ReadIOMatrixBoards(L.IOMatrixBoards,L); }
      }
    }

    /// <summary>
    /// Like ReadLoops, matches IOM blocks to existing loops by position, so the loop count and
    /// order must agree with what WriteIOMS wrote.
    /// </summary>
    private void ReadIOMS(EBLObjectCollection<Loop> Loops)
    {
      Int32 Cntr = 0;
      for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "IOMS"); S = NextLine())
      {
        ReadIOM(Loops[Cntr++]);
      }
    }

    #endregion
  }
}
