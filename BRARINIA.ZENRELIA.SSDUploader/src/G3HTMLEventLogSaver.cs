/*
 * Renders uploaded event messages as an HTML page, with one three-column table (number, time,
 * event) per log. Save writes the alarm log, then the interlocking log only when Log2 is non-null,
 * then the general log. SaveEMEX writes a single table from Log1. Both open the target with
 * FileMode.Create, so an existing file is replaced, and write header, tables and a footer with the
 * current date and time through HTMLStreamWriter before flushing and closing it.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.IMsgDev;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.IO;
using System.IO;
using BRARINIA.ZENRELIA;

namespace BRARINIA.ZENRELIA
{
    /// <summary>
    /// This class provides service for saving the G3 Event log in to Html file
    /// </summary>
    public class G3HTMLEventLogSaver :IEventLogSaver
    {
        #region IEventLogSaver Members

        /// <summary>
        /// Both accessors throw NotSupportedException, so code holding this saver through
        /// IEventLogSaver must not read or set Uploader.
        /// </summary>
        public SSDUploader Uploader
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }


        #endregion

        #region IEventLogSaver Members


        /// <summary>
        /// Tables appear in the order alarm, interlocking, general. Log2 may be null to leave its
        /// whole section, heading included, out of the page.
        /// </summary>
        public void Save(List<IMessage> Log1, List<IMessage> Log2, List<IMessage> Log3, List<IMessage> Log4, List<IMessage> Log5, string FilePath)
        {
            // Create a html file
            HTMLStreamWriter HTML = new HTMLStreamWriter(new FileStream(FilePath, FileMode.Create));

            // Start receives the title, and the H1 repeats it as the visible heading. The closing
            // BODY and HTML tags are written by hand at the end.
            HTML.Start(Resources.EVENTLOG_Title);
            HTML.WriteLine("<H1>" + Resources.EVENTLOG_Title + "</H1>");
            // Write alarm events to html file
            HTML.WriteLine("<H2>" + Resources.EVENTLOG_AlarmEvents + "</H2>");
            HTML.WriteLine("<TABLE>");
            // This header row has three th cells; every data row below must keep the same three
            // cells so the columns line up.
            HTML.WriteLine(string.Format("<tr>\r\n                    <th>{0}</th>\r\n                    <th>{1}</th>\r\n                    <th>{2}</th></tr>",
                Resources.EVENTLOG_No,
                Resources.EVENTLOG_Time,
                Resources.EVENTLOG_Event));

            // Row numbers start at 0 and are reset before each table, so each section counts its
            // own events.
            int i = 0;
            foreach (IMessage M in Log1)
            {
                // Date and time use the current culture's short formats, joined by a non-breaking
                // space so they do not wrap. The description is HTML-encoded so characters such as
                // < or & show as text instead of markup.
                HTML.WriteLine(string.Format("<tr>\r\n                    <td>{0}</td>\r\n                    <td>{1}</td>\r\n                    <td>{2}</td></tr>",
                    i++,
                    M.TimeStamp.ToShortDateString() + "&nbsp;" + M.TimeStamp.ToShortTimeString(),
                    System.Net.WebUtility.HtmlEncode(M.EventDescription)));
            }
            HTML.WriteLine("</TABLE>");

            // A null Log2 skips heading, table and rows alike; an empty list still writes the
            // heading and the header row.
            if (Log2 != null)
            {
                // Write interlocking events to html file
                HTML.WriteLine("<H2>" + Resources.EVENTLOG_InterlockingEvents + "</H2>");
                HTML.WriteLine("<TABLE>");
                HTML.WriteLine(string.Format("<tr>\r\n                    <th>{0}</th>\r\n                    <th>{1}</th>\r\n                    <th>{2}</th></tr>",
                    Resources.EVENTLOG_No,
                    Resources.EVENTLOG_Time,
                    Resources.EVENTLOG_Event));

                i = 0;
                foreach (IMessage M in Log2)
                {
                    HTML.WriteLine(string.Format("<tr>\r\n                    <td>{0}</td>\r\n                    <td>{1}</td>\r\n                    <td>{2}</td></tr>",
                        i++,
                        M.TimeStamp.ToShortDateString() + "&nbsp;" + M.TimeStamp.ToShortTimeString(),
                        System.Net.WebUtility.HtmlEncode(M.EventDescription)));
                }
                HTML.WriteLine("</TABLE>");
            }

            // Write general events to html file
            HTML.WriteLine("<H2>" + Resources.EVENTLOG_GeneralEvents + "</H2>");
            HTML.WriteLine("<TABLE>");
            HTML.WriteLine(string.Format("<tr>\r\n                    <th>{0}</th>\r\n                    <th>{1}</th>\r\n                    <th>{2}</th></tr>",
                Resources.EVENTLOG_No,
                Resources.EVENTLOG_Time,
                Resources.EVENTLOG_Event));

            i = 0;
            foreach (IMessage M in Log3)
            {
                HTML.WriteLine(string.Format("<tr>\r\n                    <td>{0}</td>\r\n                    <td>{1}</td>\r\n                    <td>{2}</td></tr>",
                    i++,
                    M.TimeStamp.ToShortDateString() + "&nbsp;" + M.TimeStamp.ToShortTimeString(),
                    System.Net.WebUtility.HtmlEncode(M.EventDescription)));
            }
            HTML.WriteLine("</TABLE>");


            // Write the footer of the HTML document
            HTML.WriteLine("<HR>");
            HTML.WriteLine("   <p class=\"SMALLPARA\">");
            // The format resource receives the program name and version as {0} and the time of
            // saving, taken from DateTime.Now, as {1}.
            HTML.WriteLine(string.Format(Resources.EVENTLOG_FooterRow1, "EBLWin 3.7.0", DateTime.Now.ToShortDateString() + "&nbsp;" + DateTime.Now.ToShortTimeString()) + "</p>");
            HTML.WriteLine("   <p class=\"SMALLPARA\">");
            HTML.WriteLine("<a href=\"http://www.contoso-alarm.example\">Contoso Alarm Systems Ltd</a>");
            HTML.WriteLine("</p>");

            HTML.WriteLine("<HR>");
            HTML.WriteLine("</BODY>");
            HTML.WriteLine("</HTML>");

            // Flush the html file
            HTML.Flush();

            // Close the html file
            HTML.Close();


        }

        /// <summary>
        /// Uses the same layout as Save, with the EMEX title and a single table that has no section
        /// heading; Log1 is enumerated directly.
        /// </summary>
        public void SaveEMEX(List<IMessage> Log1, string FilePath)
        {
            // Create a html file
            HTMLStreamWriter HTML = new HTMLStreamWriter(new FileStream(FilePath, FileMode.Create));

            HTML.Start(Resources.EMEXEventLog);
            HTML.WriteLine("<H1>" + Resources.EMEXEventLog + "</H1>");
            // Write the events to html file
            HTML.WriteLine("<TABLE>");
            HTML.WriteLine(string.Format("<tr>\r\n                    <th>{0}</th>\r\n                    <th>{1}</th>\r\n                    <th>{2}</th></tr>",
                Resources.EVENTLOG_No,
                Resources.EVENTLOG_Time,
                Resources.EVENTLOG_Event));
            
            // Numbering starts at 0, so with three events the rows read 0, 1, 2.
            int i = 0;
            foreach (IMessage M in Log1)
            {
                HTML.WriteLine(string.Format("<tr>\r\n                    <td>{0}</td>\r\n                    <td>{1}</td>\r\n                    <td>{2}</td></tr>",
                    i++,
                    M.TimeStamp.ToShortDateString() + "&nbsp;" + M.TimeStamp.ToShortTimeString(),
                    System.Net.WebUtility.HtmlEncode(M.EventDescription)));
            }
            HTML.WriteLine("</TABLE>");

            // Write the footer of the HTML document
            HTML.WriteLine("<HR>");
            HTML.WriteLine("   <p class=\"SMALLPARA\">");
            // The footer repeats Save's text. Its time stamp is taken when the footer is written,
            // not when the log was read.
            HTML.WriteLine(string.Format(Resources.EVENTLOG_FooterRow1, "EBLWin 3.7.0", DateTime.Now.ToShortDateString() + "&nbsp;" + DateTime.Now.ToShortTimeString()) + "</p>");
            HTML.WriteLine("   <p class=\"SMALLPARA\">");
            HTML.WriteLine("<a href=\"http://www.contoso-alarm.example\">Contoso Alarm Systems Ltd</a>");
            HTML.WriteLine("</p>");

            HTML.WriteLine("<HR>");
            HTML.WriteLine("</BODY>");
            HTML.WriteLine("</HTML>");

            // Flush the html file
            HTML.Flush();

            // Close the html file
            HTML.Close();
            
        }

        #endregion
    }
}
