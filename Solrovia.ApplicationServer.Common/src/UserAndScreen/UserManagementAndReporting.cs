using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Solrovia.ApplicationServer.Common.EventFiltering;

namespace Solrovia.ApplicationServer.Common.UserAndScreen
{
    /// <summary>
    /// Parameter keys are their insertion positions 0, 1, 2 and so on, so a key can be used as the
    /// index in the format string.
    /// </summary>
    [Serializable]
    public class DescriptionFormat : ICloneable
    {
        private string formatString;
        private Dictionary<int, string> formatParameters;

        /// <summary>
        /// Both members start non-null, and FormatParameters has no setter, so the dictionary is
        /// never null.
        /// </summary>
        public DescriptionFormat()
        {
            formatString = string.Empty;
            formatParameters = new Dictionary<int, string>();
        }

        /// <summary>
        /// Description format string
        /// </summary>
        public string FormatString
        {
            get { return formatString; }
            set { formatString = value; }
        }

        /// <summary>
        /// format Parameters
        /// </summary>
        public Dictionary<int, string> FormatParameters
        {
            get { return formatParameters; }
        }

        /// <summary>
        /// Remove all the Format Parameters from the list
        /// </summary>
        public void ClearFormatParameters()
        {
            formatParameters.Clear();
        }

        /// <summary>
        /// Method to add Format Parameters to the list
        /// </summary>
        /// <param name="name"> Name of the Format Parameter </param>
        public int AddFormatParameter(string name)
        {
            // Using Count as the key only stays unique while entries are added in order and never
            // removed singly; ClearFormatParameters restarts the keys from 0.
            formatParameters.Add(formatParameters.Count, name);
            return (formatParameters.Count - 1);
        }

        #region ICloneable Members
        /// <summary>
        ///  It clones the Description Format
        /// </summary>
        public object Clone()
        {
            DescriptionFormat newFormat = new DescriptionFormat();
            newFormat.FormatString = formatString;
            foreach (KeyValuePair<int, string> parameters in formatParameters)
            {
                newFormat.FormatParameters.Add(parameters.Key, parameters.Value);
            }
            return newFormat;
        }

        #endregion
    }

    /// <summary>
    /// Not marked Serializable, unlike the other types in this file, and Filter starts null until
    /// assigned.
    /// </summary>
    public class ScreenLayout
    {
        private Collection<FilterData> filter;
        private string layout;

        /// <summary>
        /// The layout xml.
        /// </summary>
        public string Layout
        {
            get
            {
                return layout;
            }
            set
            {
                layout = value;
            }
        }

        /// <summary>
        /// The collection of FilterData.
        /// </summary>
        public Collection<FilterData> Filter
        {
            get
            {
                return filter;
            }
            set
            {
                filter = value;
            }
        }
    } // ScreenLayout 
}
