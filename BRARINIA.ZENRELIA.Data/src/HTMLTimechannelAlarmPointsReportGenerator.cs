/*
 * Writes an HTML report that lists, for each internal time channel of a document, the alarm points
 * that refer to it through any of their three time-channel properties. CreateReport writes a fixed
 * head with inline CSS and then one heading per channel. Below each heading comes either a table
 * of matching alarm points or a "not used" paragraph. HTMLDocumentAlarmPoint builds the cells of
 * one row and emphasises whichever time-channel cells point at the current channel. The small HTML
 * helpers turn null objects into empty cell text.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.IO;

namespace BRARINIA.ZENRELIA.Data
{
	public class HTMLTimechannelAlarmPointsReportGenerator : IReportGenerator
	{
    /// <summary>
    /// Maps a flag to the localized yes or no text, so the Delayed and QuietAlarm cells show words
    /// rather than True or False.
    /// </summary>
    private string HTMLYesNo(bool f)
    {
      return f ? ResManager.INSTDOC_Yes : ResManager.INSTDOC_No;
    }

    /// <summary>
    /// Returns an empty string for a null loop, so the cell is left blank instead of ToString being
    /// called on null.
    /// </summary>
    private string HTMLILoop(ILoop ob)
    {
      if (ob == null) return string.Empty;
      return ob.ToString();
    }   
    
    /// <summary>
    /// Same null guard as HTMLILoop, used for the parent objects and the three time-channel cells,
    /// any of which may be unset.
    /// </summary>
    private string HTMLEBLObject(EBLObject ob)
    {
      if (ob == null) return string.Empty;
      return ob.ToString();
    }

    /// <summary>
    /// Null guard for the technical number, so an alarm point without one gets an empty cell.
    /// </summary>
    private string HTMLTechnicalNumber(BRARINIA.ZENRELIA.Types.TechnicalNumber t)
    {
      if (t == null) return string.Empty;
      return t.ToString();
    }

    /// <summary>
    /// Builds the 13 TD cells of one row in the same order as the header written in CreateReport;
    /// the caller adds the TR tags. Each flag wraps its matching time-channel cell in STRONG and
    /// EM. For example, an alarm point whose disable channel is the current channel gets only its
    /// twelfth cell emphasised. Values concatenated directly, such as FreeText, give empty text
    /// when null.
    /// </summary>
    private string HTMLDocumentAlarmPoint(AlarmPoint AP, bool fBoldDisabled, bool fBoldAlertAnnunciated, bool fBoldTwoUnitDependent)
    {
      string sReturn = "<TD>" + AP + "</TD>"
        + "<TD>" + HTMLTechnicalNumber(AP.TechnicalNumber) + "</TD>"
        + "<TD>" + AP.ParentControlUnit + "</TD>"
        + "<TD>" + HTMLILoop(AP.ParentLoop) + "</TD>"
        + "<TD>" + HTMLEBLObject(AP.ParentLoopUnit) + "</TD>"
        + "<TD>" + HTMLEBLObject(AP.ParentInput) + "</TD>"
        + "<TD>" + HTMLEBLObject(AP.ParentExpansionBoard) + "</TD>"
        + "<TD>" + AP.FreeText + "</TD>"
        + "<TD>" + HTMLYesNo(AP.Delayed) + "</TD>"
        + "<TD>" + HTMLYesNo(AP.QuietAlarm) + "</TD>"
        + "<TD>" + (fBoldAlertAnnunciated ? "<STRONG><EM>" : string.Empty) + HTMLEBLObject(AP.AlertAnnunciationTimeChannel) + (fBoldAlertAnnunciated ? "</STRONG></EM>" : string.Empty) + "</TD>"
        + "<TD>" + (fBoldDisabled ? "<STRONG><EM>" : string.Empty) + HTMLEBLObject(AP.DisableTimeChannel) + (fBoldDisabled ? "</STRONG></EM>" : string.Empty) + "</TD>"
        + "<TD>" + (fBoldTwoUnitDependent ? "<STRONG><EM>" : string.Empty) + HTMLEBLObject(AP.TwoUnitDependentTimeChannel) + (fBoldTwoUnitDependent ? "</STRONG></EM>" : string.Empty) + "</TD>";
      return sReturn;
    }

    #region IReportGenerator Members

    /// <summary>
    /// Writes the whole report to FilePath, replacing any file already there because of
    /// FileMode.Create. An alarm point that refers to several different channels appears once under
    /// each of them.
    /// </summary>
    public void CreateReport(IDocument Document, string FilePath)
    {
      // Create a new file
      FileStream fs = new FileStream(FilePath, FileMode.Create);
      // All output goes through this writer, which is flushed and closed only after the body is
      // complete.
      HTMLStreamWriter sw = new HTMLStreamWriter(fs);

      // The head is fixed apart from the document title; the style block sets the fonts, table
      // borders and silver header shading used by the tables below.
      sw.WriteLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\"\t\"http://www.w3.org/tr/html4/strict.dtd\">");
      sw.WriteLine("<HTML>");
      sw.WriteLine("<HEAD>");
      sw.WriteLine("<meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\" />");
      sw.WriteLine("<TITLE>" + Document.Title + "</TITLE>");
      sw.WriteLine("         <style type=\"text/css\">");
      sw.WriteLine("            body {");
      sw.WriteLine("               font-family: Arial;");
      sw.WriteLine("               font-size: x-small;");
      sw.WriteLine("            }");
      sw.WriteLine("            h1");
      sw.WriteLine("            {");
      sw.WriteLine("               font-size: medium;");
      sw.WriteLine("            }");
      sw.WriteLine("            h2");
      sw.WriteLine("            {");
      sw.WriteLine("               font-size: small;");
      sw.WriteLine("            }");
      sw.WriteLine("            h3");
      sw.WriteLine("            {");
      sw.WriteLine("               font-style: italic;");
      sw.WriteLine("            }");
      sw.WriteLine("            table");
      sw.WriteLine("            {");
      sw.WriteLine("               border-right: black 1pt solid;");
      sw.WriteLine("               table-layout: auto;");
      sw.WriteLine("               border-top: black 1pt solid;");
      sw.WriteLine("               border-left: black 1pt solid;");
      sw.WriteLine("               cursor: text;");
      sw.WriteLine("               color: black;");
      sw.WriteLine("               border-bottom: black 1pt solid;");
      sw.WriteLine("               border-collapse: collapse;");
      sw.WriteLine("               background-color: white;");
      sw.WriteLine("            }");
      sw.WriteLine("            th");
      sw.WriteLine("            {");
      sw.WriteLine("               padding-right: 2pt;");
      sw.WriteLine("               padding-left: 2pt;");
      sw.WriteLine("               text-transform: capitalize;");
      sw.WriteLine("               background-color: silver;");
      sw.WriteLine("               text-align: center;");
      sw.WriteLine("            }");
      sw.WriteLine("            td");
      sw.WriteLine("            {");
      sw.WriteLine("               font-family: Arial, 'Courier New';");
      sw.WriteLine("               padding-left: 5pt;");
      sw.WriteLine("               padding-right: 5pt;");
      sw.WriteLine("            }");
      sw.WriteLine("            .SMALLPARA");
      sw.WriteLine("            {");
      sw.WriteLine("               font-family: Arial;");
      sw.WriteLine("               font-style: italic;");
      sw.WriteLine("               font-size: xx-small;");
      sw.WriteLine("            }");
      sw.WriteLine("            .INNERTABLE {");
      sw.WriteLine("               border-right: black 1pt solid;");
      sw.WriteLine("               table-layout: auto;");
      sw.WriteLine("               border-top: black 1pt solid;");
      sw.WriteLine("               border-left: black 1pt solid;");
      sw.WriteLine("               cursor: text;");
      sw.WriteLine("               color: black;");
      sw.WriteLine("               border-bottom: black 1pt solid;");
      sw.WriteLine("               border-collapse: collapse;");
      sw.WriteLine("               background-color: white;");
      sw.WriteLine("            }");
      sw.WriteLine("         </style>");
      sw.WriteLine("</HEAD>");

      sw.WriteLine("<BODY>");
      // The title resource is a format string that receives the document title as its first
      // argument.
      sw.WriteLine("<H1>" + string.Format(Resources.REPORT_TimechannelAlarmPoints_Title, Document.Title) + "</H1>");

      // Loop through all internal timechannels
      foreach (EBLObject TC in Document.InternalTimeChannels)
      {
        // Write table title
        sw.WriteLine("<H2>" + TC.Name + "</H2>");

        // The name reads inverted: the flag stays true until the first matching alarm point is
        // found, then turns false once the table is opened. A value of true after the inner loop
        // therefore means no alarm point uses this channel.
        bool fAlarmPointsFound = true;

        // Search for the AP's that use this timechannel
        foreach (AlarmPoint AP in Document.AlarmPoints)
        {
          // An alarm point matches if any of its three channels equals TC. The same three
          // comparisons are repeated in the row call to choose which cells to emphasise.
          if ((AP.DisableTimeChannel == TC) || (AP.AlertAnnunciationTimeChannel == TC) || (AP.TwoUnitDependentTimeChannel == TC))
          {
            if (fAlarmPointsFound)
            {
              // The table and its header are opened lazily on the first match, so channels with no
              // alarm points get no empty table.
              sw.WriteLine("<TABLE>");

              // Write table header
              sw.WriteLine(string.Format(@"<tr>
                    <th>{0}</th>
                    <th>{1}</th>
                    <th>{2}</th>
                    <th>{3}</th>
                    <th>{4}</th>
                    <th>{5}</th>
                    <th>{6}</th>
                    <th>{7}</th>
                    <th>{8}</th>
                    <th>{9}</th>
                    <th>{10}</th>
                    <th>{11}</th>
                    <th>{12}</th></tr>",
                    ResManager.GENERAL_AlarmPoint,
                    ResManager.GENERAL_TechnicalNumber,
                    ResManager.GENERAL_ControlUnit,
                    ResManager.GENERAL_LoopString,
                    ResManager.GENERAL_LoopUnitString,
                    ResManager.INSTDOC_Input,
                    ResManager.GENERAL_ExpansionBoard,
                    ResManager.GENERAL_Text,
                    ResManager.GENERAL_Delayed,
                    ResManager.GENERAL_QuietAlarm,
                    ResManager.INSTDOC_AlertAnnunciationTimeChannel,
                    ResManager.INSTDOC_DisableTimeChannel,
                    ResManager.GENERAL_DependentTC));
              // Cleared here so that later matches for this channel add only rows, and so the
              // closing check knows a table is open.
              fAlarmPointsFound = false;
            }
            // Write out all AP's
            sw.WriteLine("<TR>" + HTMLDocumentAlarmPoint(AP, AP.DisableTimeChannel == TC, AP.AlertAnnunciationTimeChannel == TC, AP.TwoUnitDependentTimeChannel == TC) + "</TR>");
          }
        }

        // A false flag means a table was opened for this channel and must be closed. Otherwise the
        // not-used message is written in its place.
        if (!fAlarmPointsFound)
        {
          sw.WriteLine("</TABLE>");
        }
        else
        {
          sw.WriteLine("<p>" + Resources.INSTDOC_NotUsed + "</p>");
        }
      }
      // The application's report footer goes just before the body and document are closed.
      sw.WriteLine(Application.Instance.ReportFooter);
      sw.WriteLine("</BODY>");
      sw.WriteLine("</HTML>");

      // Write everything to file
      sw.Flush();
      // Closing follows the flush so the buffered text reaches the file stream first.
      sw.Close();
    }
    #endregion
  }
}
