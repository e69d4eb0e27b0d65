using System;
using System.IO;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.IO
{
    /// <summary>
    /// Summary description for HTMLStreamWriter.
    /// </summary>
    public class HTMLStreamWriter
    {
        /// <summary>
        /// Every write funnels through this one writer, and End() closes it once the tag stack is
        /// empty, so the instance is single-use and nothing may be written after the final End().
        /// </summary>
        private readonly StreamWriter OS;
        /// <summary>
        /// Holds the opening tags still waiting for a close; End() pops them in reverse order, so
        /// nested Table, Para and Bold calls close innermost first.
        /// </summary>
        private readonly Stack<string> _Tags = new Stack<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="HTMLStreamWriter"/> class.
        /// </summary>
        /// <param name="FileName">Name of the file.</param>
        public HTMLStreamWriter(String FileName)
        {
            // The file is created or overwritten at construction time, before Start() writes
            // anything.
            OS = new StreamWriter(FileName);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HTMLStreamWriter"/> class.
        /// </summary>
        /// <param name="S">The stream.</param>
        public HTMLStreamWriter(Stream S)
        {
            OS = new StreamWriter(S);
        }

        /// <summary>
        /// Shutdown the instance.
        /// </summary>
        public void Close()
        {
            // Closing the writer also closes the stream it wraps, including a caller-supplied one.
            OS.Close();
        }

        /// <summary>
        /// Flushes this instance.
        /// </summary>
        public void Flush()
        {
            OS.Flush();
        }

        /// <summary>
        /// Replaces the specified line.
        /// </summary>
        /// <param name="Line">The line.</param>
        /// <returns>A string</returns>
        protected string Replace(string Line)
        {
            // Only these six letters become entities; other non-ASCII text passes through
            // unchanged, and markup characters such as < and & are never escaped, so caller text
            // is written as raw HTML.
            Line = Line.Replace("å", "&aring;");
            Line = Line.Replace("ä", "&auml;");
            Line = Line.Replace("ö", "&ouml;");
            Line = Line.Replace("Å", "&Aring;");
            Line = Line.Replace("Ä", "&Auml;");
            Line = Line.Replace("Ö", "&Ouml;");
            return Line;
        }

        /// <summary>
        /// Writes the HTML string.
        /// </summary>
        /// <param name="Line">Line.</param>
        public void Write(string Line)
        {
            // Replace runs on every write, so literal markup written by this class gets the same
            // substitutions as caller text.
            OS.Write(Replace(Line));
        }

        /// <summary>
        /// Writes the specified line.
        /// </summary>
        /// <param name="Line">The line.</param>
        public void WriteLine(string Line)
        {
            OS.WriteLine(Replace(Line));
        }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        /// <param name="title">The document title</param>
        public void Start(string title)
        {
            // The header must come before any content, because End() writes only the closing BODY
            // and HTML tags and relies on this method for the opening ones.
            WriteLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\"\t\"http://www.w3.org/tr/html4/strict.dtd\">");
            WriteLine("<HTML>");
            WriteLine("<HEAD>");
            WriteLine("<meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\" />");
            // The title is written without HTML escaping, so angle brackets in it become markup.
            WriteLine("<TITLE>" + title + "</TITLE>");
            WriteLine("         <style type=\"text/css\">");

            // General layout
            WriteLine("            body {");
            WriteLine("               font-family: Arial;");
            WriteLine("               font-size: x-small;");
            WriteLine("            }");
            WriteLine("            h1");
            WriteLine("            {");
            WriteLine("               font-size: x-large;");
            WriteLine("            }");
            WriteLine("            h2");
            WriteLine("            {");
            WriteLine("               font-size: large;");
            WriteLine("            }");
            WriteLine("            h3");
            WriteLine("            {");
            WriteLine("               font-size: medium;");
            WriteLine("            }");
            WriteLine("            h4");
            WriteLine("            {");
            WriteLine("               font-size: medium;");
            WriteLine("               font-style: italic;");
            WriteLine("            }");
            WriteLine("            table");
            WriteLine("            {");
            WriteLine("               border-right: black 1pt solid;");
            WriteLine("               table-layout: auto;");
            WriteLine("               border-top: black 1pt solid;");
            WriteLine("               border-left: black 1pt solid;");
            WriteLine("               cursor: text;");
            WriteLine("               color: black;");
            WriteLine("               border-bottom: black 1pt solid;");
            WriteLine("               border-collapse: collapse;");
            WriteLine("               background-color: white;");
            WriteLine("            }");
            WriteLine("            th");
            WriteLine("            {");
            WriteLine("               padding-right: 2pt;");
            WriteLine("               padding-left: 2pt;");
            // Header text is capitalized by the stylesheet, so header cells show in title case
            // whatever casing the caller passes.
            WriteLine("               text-transform: capitalize;");
            WriteLine("               background-color: silver;");
            WriteLine("               text-align: center;");
            WriteLine("            }");
            WriteLine("            td");
            WriteLine("            {");
            WriteLine("               font-family: Arial, 'Courier New';");
            WriteLine("               padding-left: 5pt;");
            WriteLine("               padding-right: 5pt;");
            WriteLine("            }");

            // Specific

            WriteLine("            .SMALLPARA");
            WriteLine("            {");
            WriteLine("               font-family: Arial;");
            WriteLine("               font-style: italic;");
            WriteLine("               font-size: xx-small;");
            WriteLine("            }");
            WriteLine("            .INNERTABLE {");
            WriteLine("               border-right: black 1pt solid;");
            WriteLine("               table-layout: auto;");
            WriteLine("               border-top: black 1pt solid;");
            WriteLine("               border-left: black 1pt solid;");
            WriteLine("               cursor: text;");
            WriteLine("               color: black;");
            WriteLine("               border-bottom: black 1pt solid;");
            WriteLine("               border-collapse: collapse;");
            WriteLine("               background-color: white;");
            WriteLine("            }");
            WriteLine("         </style>");
            WriteLine("</HEAD>");
            WriteLine("<BODY>");
        }

        /// <summary>
        /// Sets the table header, if no header is needed columns might be null.
        /// </summary>
        /// <param name="columns">The columns.</param>
        public void Table(params object[] columns)
        {
            // The push must match the WriteLine below, because End() builds the closing tag from
            // this exact string.
            _Tags.Push("<TABLE>");
            WriteLine("<TABLE>");
            if (columns != null)
            {
                // The header row goes straight after the opening tag, so it is always the first
                // row of the table.
                TableHeader(columns);
            }
        }

        /// <summary>
        /// Sets a paragraph.
        /// </summary>
        /// <param name="text">The text to be written in the paragraph.</param>
        public void Para(string text = "")
        {
            // With no text the paragraph is left open and must be closed by End(); with text it is
            // written and closed at once, leaving the stack untouched.
            if (text == "")
            {
                _Tags.Push("<P>");
                WriteLine("<P>");
            }
            else
            {
                WriteLine("<P>" + text + "</P>");
            }
        }

        /// <summary>
        /// Bolds this instance.
        /// </summary>
        public void Bold()
        {
            _Tags.Push("<B>");
            WriteLine("<B>");
        }

        /// <summary>
        /// Writes the table row.
        /// </summary>
        /// <param name="columns">The columns.</param>
        public void TableRow(params object[] columns)
        {
            // A null array throws here after "<TR>" is already written, leaving a partial row in
            // the output.
            Write("<TR>");
            foreach (var c in columns)
            {
                // Null cells become empty cells, so a column is never dropped and later cells do
                // not shift left.
                Write("<TD>" + (c != null ? c.ToString() : string.Empty) + "</TD>");
            }
            WriteLine("</TR>");
        }

        /// <summary>
        /// Tables the header.
        /// </summary>
        /// <param name="columns">The columns.</param>
        public void TableHeader(params object[] columns)
        {
            Write("<TR>");
            foreach (var c in columns)
            {
                // Null entries become empty header cells, so headers stay aligned with the data
                // columns.
                Write("<TH>" + (c != null ? c.ToString() : string.Empty) + "</TH>");
            }
            WriteLine("</TR>");
        }

        /// <summary>
        /// Ends the most recent tag, or if no tags are left writes footer and closes the stream.
        /// </summary>
        /// <param name="footer">The footer.</param>
        public void End(string footer = "")
        {
            // Each call closes only one tag; the footer and document end are written only once
            // every open tag has been closed, so callers must call End() one extra time to finish
            // the file.
            if (_Tags.Count > 0)
            {
                var t = _Tags.Pop();
                // Inserting "/" after the "<" turns the stored tag into its closing form, for
                // example "<TABLE>" into "</TABLE>".
                WriteLine(t.Insert(1, "/")); // END TAG
            }
            else
            {
                WriteLine(footer);
                WriteLine("</BODY>");
                WriteLine("</HTML>");
                // Flush before Close so buffered output reaches the file; any write after this
                // point throws because the writer is closed.
                Flush();
                Close();
            }
        }

        /// <summary>
        /// Writes a H1 tag.
        /// </summary>
        /// <param name="s">S.</param>
        public void H1(string s)
        {
            // Heading text is written without escaping, as with the title and paragraphs.
            WriteLine("<H1>" + s + "</H1>");
        }

        /// <summary>
        /// Writes a H2 tag.
        /// </summary>
        /// <param name="s">S.</param>
        public void H2(string s)
        {
            WriteLine("<H2>" + s + "</H2>");
        }

        /// <summary>
        /// Writes a H3 tag.
        /// </summary>
        /// <param name="s">S.</param>
        public void H3(string s)
        {
            WriteLine("<H3>" + s + "</H3>");
        }

        /// <summary>
        /// Writes a H4 tag.
        /// </summary>
        /// <param name="s">S.</param>
        public void H4(string s)
        {
            WriteLine("<H4>" + s + "</H4>");
        }

        /// <summary>
        /// Writes a H5 tag.
        /// </summary>
        /// <param name="s">S.</param>
        public void H5(string s)
        {
            WriteLine("<H5>" + s + "</H5>");
        }

        /// <summary>
        /// Writes a H6 tag.
        /// </summary>
        /// <param name="s">S.</param>
        public void H6(string s)
        {
            WriteLine("<H6>" + s + "</H6>");
        }
    }
}
