using System;
using System.IO;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Class for G3 V2.0 encoding
    /// </summary>
    public partial class G3DocumentSerializerV2_0 : IDocumentSerializer
    {
        #region Writing

        public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter W)
        {
            W.WriteLine(Indent + @"START IOMATRIXBOARD");
            W.WriteLine(Indent + "\t" + @"NAME " + ((EBLObject)B).Name);
            W.WriteLine(Indent + "\t" + @"ID " + ((EBLObject)B).Id.ToString());
            W.WriteLine(Indent + "\t" + @"LED " + B.LEDTestOnLastInput.ToString());
            W.WriteLine(Indent + "\t" + @"TYPE " + B.BoardType.ToString());

            // Only the Generic, FanControl and ZoneControl types write a body. Any other board
            // type produces just the header lines and the END line.
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric d = (IOMatrixBoardGeneric)B.Device;
                // The counts are written before the lists so that ReadIOMatrixBoard can allocate
                // arrays of exactly this size when it reaches START INPUTS or START OUTPUTS.
                // Outputs are written before inputs, but the reader handles either order because
                // it dispatches on the block tag.
                W.WriteLine(Indent + "\t" + @"O " + d.Outputs.Count.ToString());
                W.WriteLine(Indent + "\t" + @"I " + d.Inputs.Count.ToString());

                WriteOutputs(W, d.Outputs.Items.ToArray(), Indent + "\t");
                WriteInputs(W, d.Inputs.Items.ToArray(), Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl fc = (IOMatrixBoardFanControl)B.Device;
                WriteFanControls(W, fc.FanControls, Indent + "\t");
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
            {
                IOMatrixBoardZoneControl zcb = (IOMatrixBoardZoneControl)B.Device;
                W.WriteLine(Indent + "\t" + @"START ZONES");
                // Writes exactly MaxZonesInZoneControl lines, one zone number each, starting at
                // index 0. The reader reads back the same number of lines after START ZONES, so
                // this constant must be the same when a document is written and when it is read.
                // For example, with a value of 4, Zones[0] to Zones[3] are written and Zones must
                // hold at least 4 entries.
                for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; ++i)
                {
                    // Each zone is written as a single token on its own line, because the reader
                    // parses only the first token of each line with uint.Parse.
                    W.WriteLine(Indent + "\t\t" + zcb.Zones[i].ToString());
                }
                W.WriteLine(Indent + "\t" + "END ZONES");
            }

            W.WriteLine(Indent + @"END IOMATRIXBOARD");
        }


        #endregion

        #region Reading

        /// <summary>
        /// Called after the START IOMATRIXBOARD line has already been consumed, and reads from R up
        /// to END IOMATRIXBOARD. When fAddChildren is true, the inputs and outputs it creates are
        /// also registered with _Doc through AddSerializing. Key lines that the code does not
        /// recognise are skipped.
        /// </summary>
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, Loop parent, bool fAddChildren)
        {
            // The board starts with an empty name, id 0 and the given parent loop. These defaults
            // remain if the NAME or ID lines are absent.
            IOMatrixBoard B = new IOMatrixBoard("", 0, parent);

            int nOutputs = 0, nInputs = 0;
            string sName = String.Empty;
            uint id = 0;
            bool led = false;

            string[] line = NextLine(R);
            // Reading stops at the end of the stream (a null line), at an empty token array, or at
            // the matching END line.
            while (line != null && line.Length > 0)
            {
                if (CheckEnd(line, "IOMATRIXBOARD"))
                {
                    break;
                }
                else if (line[0] == "NAME")
                {
                    Assign(ref sName, line);
                    B.Name = sName;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref id, line);
                    B.Id = id;
                }
                else if (line[0] == "LED")
                {
                    Assign(ref led, line);
                    B.LEDTestOnLastInput = led;
                }
                else if (line[0] == "TYPE")
                {
                    // Enum.Parse matches case-sensitively against the enum names that
                    // BoardType.ToString produced when writing. Unknown text throws
                    // ArgumentException, and a missing second token throws
                    // IndexOutOfRangeException.
                    B.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), line[1]);
                }
                else if (line[0] == "I")
                {
                    Assign(ref nInputs, line);
                }
                else if (line[0] == "O")
                {
                    Assign(ref nOutputs, line);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "INPUTS")
                    {
                        IOMatrixBoardGeneric BI = (IOMatrixBoardGeneric)B.Device;
                        Input[] inputs = new Input[nInputs];
                        for (int i = 0; i < nInputs; ++i)
                        {
                            inputs[i] = new Input() { Parent = B };
                            BI.Inputs.Add(inputs[i]);
                        }
                        ReadInputs(R, inputs, fAddChildren);
                        if (fAddChildren) foreach (Input i in inputs) _Doc.AddSerializing(this, i);
                    }
                    else if (line[1] == "OUTPUTS")
                    {
                        IOMatrixBoardGeneric BI = (IOMatrixBoardGeneric)B.Device;
                        // Outputs are created as RelayOutput with the board as their parent and
                        // sized by the earlier O count. In this method they are passed to
                        // ReadOutputs and, when fAddChildren is set, to AddSerializing. The method
                        // does not add them to BI.Outputs itself.
                        Output[] outputs = new Output[nOutputs];
                        for (int i = 0; i < nOutputs; ++i)
                        {
                            outputs[i] = new RelayOutput() { Parent = B };
                        }
                        ReadOutputs(R, outputs);
                        if (fAddChildren) foreach (Output o in outputs) _Doc.AddSerializing(this, o);
                    }
                    else if (line[1] == "FANCONTROLS")
                    {
                        // Fan controls are read straight into the device's own collection. Their
                        // parent is set only afterwards, once all of them exist.
                        ReadFanControls(R, ((IOMatrixBoardFanControl)B.Device).FanControls);
                        foreach (FanControl fc in ((IOMatrixBoardFanControl)B.Device).FanControls.Items)
                        {
                            fc.Parent = B;
                        }
                    }
                    else if (line[1] == "ZONES")
                    {
                        IOMatrixBoardZoneControl zcb = (IOMatrixBoardZoneControl)B.Device;

                        // Reads exactly MaxZonesInZoneControl lines and parses the first token of
                        // each as a uint. A non-numeric token throws FormatException. The END
                        // ZONES line that follows is not checked here: it is read by the loop's
                        // next NextLine, matches no key, and is skipped.
                        for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; ++i)
                        {
                            line = NextLine(R);
                            zcb.Zones[i] = uint.Parse(line[0]);
                        }
                    }
                }
                line = NextLine(R);
            }
            return B;
        }

        /// <summary>
        /// Reads a sequence of board blocks up to END IOMATRIXBOARDS. Each board is read from the
        /// shared reader SR with fAddChildren set to true and is then registered with _Doc. Any
        /// other line between blocks is skipped. Because the &amp;&amp; short-circuits, line[1] is
        /// read only after line[0] has been checked.
        /// </summary>
        void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, Loop theLoop)
        {
            string[] line = NextLine();
            while (line != null && line.Length > 0)
            {
                if (CheckEnd(line, "IOMATRIXBOARDS"))
                {
                    break;
                }
                else if (line[0] == "START" && line[1] == "IOMATRIXBOARD")
                {
                    IOMatrixBoard B = ReadIOMatrixBoard(_Doc, SR, theLoop, true);
                    _Doc.AddSerializing(this, B);
                }
                line = NextLine();
            }
        }
        #endregion

        #region Implementation of IDocumentSerializer

        /// <summary>
        /// Always reports the G3 system document type for this serializer.
        /// </summary>
        public eDocumentType DocumentType
        {
            get { return eDocumentType.SystemG3; }
        }

        /// <summary>
        /// Walks control units, then their loops, then each loop's units. For every
        /// MIO3361ForFanControl unit, it replaces the FanControl reference with the one _Doc finds
        /// for that unit's FanControlSystemGlobalId. Only fan controls already known to _Doc can be
        /// found, so this has to run after they have been loaded.
        /// </summary>
        public void UpdateFanControlForMIO3361FC()
        {
            foreach (ControlUnit cu in _Doc.ControlUnits)
            {
                foreach (Loop l in cu.Loops)
                {
                    foreach (LoopUnit u in l.LoopUnits)
                    {
                        if (u is MIO3361ForFanControl)
                        {
                            (u as MIO3361ForFanControl).FanControl = _Doc.FindFanControlWithSystemGlobalId((u as MIO3361ForFanControl).FanControlSystemGlobalId);
                        }
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Writes an HTML file with one table that pairs each alarm point with the outputs it affects,
    /// including their names and control expressions.
    /// </summary>
    public class HTMLAlarmPointsOutputsReportGenerator : IReportGenerator
    {
        /// <summary>
        /// Maps a flag to the localized yes or no text.
        /// </summary>
        string HTMLYesNo(bool f)
        {
            return f ? BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_Yes : BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_No;
        }
        /// <summary>
        /// These helpers turn a null reference into an empty string, so a missing parent leaves an
        /// empty table cell instead of throwing.
        /// </summary>
        string HTMLILoop(ILoop ob) { return ob != null ? ob.ToString() : String.Empty; }
        string HTMLEBLObject(EBLObject ob) { return ob != null ? ob.ToString() : String.Empty; }
        string HTMLTechnicalNumber(TechnicalNumber t) { return t != null ? t.ToString() : String.Empty; }

        /// <summary>
        /// Builds twelve table cells for one alarm point. AP and AP.ParentControlUnit are called
        /// directly, so both must be non-null. The other parent and time-channel references go
        /// through the null-tolerant helpers above.
        /// </summary>
        string HTMLDocumentAlarmPoint(AlarmPoint AP)
        {
            return "<TD>" + AP.ToString() + "</TD><TD>" +
                HTMLTechnicalNumber(AP.TechnicalNumber) + "</TD><TD>" + AP.ParentControlUnit.ToString() +
                "</TD><TD>" + HTMLILoop(AP.ParentLoop) +
                "</TD><TD>" + HTMLEBLObject(AP.ParentLoopUnit) +
                "</TD><TD>" + HTMLEBLObject(AP.ParentInput) +
                "</TD><TD>" + HTMLEBLObject(AP.ParentExpansionBoard) +
                "</TD><TD>" + AP.FreeText +
                "</TD><TD>" + HTMLYesNo(AP.Delayed) +
                "</TD><TD>" + HTMLYesNo(AP.QuietAlarm) +
                "</TD><TD>" + HTMLEBLObject(AP.AlertAnnunciationTimeChannel) +
                "</TD><TD>" + HTMLEBLObject(AP.DisableTimeChannel) +
                "</TD><TD>" + HTMLEBLObject(AP.TwoUnitDependentTimeChannel) + "</TD>";
        }

        #region IReportGenerator Members

        /// <summary>
        /// Creates or overwrites the file at FilePath. It writes the head with inline CSS, then a
        /// five-column table, then the footer. The HTMLStreamWriter owns the FileStream, which is
        /// closed through OS.Close at the end.
        /// </summary>
        public void CreateReport(IDocument Document, string FilePath)
        {
            HTMLStreamWriter OS = new HTMLStreamWriter(new FileStream(FilePath, FileMode.Create));

            OS.WriteLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\"\t\"http://www.w3.org/tr/html4/strict.dtd\">");
            OS.WriteLine("<HTML>");
            OS.WriteLine("<HEAD>");
            OS.WriteLine("<meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\" />");
            OS.WriteLine("<TITLE>" + Document.Title + "</TITLE>");

            OS.WriteLine("         <style type=\"text/css\">");
            OS.WriteLine("            body {");
            OS.WriteLine("               font-family: Arial;");
            OS.WriteLine("               font-size: x-small;");
            OS.WriteLine("            }");
            OS.WriteLine("            h1");
            OS.WriteLine("            {");
            OS.WriteLine("               font-size: medium;");
            OS.WriteLine("            }");
            OS.WriteLine("            h2");
            OS.WriteLine("            {");
            OS.WriteLine("               font-size: small;");
            OS.WriteLine("            }");
            OS.WriteLine("            h3");
            OS.WriteLine("            {");
            OS.WriteLine("               font-style: italic;");
            OS.WriteLine("            }");
            OS.WriteLine("            table");
            OS.WriteLine("            {");
            OS.WriteLine("               border-right: black 1pt solid;");
            OS.WriteLine("               table-layout: auto;");
            OS.WriteLine("               border-top: black 1pt solid;");
            OS.WriteLine("               border-left: black 1pt solid;");
            OS.WriteLine("               cursor: text;");
            OS.WriteLine("               color: black;");
            OS.WriteLine("               border-bottom: black 1pt solid;");
            OS.WriteLine("               border-collapse: collapse;");
            OS.WriteLine("               background-color: white;");
            OS.WriteLine("            }");
            OS.WriteLine("            th");
            OS.WriteLine("            {");
            OS.WriteLine("               padding-right: 2pt;");
            OS.WriteLine("               padding-left: 2pt;");
            OS.WriteLine("               text-transform: capitalize;");
            OS.WriteLine("               background-color: silver;");
            OS.WriteLine("               text-align: center;");
            OS.WriteLine("            }");
            OS.WriteLine("            td");
            OS.WriteLine("            {");
            OS.WriteLine("               font-family: Arial, 'Courier New';");
            OS.WriteLine("               padding-left: 5pt;");
            OS.WriteLine("               padding-right: 5pt;");
            OS.WriteLine("            }");
            OS.WriteLine("            .SMALLPARA");
            OS.WriteLine("            {");
            OS.WriteLine("               font-family: Arial;");
            OS.WriteLine("               font-style: italic;");
            OS.WriteLine("               font-size: xx-small;");
            OS.WriteLine("            }");
            OS.WriteLine("            .INNERTABLE {");
            OS.WriteLine("               border-right: black 1pt solid;");
            OS.WriteLine("               table-layout: auto;");
            OS.WriteLine("               border-top: black 1pt solid;");
            OS.WriteLine("               border-left: black 1pt solid;");
            OS.WriteLine("               cursor: text;");
            OS.WriteLine("               color: black;");
            OS.WriteLine("               border-bottom: black 1pt solid;");
            OS.WriteLine("               border-collapse: collapse;");
            OS.WriteLine("               background-color: white;");
            OS.WriteLine("            }");
            OS.WriteLine("         </style>");
            OS.WriteLine("</HEAD>");
            OS.WriteLine("<BODY>");
            // The title resource is a format string whose {0} receives the document title.
            OS.WriteLine("<H1>" + String.Format(BRARINIA.ZENRELIA.Resources.REPORT_AlarmPointsOutputs_Title, Document.Title) + "</H1>");

            OS.WriteLine("<TABLE>");
            // The five header columns match the five cells that WriteRowWithAlarmPoint and
            // WriteRow emit.
            OS.WriteLine("<tr><th>" + BRARINIA.ZENRELIA.Resources.GENERAL_AlarmPoint + "</th>" +
                "<th>" + BRARINIA.ZENRELIA.Resources.GENERAL_Name + "</th>" +
                "<th>" + BRARINIA.ZENRELIA.Resources.INSTDOC_Output + "</th>" +
                "<th>" + BRARINIA.ZENRELIA.Resources.INSTDOC_ControlExpression + "</th>" +
                "<th>" + BRARINIA.ZENRELIA.Resources.OutputGroup + "</th></tr>");

            // fAlarmPointWritten is shared across all control units and output sources, so only
            // the first affected output found gets a row showing the alarm point. Later matches
            // get rows whose first cell is empty. For example, an alarm point that affects relay
            // output R1 and loop output L3 yields "AP, R1…" and then ", L3…". An alarm point that
            // affects no output produces no row at all.
            foreach (AlarmPoint AP in Document.AlarmPoints)
            {
                bool fAlarmPointWritten = false;
                foreach (ControlUnit cu in Document.ControlUnits)
                {
                    foreach (Output o in cu.RelayOutputs)
                    {
                        if (o.IsAffectedBy(AP, Document))
                        {
                            if (!fAlarmPointWritten)
                            {
                                WriteRowWithAlarmPoint(OS, AP, o);
                                fAlarmPointWritten = true;
                            }
                            else
                            {
                                WriteRow(OS, o);
                            }
                        }
                    }

                    foreach (Output o in cu.VoltageOutputs)
                    {
                        if (o.IsAffectedBy(AP, Document))
                        {
                            if (!fAlarmPointWritten)
                            {
                                WriteRowWithAlarmPoint(OS, AP, o);
                                fAlarmPointWritten = true;
                            }
                            else
                            {
                                WriteRow(OS, o);
                            }
                        }
                    }

                    foreach (Loop loop in cu.Loops)
                    {
                        foreach (LoopUnit lu in loop.AllLoopUnits)
                        {
                            // GetOutputs can return null for units that have no outputs, so null
                            // is checked before iterating.
                            Output[] Outputs = lu.GetOutputs();
                            if (Outputs != null)
                            {
                                foreach (Output o in Outputs)
                                {
                                    if (o.IsAffectedBy(AP, Document))
                                    {
                                        if (!fAlarmPointWritten)
                                        {
                                            WriteRowWithAlarmPoint(OS, AP, o);
                                            fAlarmPointWritten = true;
                                        }
                                        else
                                        {
                                            WriteRow(OS, o);
                                        }
                                    }
                                }
                            }
                        }

                        foreach (IOMatrixBoard B in loop.IOMatrixBoards)
                        {
                            // Only Generic boards are searched for outputs. Fan-control and
                            // zone-control boards contribute no rows.
                            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
                            {
                                foreach (Output o in ((IOMatrixBoardGeneric)B.Device).Outputs)
                                {
                                    if (o.IsAffectedBy(AP, Document))
                                    {
                                        if (!fAlarmPointWritten)
                                        {
                                            WriteRowWithAlarmPoint(OS, AP, o);
                                            fAlarmPointWritten = true;
                                        }
                                        else
                                        {
                                            WriteRow(OS, o);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    foreach (ExpansionBoard Brd in cu.ExpansionBoards)
                    {
                        // Expansion boards are searched last within each control unit and follow
                        // the same null check and row logic as loop units.
                        Output[] Outputs = Brd.GetOutputs();
                        if (Outputs != null)
                        {
                            foreach (Output o in Outputs)
                            {
                                if (o.IsAffectedBy(AP, Document))
                                {
                                    if (!fAlarmPointWritten)
                                    {
                                        WriteRowWithAlarmPoint(OS, AP, o);
                                        fAlarmPointWritten = true;
                                    }
                                    else
                                    {
                                        WriteRow(OS, o);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            OS.WriteLine("</TABLE>");
            // The footer HTML is taken from the application instance and written as-is.
            OS.WriteLine(Application.Instance.ReportFooter);
            OS.WriteLine("</BODY>");
            OS.WriteLine("</HTML>");
            // Flushes the buffered text before closing, so the complete report reaches the file.
            OS.Flush();
            OS.Close();
        }

        /// <summary>
        /// The first cell holds the alarm point, formatted by String.Format through ToString.
        /// Exactly one of the last two cells is filled. For an output with no group, the output's
        /// own control expression goes in the fourth cell and the fifth is empty. For a grouped
        /// output, the fourth cell is empty and the group's expression goes in the fifth.
        /// </summary>
        private static void WriteRowWithAlarmPoint(HTMLStreamWriter OS, AlarmPoint ap, Output o)
        {
            OS.WriteLine(String.Format("<tr><td valign=\"top\">{0}</td>" +
                    "<td valign=\"top\">{1}</td>" +
                    "<td valign=\"top\">{2}</td>" +
                    "<td valign=\"top\">{3}</td>" +
                    "<td valign=\"top\">{4}</td></tr>",
                    ap,
                    o.Name,
                    o.HierarchicalIdName,
                    (o.Group == OutputGroup.None) ? o.ControlExpression : String.Empty,
                    (o.Group != OutputGroup.None) ? o.Group.ControlExpression : String.Empty));
        }

        /// <summary>
        /// Same layout as WriteRowWithAlarmPoint, but the first cell is left empty. This marks the
        /// row as another output of the alarm point named in a row above.
        /// </summary>
        private static void WriteRow(HTMLStreamWriter OS, Output o)
        {
            OS.WriteLine(String.Format("<tr><td valign=\"top\"></td>" +
                    "<td valign=\"top\">{0}</td>" +
                    "<td valign=\"top\">{1}</td>" +
                    "<td valign=\"top\">{2}</td>" +
                    "<td valign=\"top\">{3}</td></tr>",
                    o.Name,
                    o.HierarchicalIdName,
                    (o.Group == OutputGroup.None) ? o.ControlExpression : String.Empty,
                    (o.Group != OutputGroup.None) ? o.Group.ControlExpression : String.Empty));
        }
        #endregion

    }

    /// <summary>
    /// Groups four string constants under one class name. Because they are const, their values are
    /// compiled into every place that uses them.
    /// </summary>
    public class G3DocSerV1_0_2Consts
    {
        public const string ALGORITHMDATA = "ALGDAT";
        public const string REGULARALGORITHM = "REGALG";
        public const string ALTERNATIVEALGORITHM = "ALTALG";
        public const string ALTERNATIVEALGORITHMTIMECHANNEL = "ALTALGTC";
    }

}
