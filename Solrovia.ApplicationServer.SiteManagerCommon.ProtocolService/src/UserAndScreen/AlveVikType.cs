/*
 * A serializable record of an integer id, a name and a 64-bit activity-options bitmask, each shown
 * as a browsable read-write property over a private field.
 */
using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.UserAndScreen
{
    #region AlveVikType

    [Serializable]
    public class AlveVikType
    {
        #region Constructors

        /// <summary>
        /// Leaves the fields at their initializers: a zero id, a zero bitmask and an empty, not
        /// null, name.
        /// </summary>
        public AlveVikType()
        {
        }

        public AlveVikType(int id, string objectName, long activityOptionsBitmask)
        {
            Id = id;
            // Stored as given, so passing null here replaces the empty-string default with null.
            ObjectName = objectName;
            ActivityOptionsBitmask = activityOptionsBitmask;
        }

        #endregion Constructors

        #region Properties (3)

        #region Browsable

        /// <summary>
        /// The setter takes any 64-bit value as is; no bit is checked or masked here.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public long ActivityOptionsBitmask
        {
            get { return activityOptionsBitmask; }
            set { activityOptionsBitmask = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value"),
        System.ComponentModel.Browsable(true)]
        public string ObjectName
        {
            get { return objectName; }
            set { objectName = value; }
        }

        #endregion Browsable

        #endregion Properties

        #region Fields (3)

        private long activityOptionsBitmask = 0;
        private int id = 0;
        private string objectName = "";

        #endregion Fields
    }

    #endregion AlveVikType
}
