/*
 * Reads and writes line-based text blocks for IO matrix boards and webserver units, and links
 * fan-control loop units to their fan controls afterwards. Each read loop takes token arrays from
 * NextLine, dispatches on the first token, and stops at the matching END marker or at a null or
 * empty line. The document in _Doc, the reader SR, the writer _SW and _CurrentControlUnit are
 * shared with the rest of the serializer. Webserver units also get a side file whose name is built
 * from the document path, hardware id and control unit id, and the unit reads or writes that file
 * itself.
 */
#region

using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using System;
using System.IO;
using Formatting = Newtonsoft.Json.Formatting;

#endregion

namespace BRARINIA.ZENRELIA.Data
{
  public partial class G3DocumentSerializerV2_2:IDocumentSerializer
  {
    #region Read Methods

    /// <summary>
    /// Builds one board from the lines up to END IOMATRIXBOARD; when fAddChildren is true, the
    /// inputs and outputs it creates are registered with the document as well.
    /// </summary>
    public IOMatrixBoard
      ReadIOMatrixBoard(IDocument doc, StreamReader R, ILoop parent, bool fAddChildren)
    {
      IOMatrixBoard Result = new IOMatrixBoard("", 0, (EBLObject) parent);
      int Outputs = 0;
      int Inputs = 0;
      string Str = string.Empty;
      uint ID = 0;
      bool DolLED = false;
      for (var s = NextLine(R); s != null && s.Length != 0; s = NextLine(R))
      {
        if (CheckEnd(s, "IOMATRIXBOARD")) break;
        if (s[0] == "NAME")
        {
          Assign(ref Str, s);
          Result.Name = Str;
          continue;
        }
        if (s[0] == "ID")
        {
          Assign(ref ID, s);
          Result.Id = ID;
          continue;
        }
        if (s[0] == "LED")
        {
          Assign(ref DolLED, s);
          Result.LEDTestOnLastInput = DolLED;
          continue;
        }
        if (s[0] == "TYPE")
        {
          Result.BoardType = (IOMatrixBoard.eBoardType) Enum.Parse(typeof(IOMatrixBoard.eBoardType), s[1]);
          continue;
        }
        if (s[0] == "I")
        {
          Assign(ref Inputs, s);
          continue;
        }
        if (s[0] == "O")
        {
          Assign(ref Outputs, s);
          continue;
        }
        if (s[0] == "START")
        {
          if (s[1] == "INPUTS")
          {
            // The cast needs Result.Device to be an IOMatrixBoardGeneric when this block is
            // reached; the inputs are added to the device before ReadInputs fills in their data.
            var Generic = (IOMatrixBoardGeneric) Result.Device;
            var Ins = new Input[Inputs];
            for (int i = 0; i < Inputs; i++)
            {
              Ins[i] = new Input {Parent = Result};
              Generic.Inputs.Add(Ins[i]);
            }
            ReadInputs(R, Ins, fAddChildren);
            if (fAddChildren)
            {
              foreach (Input i in Ins)
                _Doc.AddSerializing(this, i);
            }
            continue;
          }
          if (s[1] == "OUTPUTS")
          {
            var Outs = (IOMatrixBoardGeneric) Result.Device;
            var outs = new Output[Outputs];
            for (int i = 0; i < Outputs; i++)
            {
              // Every output is created as a RelayOutput with the board as its parent, and
              // ReadOutputs then fills in each one in order.
              outs[i] = new RelayOutput {Parent = Result};
            }
            ReadOutputs(R, outs);
            if (fAddChildren)
            {
              foreach (Output o in outs)
                _Doc.AddSerializing(this, o);
            }
            continue;
          }
          if (s[1] == "FANCONTROLS")
          {
            // Fan controls are read straight into the device's collection, and only afterwards
            // does each one get the board as its parent.
            var B = (IOMatrixBoardFanControl) Result.Device;
            ReadFanControls(R, B.FanControls);
            foreach (FanControl fc in B.FanControls.Items)
            {
              fc.Parent = Result;
            }
            continue;
          }
          if (s[1] == "ZONES")
          {
            var B = (IOMatrixBoardZoneControl) Result.Device;
            // Reads exactly MaxZonesInZoneControl lines and parses the first token of each as a
            // uint, with no END check, so the file must hold that many zone lines.
            for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
            {
              s = NextLine(R);
              B.Zones[i] = uint.Parse(s[0]);
            }
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Reads from the shared reader SR until END IOMATRIXBOARDS; each nested board is read with
    /// fAddChildren set to true and then added to the document.
    /// </summary>
    private void
      ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, ILoop theLoop)
    {
      for (var s = NextLine(); s != null && s.Length != 0; s = NextLine())
      {
        if (CheckEnd(s, "IOMATRIXBOARDS")) break;
        if (s[0] == "START" && s[1] == "IOMATRIXBOARD")
        {
          IOMatrixBoard MIO = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
          _Doc.AddSerializing(this, MIO);
        }
      }
    }

    /// <summary>
    /// Resolves each MIO3361ForFanControl's stored FanControlSystemGlobalId to a FanControl object,
    /// so it gives useful links only once the fan controls are loaded.
    /// </summary>
    public void UpdateFanControlForMIO3361FC() {
      foreach(ControlUnit cu in _Doc.ControlUnits) {
        foreach(Loop loop in cu.Loops) {
          foreach(LoopUnit lu in loop.LoopUnits) {
            if(lu is MIO3361ForFanControl) {
              ((MIO3361ForFanControl)lu).FanControl = _Doc.FindFanControlWithSystemGlobalId(((MIO3361ForFanControl)lu).FanControlSystemGlobalId);
            }
          }
        }
      }
    }


    #endregion Read Methods

    #region CSV File

    private WebserverUnit ReadWebserverUnit()
    {
      WebserverUnit Result = new WebserverUnit("", 0, _CurrentControlUnit);
      uint ID = 0;
      string Str = string.Empty;
      for (var s = NextLine(); s != null && s.Length != 0; s = NextLine())
      {
        if (CheckEnd(s, "WEBSERVERUNIT")) break;
        if (s[0] == "NAME")
        {
          Assign(ref Str, s);
          Result.Name = Str;
          continue;
        }
        if (s[0] == "ID")
        {
          Assign(ref ID, s);
          Result.Id = ID;
          continue;
        }
        if(s[0] == "HID")
        {
          Assign(ref Str, s);
          Result.HardwareId = Str;
          continue;
        }
      }

      // The file name drops the last three characters of the path and appends the hardware id and
      // the two-digit control unit id; for example, "sys.g3x" with an empty HID and control unit 5
      // gives "sys.000000CU05.eblweb".
      if (_fEBLWin)
      {
        string hid = Result.HardwareId;
        if (hid == string.Empty)
        {
          hid = "000000";
        }
        if (_Doc.FilePath.Length > 0) {
          Result.FileName = $"{_Doc.FilePath.Substring(0, _Doc.FilePath.Length - 3)}" +
                            $"{hid}" +
                            $"CU{(Result.ParentControlUnit).Id:00}" +
                            ".eblweb";
        }
        Result.ReadWebserverUnit();
      }

      return Result;
    }

    private void WriteWebserverUnit(WebserverUnit WU, string Indent)
    {
      _SW.WriteLine(Indent + "START WEBSERVERUNIT");
      _SW.WriteLine(Indent + "\tNAME " + WU.Name);
      _SW.WriteLine(Indent + "\tID " + WU.Id);
      _SW.WriteLine(Indent + "\tHID " + WU.HardwareId);
      _SW.WriteLine(Indent + "END WEBSERVERUNIT");
      // The side file is written only when the document file already exists; its name follows the
      // same pattern as in ReadWebserverUnit, built from the folder and the name without
      // extension.
      if (File.Exists(_Doc.FilePath)) {
        string filename = Path.GetFileNameWithoutExtension(_Doc.FilePath);
        string folder = Path.GetDirectoryName(_Doc.FilePath);
        if (filename != string.Empty)
        {
          string hid = WU.HardwareId;
          if (hid == string.Empty) {
            hid = "000000";
          }
          WU.FileName = $"{folder}\\{filename}." +
                        $"{hid}" +
                        $"CU{WU.ParentControlUnit.Id:00}" +
                        ".eblweb";
          WU.WriteWebserverUnit();
        }
      }
    }
    #endregion

    #region IDocumentSerializer Members

    public eDocumentType DocumentType => eDocumentType.SystemG3;

    #endregion
    /// <summary>
    /// Defaults to true, so reading a webserver unit also loads its side file.
    /// </summary>
    private bool _fEBLWin = true;

  }
  public class G3DocumentSerializerV2_1_5Consts
  {
    public const string ALGORITHMDATA = "ALGDAT";
    public const string REGULARALGORITHM = "REGALG";
    public const string ALTERNATIVEALGORITHM = "ALTALG";
    public const string ALTERNATIVEALGORITHMTIMECHANNEL = "ALTALGTC";
  }
}
