namespace Solrovia.Server.Ini
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Diagnostics;
    using System.Linq;

    /// <summary>
    /// Example:
    /// LINETYPE                   | KEY           | VALUE
    /// [SERVERNAME]               | Null          | SERVERNAME
    /// SERVERNAME = localhost     | SERVERNAME    | localhost
    /// SERVERNAME = "localhost"   | SERVERNAME    | localhost
    /// SERVERNAME = "local=host"  | SERVERNAME    | local=host
    /// this line is not valid     | Null          | this line is not valid
    ///                            | Null          |
    ///                            | Null          |
    /// </summary>
    public class IniLine
    {
        /// <summary>
        /// The parsed key.  Will be null if line is not a key value line.
        /// </summary>
        private string key;

        /// <summary>
        /// The complete, unparsed line.  
        /// </summary>
        private string line;

        /// <summary>
        /// The type of line.
        /// </summary>
        private IniLineType lineType;

        /// <summary>
        /// The parsed value.  Will be null if line is not a key value line.
        /// </summary>
        private string value;

        /// <summary>
        /// With one parameter. 
        /// </summary>
        /// <param name="line">The line.</param>
        public IniLine(string line)
            : this(line, true)
        {
        }

        /// <summary>
        /// The caseSensitive.  Default = true. 
        /// </summary>
        private bool caseSensitive = true;

        /// <summary>
        /// With two parameters. 
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="caseSensitive">if true, case is significant.</param>
        public IniLine(string line, bool caseSensitive)
        {
            this.line = line;
            this.caseSensitive = caseSensitive;
            // Parsing sets lineType, key and value from the raw text; caseSensitive is stored but
            // parsing lowers nothing.
            this.parseLine();
        }

        /// <summary>
        /// With two parameters. 
        /// </summary>
        /// <param name="key">The line key.</param>
        /// <param name="value">The line value.</param>
        public IniLine(string key, string value)
            : this(key, value, true)
        {
        }

        /// <summary>
        /// With three parameters. 
        /// </summary>
        /// <param name="key">The line key.</param>
        /// <param name="value">The line value.</param>
        /// <param name="caseSensitive">if true, case is significant.</param>
        /// <exception cref="System.ArgumentNullException">If key or value is null.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">If key contains an equals sign.</exception>
        public IniLine(string key, string value, bool caseSensitive)
        {
            this.caseSensitive = caseSensitive;
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // A key holding '=' is refused because reparsing Line splits at the first '=', so key
            // "a=b" with value "c" would read back as key "a" and value "b = c".
            if (key.Contains('='))
            {
                throw new ArgumentOutOfRangeException("key", key, "Key cannot contain equals sign.");
            }

            this.lineType = IniLineType.KeyValue;
            // The key is trimmed to match what parsing would yield on reread; the value is left as
            // given.
            this.key = key.Trim();
            this.value = value;
            if (!this.caseSensitive)
            {
                // When case is ignored both key and value are lowered with the current culture,
                // and Line below is built from the lowered text.
                this.key = this.key.ToLower(System.Globalization.CultureInfo.CurrentCulture);
                this.value = this.value.ToLower(System.Globalization.CultureInfo.CurrentCulture);
            }

            // if the value string has leading or trailing space then wrap whole thing in quotes
            if (value.Length > 0 && (char.IsWhiteSpace(value, 0) || char.IsWhiteSpace(value, value.Length - 1)))
            {
                // Reparsing trims the value, so quotes keep its outer spaces: value " x " gives
                // key = " x ", which parses back to " x ".
                this.line = this.key + " = \"" + this.value + "\"";
            }
            else
            {
                this.line = this.key + " = " + this.value;
            }
        }

        /// <summary>
        /// Gets the line key.
        /// </summary>
        /// <value>The line key.</value>
        public string Key
        {
            get { return this.key; }
        }

        /// <summary>
        /// Gets the ini line.
        /// </summary>
        /// <value>The line.</value>
        public string Line
        {
            get { return this.line; }
        }

        /// <summary>
        /// Gets the line type.
        /// </summary>
        /// <value>The type of line.</value>
        public IniLineType LineType
        {
            get { return this.lineType; }
        }

        /// <summary>
        /// Gets the line value.
        /// </summary>
        /// <value>The line value.</value>
        public string Value
        {
            get { return this.value; }
        }

        /// <summary>
        /// Parses the line.
        /// </summary>
        private void parseLine()
        {
            // remove leading and trailing white space
            string trimmedLine = this.line.Trim();

            // if it is a section header
            if (trimmedLine.StartsWith("[", StringComparison.Ordinal))
            {
                this.lineType = IniLineType.SectionHeader;

                // find the closing ]
                int closeBracketPosition = trimmedLine.IndexOf("]", StringComparison.Ordinal);
                string strippedSectionName;

                // if there is no closing bracket, just remove the opening bracket
                if (closeBracketPosition == -1)
                {
                    // "[abc" with no closing bracket still counts as a header, named "abc".
                    strippedSectionName = trimmedLine.Substring(1);
                }
                else
                {
                    // Takes only the text between '[' and the first ']', dropping anything after
                    // it; "[abc] x" gives "abc" and "[]" gives an empty name.
                    strippedSectionName = trimmedLine.Substring(1, closeBracketPosition - 1);
                }

                this.value = strippedSectionName.Trim();
            }
            else
            {
                // split the line at the first '='.  If the line does not contain '=' then headerKeyValue
                // will contain 1 string equal to the line.  
                string[] headerKeyValue = trimmedLine.Split(new char[] { '=' }, 2);

                // if it is a key value line
                if (headerKeyValue.Length == 2)
                {
                    // The split is at the first '=' only, so "a=b=c" gives key "a" and value
                    // "b=c"; "=x" gives an empty key and is still a KeyValue line.
                    this.lineType = IniLineType.KeyValue;
                    this.key = headerKeyValue[0].Trim();
                    this.value = headerKeyValue[1].Trim();

                    // If the value is enclosed in single or double quotes then strip them off
                    if (this.value.Length >= 2 && (this.value[0] == '"' || this.value[0] == '\'') && this.value[0] == this.value[this.value.Length - 1])
                    {
                        // Quotes are stripped only when both ends hold the same quote character;
                        // 'x" and a lone quote stay as they are, and spaces inside the quotes
                        // survive the earlier Trim.
                        this.value = this.value.Substring(1, this.value.Length - 2);
                    }
                }
                else
                {
                    // else it is some other type (blank, comment, unknown, etc.)
                    this.lineType = IniLineType.None;
                    // Blank, comment and unrecognised lines keep their trimmed text as Value, with
                    // Key left null.
                    this.value = trimmedLine;
                }
            }
        }
    }
}
