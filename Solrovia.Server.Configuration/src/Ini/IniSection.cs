namespace Solrovia.Server.Ini
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Diagnostics;

    /// <summary>
    /// A group of lines with a section header at the top.
    /// </summary>
    public class IniSection
    {
        /// <summary>
        /// The case sensitive.  Default = true. 
        /// </summary>
        private bool caseSensitive = true;

        /// <summary>
        /// The lines.
        /// </summary>
        private List<IniLine> lines = new List<IniLine>();

        /// <summary>
        /// The lines by key.
        /// </summary>
        private Dictionary<string, List<IniLine>> linesByKey = new Dictionary<string, List<IniLine>>();

        /// <summary>
        /// The sectionName.  The value of the section header line.
        /// If a header is not supplied it will be set to string.Empty.
        /// </summary>
        private string sectionName;

        /// <summary>
        /// With no parameters.
        /// </summary>
        public IniSection()
            : this(null)
        {
        }

        /// <summary>
        /// With 1 parameter.
        /// </summary>
        /// <param name="headerLine">The IniSection's first line.  Must be a section header.</param>
        public IniSection(IniLine headerLine)
            : this(headerLine, true)
        {
        }

        /// <summary>
        /// With 2 parameters.
        /// </summary>
        /// <param name="headerLine">The IniSection's first line.  Must be a section header.</param>
        /// <param name="caseSensitive">If true, the values are treated as case sensitive.</param>
        public IniSection(IniLine headerLine, bool caseSensitive)
        {
            this.caseSensitive = caseSensitive;
            if (headerLine == null)
            {
                this.sectionName = string.Empty;
            }
            else
            {
                if (headerLine.LineType == IniLineType.SectionHeader)
                {
                    this.sectionName = caseSensitive ? headerLine.Value : headerLine.Value.ToLower(System.Globalization.CultureInfo.CurrentCulture);
                }
                else
                {
                    this.sectionName = string.Empty;
                }

                // The header line is always stored as the first line, even when it is not a
                // section header, in which case the name stays empty.
                this.Add(headerLine);
            }
        }

        /// <summary>
        /// Gets the section name.
        /// </summary>
        /// <value>The name of the section.</value>
        public string SectionName
        {
            get { return this.sectionName; }
        }

        /// <summary>
        /// Adds the specified line.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <exception cref="System.ArgumentNullException">If line is null.</exception>
        /// <exception cref="System.ArgumentException">If a section header is added after other lines.</exception>
        public void Add(IniLine line)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }

            // Validate "SectionHeader" is first line of section
            if (line.LineType == IniLineType.SectionHeader && this.lines.Count > 0)
            {
                // The constructor already added its header as the first line, so any later header
                // throws; only a section built without a header accepts one here, and SectionName
                // is not updated by it.
                throw new ArgumentException("SectionHeader must be the first line in a section");
            }

            this.lines.Add(line);

            if (line.LineType == IniLineType.KeyValue)
            {
                List<IniLine> linesList;
                // When case is ignored, keys are stored lowered with the current culture, matching
                // the lowering done in GetSingleLine and GetLines.
                string key = (this.caseSensitive) ? line.Key : line.Key.ToLower(System.Globalization.CultureInfo.CurrentCulture);
                if (!this.linesByKey.TryGetValue(key, out linesList))
                {
                    linesList = new List<IniLine>();
                    this.linesByKey.Add(key, linesList);
                }

                // Duplicate keys are kept in the order added rather than replacing the earlier
                // line.
                linesList.Add(line);
            }
        }

        /// <summary>
        /// Gets a single line. If there are multiple lines, the first one is returned.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>A single iniLine that matches the key.  If none was found returns null.</returns>
        public IniLine GetSingleLine(string key)
        {
            List<IniLine> linesList;
            // A null key throws in either mode.
            if (!this.linesByKey.TryGetValue((this.caseSensitive) ? key : key.ToLower(System.Globalization.CultureInfo.CurrentCulture), out linesList))
            {
                return null;
            }

            // A list is only created when a line is added to it, so a found list is never empty
            // and index 0 is the first line added for that key.
            return linesList[0];
        }

        /// <summary>
        /// Gets the lines.
        /// </summary>
        /// <returns>An array of all the lines</returns>
        public IniLine[] GetLines()
        {
            // ToArray returns a new array, so callers cannot change the section's lines through
            // it.
            return this.lines.ToArray();
        }

        /// <summary>
        /// Gets the lines.
        /// </summary>
        /// <param name="key">The key of the lines to retrieve.</param>
        /// <returns>An array of the requested lines.  If no lines are found, returns an array with no members.</returns>
        public IniLine[] GetLines(string key)
        {
            List<IniLine> lineKeys;
            if (!this.linesByKey.TryGetValue((this.caseSensitive) ? key : key.ToLower(System.Globalization.CultureInfo.CurrentCulture), out lineKeys))
            {
                // A missing key gives an empty array, never null.
                return new IniLine[0];// A zero length array.
            }

            return lineKeys.ToArray();
        }
    }
}
