/*
 * Writes an HTML 4.01 page that lists a document's alarm points as a table. CreateReport writes a
 * head with inline CSS and a localized heading. It then writes a header row of 13 localized column
 * names and one row per AlarmPoint built by HTMLDocumentAlarmPoint, and closes with the
 * application's report footer. Most text goes through WebUtility.HtmlEncode, and the helper
 * methods turn null optional references into empty cells. The header columns and the row cells
 * must stay in the same order.
 */
using System;
using System.IO;
using System.Net;

using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    public class HTMLAlarmPointReportGenerator : IReportGenerator
    {
        /// <summary>
        /// This maps the flag to localized yes or no resource text. That text is written into the
        /// cell without HTML encoding.
        /// </summary>
        private string HTMLYesNo(bool f)
        {
            if (!f)
                return ResManager.INSTDOC_No;
            else return ResManager.INSTDOC_Yes;
        }
        /// <summary>
        /// A null object gives an empty cell. Otherwise ToString() is encoded so that markup
        /// characters in names stay literal; for example "A&lt;B" is written as "A&amp;lt;B".
        /// </summary>
        private string HTMLEBLObject(EBLObject ob)
        {
            if (ob == null)
                return string.Empty;
            return WebUtility.HtmlEncode(ob.ToString());
        }
        /// <summary>
        /// This works like HTMLEBLObject, but for loops, which are typed as the ILoop interface.
        /// </summary>
        private string HTMLILoop(ILoop ob)
        {
            if (ob == null)
                return string.Empty;
            return WebUtility.HtmlEncode(ob.ToString());
        }
        /// <summary>
        /// A null technical number gives an empty cell.
        /// </summary>
        private string HTMLTechnicalNumber(TechnicalNumber t)
        {
            if (t == null)
                return string.Empty;
            return WebUtility.HtmlEncode(t.ToString());
        }
        private string HTMLDocumentAlarmPoint(AlarmPoint AP)
        {
            return "<TD>" + WebUtility.HtmlEncode(AP.ToString())
                + "</TD><TD>" + HTMLTechnicalNumber(AP.TechnicalNumber)
                + "</TD><TD>" + WebUtility.HtmlEncode(AP.ParentControlUnit.ToString())
                + "</TD><TD>" + HTMLILoop(AP.ParentLoop)
                + "</TD><TD>" + HTMLEBLObject(AP.ParentLoopUnit)
                + "</TD><TD>" + HTMLEBLObject(AP.ParentInput)
                + "</TD><TD>" + HTMLEBLObject(AP.ParentExpansionBoard)
                + "</TD><TD>" + WebUtility.HtmlEncode(AP.FreeText)
                + "</TD><TD>" + HTMLYesNo(AP.Delayed)
                + "</TD><TD>" + HTMLYesNo(AP.QuietAlarm)
                + "</TD><TD>" + HTMLEBLObject(AP.AlertAnnunciationTimeChannel)
                + "</TD><TD>" + HTMLEBLObject(AP.DisableTimeChannel)
                + "</TD><TD>" + HTMLEBLObject(AP.TwoUnitDependentTimeChannel)
                + "</TD>";
        }
        /// <summary>
        /// FileMode.Create overwrites any existing file at FilePath. The meta tag written below
        /// declares UTF-8 for the page.
        /// </summary>
        public void CreateReport(IDocument Document, String FilePath)
        {
            HTMLStreamWriter writer = new HTMLStreamWriter(new FileStream(FilePath, FileMode.Create));
            writer.WriteLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\"\t\"http://www.w3.org/tr/html4/strict.dtd\">");
            writer.WriteLine("<HTML>");
            writer.WriteLine("<HEAD>");
            writer.WriteLine("<meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\" />");
            // The document title is encoded here and again in the H1 heading.
            writer.WriteLine("<TITLE>" + WebUtility.HtmlEncode(Document.Title) + "</TITLE>");
            writer.WriteLine("         <style type=\"text/css\">");
            writer.WriteLine("            body {");
            writer.WriteLine("               font-family: Arial;");
            writer.WriteLine("               font-size: x-small;");
            writer.WriteLine("            }");
            writer.WriteLine("            h1");
            writer.WriteLine("            {");
            writer.WriteLine("               font-size: medium;");
            writer.WriteLine("            }");
            writer.WriteLine("            h2");
            writer.WriteLine("            {");
            writer.WriteLine("               font-size: small;");
            writer.WriteLine("            }");
            writer.WriteLine("            h3");
            writer.WriteLine("            {");
            writer.WriteLine("               font-style: italic;");
            writer.WriteLine("            }");
            writer.WriteLine("            table");
            writer.WriteLine("            {");
            writer.WriteLine("               border-right: black 1pt solid;");
            writer.WriteLine("               table-layout: auto;");
            writer.WriteLine("               border-top: black 1pt solid;");
            writer.WriteLine("               border-left: black 1pt solid;");
            writer.WriteLine("               cursor: text;");
            writer.WriteLine("               color: black;");
            writer.WriteLine("               border-bottom: black 1pt solid;");
            writer.WriteLine("               border-collapse: collapse;");
            writer.WriteLine("               background-color: white;");
            writer.WriteLine("            }");
            writer.WriteLine("            th");
            writer.WriteLine("            {");
            writer.WriteLine("               padding-right: 2pt;");
            writer.WriteLine("               padding-left: 2pt;");
            writer.WriteLine("               text-transform: capitalize;");
            writer.WriteLine("               background-color: silver;");
            writer.WriteLine("               text-align: center;");
            writer.WriteLine("            }");
            writer.WriteLine("            td");
            writer.WriteLine("            {");
            writer.WriteLine("               font-family: Arial, 'Courier New';");
            writer.WriteLine("               padding-left: 5pt;");
            writer.WriteLine("               padding-right: 5pt;");
            writer.WriteLine("            }");
            writer.WriteLine("            .SMALLPARA");
            writer.WriteLine("            {");
            writer.WriteLine("               font-family: Arial;");
            writer.WriteLine("               font-style: italic;");
            writer.WriteLine("               font-size: xx-small;");
            writer.WriteLine("            }");
            writer.WriteLine("            .INNERTABLE {");
            writer.WriteLine("               border-right: black 1pt solid;");
            writer.WriteLine("               table-layout: auto;");
            writer.WriteLine("               border-top: black 1pt solid;");
            writer.WriteLine("               border-left: black 1pt solid;");
            writer.WriteLine("               cursor: text;");
            writer.WriteLine("               color: black;");
            writer.WriteLine("               border-bottom: black 1pt solid;");
            writer.WriteLine("               border-collapse: collapse;");
            writer.WriteLine("               background-color: white;");
            writer.WriteLine("            }");
            writer.WriteLine("         </style>");
            writer.WriteLine("</HEAD>");
            writer.WriteLine("<BODY>");
            // The resource string is a format string, and the encoded title fills its {0}
            // placeholder. A stray brace in the resource would make String.Format throw a
            // FormatException.
            writer.WriteLine("<H1>" + String.Format(ResManager.REPORT_AlarmPoints_Title, WebUtility.HtmlEncode(Document.Title)) + "</H1>");
            writer.WriteLine("<TABLE>");
            // These 13 header cells must match the cell order produced by HTMLDocumentAlarmPoint.
            // Moving a column means changing both places.
            writer.WriteLine(String.Format(@"<tr>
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
                    <th>{12}</th></tr>", ResManager.GENERAL_AlarmPoint,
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
            // Rows follow the enumeration order of Document.AlarmPoints. An empty collection
            // leaves a table with only the header row.
            foreach (AlarmPoint AP in Document.AlarmPoints)
            {
                writer.WriteLine("<tr>" + HTMLDocumentAlarmPoint(AP) + "</tr>");
            }
            writer.WriteLine("</TABLE>");
            // The footer is written without encoding, so it may contain markup.
            writer.WriteLine(Application.Instance.ReportFooter);
            writer.WriteLine("</BODY>");
            writer.WriteLine("</HTML>");
            writer.Flush();
            writer.Close();
        }
    }
}
