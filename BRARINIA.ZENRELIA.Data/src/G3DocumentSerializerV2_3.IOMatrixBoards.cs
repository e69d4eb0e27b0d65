/*
 * Reads and writes the IO matrix board and webserver unit sections of a line-based token format,
 * where each line is split into tokens and blocks run from a START line to a matching END line.
 * ReadIOMatrixBoards walks a boards section and hands each board block to ReadIOMatrixBoard, which
 * sets scalar fields and then reads nested input, output, fan control and zone blocks. The
 * webserver unit reader and writer handle their own block and also load or save a companion
 * .eblweb file named from the document path. UpdateFanControlForMIO3361FC links fan control loop
 * units to fan controls by global id, so it relies on those fan controls already being in the
 * document.
 */
using System;
using System.IO;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_3 : IDocumentSerializer
    {
        #region public methods.
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, ILoop parent, bool fAddChildren)
        {

            #region IO Matrix Board
            IOMatrixBoard b = new IOMatrixBoard(string.Empty, 0U, (EBLObject)parent);
            int fOutputs = 0, fInputs = 0;
            string boardName = string.Empty; uint boardId = 0; bool ledTest = false;
            for (string[] Tokens = NextLine(R); Tokens != null; Tokens = NextLine(R))
            {
                // An empty line ends the board just like its END line does.
                if (Tokens.Length == 0)
                {
                    break;
                }
                if (CheckEnd(Tokens, "IOMATRIXBOARD")) { break; }
                if (Tokens[0] == "NAME") { Assign(ref boardName, Tokens); b.Name = boardName; continue; }
                if (Tokens[0] == "ID") { Assign(ref boardId, Tokens); b.Id = boardId; continue; }
                if (Tokens[0] == "LED") { Assign(ref ledTest, Tokens); b.LEDTestOnLastInput = ledTest; continue; }
                // Enum.Parse is case-sensitive and throws ArgumentException for a name that is not
                // in eBoardType.
                if (Tokens[0] == "TYPE") { b.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), Tokens[1]); continue; }
                if (Tokens[0] == "I") { Assign(ref fInputs, Tokens); continue; }
                if (Tokens[0] == "O") { Assign(ref fOutputs, Tokens); continue; }
                if (Tokens[0] == "START")
                {
                    if (Tokens[1] == "INPUTS")
                    {
                        // The cast of b.Device must match the device the board holds at this
                        // point, or it throws InvalidCastException; the same holds for the fan
                        // control and zone casts below.
                        IOMatrixBoardGeneric parentBoard = (IOMatrixBoardGeneric)b.Device;
                        // For example, after "I 8" this creates eight empty inputs and adds them
                        // to the board before ReadInputs fills them from the stream.
                        Input[] inputs = new Input[fInputs];
                        for (int i = 0; i < fInputs; i++)
                        {
                            inputs[i] = new Input() { Parent = b };
                            parentBoard.Inputs.Add(inputs[i]);
                        }
                        ReadInputs(R, inputs, fAddChildren);
                        // Only when fAddChildren is set is each child registered with the document
                        // as it is deserialized.
                        if (fAddChildren)
                        {
                            foreach (Input io in inputs)
                            {
                                _Doc.AddSerializing(this, io);
                            }
                        }

                        continue;
                    }

                    if (Tokens[1] == "OUTPUTS")
                    {
                        IOMatrixBoardGeneric parentBoard = (IOMatrixBoardGeneric)b.Device;
                        Output[] outputs = new Output[fOutputs];
                        for (int i = 0; i < fOutputs; i++)
                        {
                            // Outputs are created as RelayOutput objects and keep their Output
                            // type through ReadOutputs.
                            outputs[i] = new RelayOutput() { Parent = b };
                        }
                        ReadOutputs(R, outputs);
                        if (fAddChildren)
                        {
                            foreach (Output io in outputs)
                            {
                                _Doc.AddSerializing(this, io as EBLObject);
                            }
                        }
                        continue;
                    }

                    if (Tokens[1] == "FANCONTROLS")
                    {
                        // ReadFanControls fills the board's own collection, and parents are then
                        // set on every item it holds.
                        ReadFanControls(R, ((IOMatrixBoardFanControl)b.Device).FanControls);
                        foreach (FanControl fc in ((IOMatrixBoardFanControl)b.Device).FanControls.Items)
                        {
                            fc.Parent = b;
                        }
                        continue;
                    }

                    if (Tokens[1] == "ZONES")
                    {
                        IOMatrixBoardZoneControl parentBoard = (IOMatrixBoardZoneControl)b.Device;
                        // The zone block has no END check here: it reads exactly
                        // MaxZonesInZoneControl lines, using the first token of each as a uint, so
                        // fewer lines or a non-numeric token throws.
                        for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                        {
                            Tokens = NextLine(R);
                            parentBoard.Zones[i] = uint.Parse(Tokens[0]);
                        }
                        continue;
                    }
                }

            }
            #endregion
            return b;
        }

        /// <summary>
        /// Lines other than START IOMATRIXBOARD are skipped, and the section ends at END
        /// IOMATRIXBOARDS or an empty line. Each board reads up to its own END line, is created
        /// under theLoop and is registered with the document.
        /// </summary>
        void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, ILoop theLoop)
        {

            for (string[] Tokens = NextLine(); Tokens != null; Tokens = NextLine())
            {
                if (Tokens.Length == 0)
                {
                    break;
                }
                if (CheckEnd(Tokens, "IOMATRIXBOARDS")) { break; }
                if (Tokens[0] == "START" && Tokens[1] == "IOMATRIXBOARD")
                {
                    IOMatrixBoard iob = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                    _Doc.AddSerializing(this, iob);
                }
            }
        }
        /// <summary>
        /// Visits every loop unit of every loop in every control unit, replacing each
        /// MIO3361ForFanControl's stored global id with the fan control object the document finds
        /// for it.
        /// </summary>
        public void UpdateFanControlForMIO3361FC()
        {
            foreach (ControlUnit cu in _Doc.ControlUnits)
            {
                foreach (Loop l in cu.Loops)
                {
                    foreach (LoopUnit lu in l.LoopUnits)
                    {
                        if (lu is MIO3361ForFanControl)
                        {
                            (lu as MIO3361ForFanControl).FanControl = _Doc.FindFanControlWithSystemGlobalId((lu as MIO3361ForFanControl).FanControlSystemGlobalId);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The unit's parent is the control unit currently being read.
        /// </summary>
        WebserverUnit ReadWebserverUnit()
        {
            WebserverUnit wu = new WebserverUnit(string.Empty, 0U, _CurrentControlUnit);
            uint objectId = 0;
            string objectName = string.Empty;
            for (string[] Tokens = NextLine(); Tokens != null; Tokens = NextLine())
            {
                if (Tokens.Length == 0)
                {
                    break;
                }
                if (CheckEnd(Tokens, "WEBSERVERUNIT")) { break; }
                if (Tokens[0] == "NAME") { Assign(ref objectName, Tokens); wu.Name = objectName; }
                if (Tokens[0] == "ID") { Assign(ref objectId, Tokens); wu.Id = objectId; }
                // The HID value reuses objectName; the name has already been copied into wu.Name,
                // so that value is not changed.
                if (Tokens[0] == "HID") { Assign(ref objectName, Tokens); wu.HardwareId = objectName; }
            }
            if (_fEBLWin)
            {
                string hwid = wu.HardwareId;
                // A missing hardware id becomes "000000" so the file name still has six characters
                // in that slot; the writer below does the same.
                if (hwid == string.Empty) { hwid = "000000"; }
                if (_Doc.FilePath.Length > 0)
                {
                    // Drops the last three characters of the path. For example,
                    // "C:\plant\site.g3x" with hardware id "000000" and control unit 2 gives
                    // "C:\plant\site.000000CU02.eblweb".
                    wu.FileName = string.Format("{0}{1}CU{2:00}.eblweb",
                        _Doc.FilePath.Substring(0, _Doc.FilePath.Length - 3),
                        hwid,
                        wu.ParentControlUnit.Id);
                }
                wu.ReadWebserverUnit();
            }

            return wu;
        }
        void WriteWebserverUnit(WebserverUnit WU, string Indent)
        {
            _SW.WriteLine(Indent + "START WEBSERVERUNIT");
            _SW.WriteLine(Indent + "\tNAME " + WU.Name);
            _SW.WriteLine(Indent + "\tID " + WU.Id.ToString());
            _SW.WriteLine(Indent + "\tHID " + WU.HardwareId);
            _SW.WriteLine(Indent + "END WEBSERVERUNIT");

            // The companion file is written only when the document already exists on disk. It uses
            // folder, name, a dot, the hardware id and the control unit id, which matches the name
            // the reader builds when the extension has three characters.
            if (File.Exists(_Doc.FilePath))
            {
                string fn1 = Path.GetFileNameWithoutExtension(_Doc.FilePath);
                string folder = Path.GetDirectoryName(_Doc.FilePath);
                if (fn1 != string.Empty)
                {
                    string hwid = WU.HardwareId;
                    if (hwid == string.Empty) { hwid = "000000"; }
                    WU.FileName = string.Format("{0}.{1}CU{2:00}.eblweb",
                        string.Format("{0}\\{1}", folder, fn1),
                        hwid,
                        WU.ParentControlUnit.Id);
                    WU.WriteWebserverUnit();
                }
            }
        }
        #endregion
        #region properties
        /// <summary>
        /// Decides whether reading a webserver unit also loads its companion file; it starts as
        /// true.
        /// </summary>
        bool _fEBLWin = true;

        public eDocumentType DocumentType => eDocumentType.SystemG3 ;
        #endregion
    }
    /// <summary>
    /// Holds the short token strings used for algorithm data records.
    /// </summary>
    public class G3DocumentSerializerV2_2Consts
    {
        public const string ALGORITHMDATA = "ALGDAT";
        public const string REGULARALGORITHM = "REGALG";
        public const string ALTERNATIVEALGORITHM = "ALTALG";
        public const string ALTERNATIVEALGORITHMTIMECHANNEL = "ALTALGTC";
    }
}
