namespace BRARINIA.ZENRELIA
{
    /// <summary>
    /// Texts of the installation document (the HTML report of a project): section headings, table
    /// header rows and the cell separators between the values the report writes.
    /// </summary>
    public enum InstDocTextIdentifiers
    {
        SYSTEM_TIMECHANNELS_SECTION,
        TIMECHANNELS_HEADER_ROW,
        INTERNALTIMECHANNELS_SECTION,
        OVERALLVOLTAGEOUTPUTS_SECTION,
        OVERALLRELAYOUTPUTS_SECTION,
        LOOPUNIT_SUMMARY_TABLE_HEADER_ROW,
        LOOPUNIT_SUMMARY_TABLE_COLUMN_SEPARATOR,
        LOOPUNIT_ALRAM_POINT_TABLE_DATA_COLUMN_SEPARATOR,
        LOOPUNIT_ALRAM_POINT_TABLE_DATA_MULTIPLE_AP_COLUMN_SEPARATOR,
        LOOPUNIT_ALRAM_POINT_AHD3308_TABLE_HEADER,
        LOOPUNIT_ALRAM_POINT_TABLE_HEADER,
        LOOPUNIT_ALRAM_POINT_MCP3333_TABLE_HEADER,
        SCI4370_TABLE_HEADER,
        SCI4370_TABLE_COLUMN_HEADER,
        EPS3366_TABLE_HEADER,
        EPS3366_TABLE_COLUMN_HEADER,
        SU23364_TABLE_HEADER,
        LOOPUNIT_ALRAM_POINT_OUTPUT_TABLE_TITLE,
        MIO3361_TABLE_HEADER,
        ASI3377_TABLE_HEADER,
        ASB3378_TABLE_HEADER,
        OVERALLEXPANSIONBOARDS_SECTION,
        NO_EXPANSION_BOARDS_EXIST,
        LOOPUNIT_SUMMARY_TABLE_HEADER,
        LOOPUNIT_SUMMARY_TABLE_COLUMN_HEADER,
        LOOPUNIT_SUMMARY_TABLE_COLUMN_SEPARATOR_SINGLE,
        LOOPUNIT_SUMMARY_TABLE_COLUMN_SEPARATOR_SINGLE_B,
        EXPDEVICE_4580_PROPERTIES_TABLE_HEADER,
        EXPDEVICE_4580_PROPERTIES_ROW_DATA,
        EXPDEVICE_4580_PROPERTIES_LINE_TYPE_NOT_DEFINED,
        EXPDEVICE_4580_PROPERTIES_LINE_TYPE_ALARM,
        EXPDEVICE_4580_PROPERTIES_LINE_TYPE_CONTROL,
        EXPDEVICE_4601_OUTPUT_TABLE_TITLE,
        HEADER_INTERLOCKING_COMBINATIONS,
        INTERLOCKING_COMBINATIONS_TABLE_HEADER_ROW,
        INTERLOCKING_COMBINATIONS_TABLE_ROW_BEGIN_TAG,
        NO_INTERLOCKING_COMBINATIONS_EXIST,
    }
}

namespace BRARINIA.ZENRELIA.Resource
{
    public static partial class OldResManager
    {
        // One text per InstDocTextIdentifiers member, in member order; English in every culture.
        private static readonly string[] _InstDocEnglish = new string[]
        {
            "<H2>Output signal periods</H2>", // SYSTEM_TIMECHANNELS_SECTION
            "<TR><TH>Id</TH><TH>Name</TH><TH>Type</TH><TH>Pulse length</TH><TH>Pulse off</TH><TH>Delay time</TH><TH>Deactivation</TH></TR>", // TIMECHANNELS_HEADER_ROW
            "<H2>Internal time channels</H2>", // INTERNALTIMECHANNELS_SECTION
            "<H3>Voltage outputs</H3>", // OVERALLVOLTAGEOUTPUTS_SECTION
            "<H3>Relay outputs</H3>", // OVERALLRELAYOUTPUTS_SECTION
            "<TR><TH>Address</TH><TH>Type</TH><TH>Name</TH></TR>", // LOOPUNIT_SUMMARY_TABLE_HEADER_ROW
            "</TD><TD>", // LOOPUNIT_SUMMARY_TABLE_COLUMN_SEPARATOR
            "</TR>", // LOOPUNIT_ALRAM_POINT_TABLE_DATA_COLUMN_SEPARATOR
            "</TD>", // LOOPUNIT_ALRAM_POINT_TABLE_DATA_MULTIPLE_AP_COLUMN_SEPARATOR
            "<H5>Heat detectors 3308, algorithms</H5>", // LOOPUNIT_ALRAM_POINT_AHD3308_TABLE_HEADER
            "<TR><TH>Address</TH><TH>Regular algorithm</TH><TH>Alternative algorithm</TH><TH>Alternative algorithm time channel</TH><TH>Learning mode</TH></TR>", // LOOPUNIT_ALRAM_POINT_TABLE_HEADER
            "<TR><TH>Address</TH><TH>Zone/address</TH><TH>Alert annunciation time channel</TH></TR>", // LOOPUNIT_ALRAM_POINT_MCP3333_TABLE_HEADER
            "<H5>Short circuit isolators 4370</H5>", // SCI4370_TABLE_HEADER
            "<TR><TH>Address</TH><TH>Sequence number</TH></TR>", // SCI4370_TABLE_COLUMN_HEADER
            "<H5>External power supplies 3366</H5>", // EPS3366_TABLE_HEADER
            "<TR><TH>Address</TH></TR>", // EPS3366_TABLE_COLUMN_HEADER
            "<H5>Voltage output units 3364</H5>", // SU23364_TABLE_HEADER
            "<P><EM>{0} {1}</EM></P>", // LOOPUNIT_ALRAM_POINT_OUTPUT_TABLE_TITLE
            "<H5>Input/output units 3361</H5>", // MIO3361_TABLE_HEADER
            "<H5>Sounder interfaces 3377</H5>", // ASI3377_TABLE_HEADER
            "<H5>Sounder bases 3378</H5>", // ASB3378_TABLE_HEADER
            "<H3>Expansion boards</H3>", // OVERALLEXPANSIONBOARDS_SECTION
            "<P>No expansion boards exist.</P>", // NO_EXPANSION_BOARDS_EXIST
            "<H5>Summary</H5>", // LOOPUNIT_SUMMARY_TABLE_HEADER
            "<TR><TH>Address</TH><TH>Type</TH><TH>Name</TH></TR>", // LOOPUNIT_SUMMARY_TABLE_COLUMN_HEADER
            "</TD><TD>4580</TD><TD>", // LOOPUNIT_SUMMARY_TABLE_COLUMN_SEPARATOR_SINGLE
            "</TD><TD>4581</TD><TD>", // LOOPUNIT_SUMMARY_TABLE_COLUMN_SEPARATOR_SINGLE_B
            "<H4>Expansion board 4580, address {0}</H4>", // EXPDEVICE_4580_PROPERTIES_TABLE_HEADER
            "<TR><TD>{0}</TD>", // EXPDEVICE_4580_PROPERTIES_ROW_DATA
            "<TD>Not defined</TD>", // EXPDEVICE_4580_PROPERTIES_LINE_TYPE_NOT_DEFINED
            "<TD>Alarm</TD>", // EXPDEVICE_4580_PROPERTIES_LINE_TYPE_ALARM
            "<TD>Control</TD>", // EXPDEVICE_4580_PROPERTIES_LINE_TYPE_CONTROL
            "<H4>Expansion board 4581, address {0}</H4>", // EXPDEVICE_4601_OUTPUT_TABLE_TITLE
            "<H3>Interlocking combinations</H3>", // HEADER_INTERLOCKING_COMBINATIONS
            "<TR><TH>Area/point</TH><TH>Name</TH><TH>Input</TH><TH>Output</TH><TH>Latching output</TH><TH>Fault</TH><TH>Fault detection time</TH><TH>Activate buzzer</TH><TH>Text</TH></TR>", // INTERLOCKING_COMBINATIONS_TABLE_HEADER_ROW
            "<TR>", // INTERLOCKING_COMBINATIONS_TABLE_ROW_BEGIN_TAG
            "<P>No interlocking combinations exist.</P>", // NO_INTERLOCKING_COMBINATIONS_EXIST
        };

        public static string GetString(InstDocTextIdentifiers id)
        {
            return _InstDocEnglish[(int)id];
        }
    }
}
