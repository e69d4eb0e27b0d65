/*
 * Builds the power-consumption breakdown for one control unit and keeps the figures it derives.
 * GetRecords picks a path by control-unit type. Each path turns the main board, an optional
 * network board, the loops, the expansion boards, the web server and the display units into
 * ControlUnitConsumptionRecord rows, priced from per-part quiescent and active values in a
 * ConsumptionValues table, and then appends a summed total row. As a side effect the G3 path
 * stores the internal totals and the per-channel display-unit totals in fields, while the EBL One
 * path stores only the internal totals. CalculateTotalQuiescentConsumption and
 * CalculateTotalMaxConsumption add the voltage outputs and external supplies to those stored
 * internal totals, so their internal part is only filled in after a record build has run.
 */
using Resources = BRARINIA.ZENRELIA.Resources;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Holds fixed-size slots for four voltage outputs and five external power supplies, plus ATR,
    /// FTR and battery units, all created in the constructor. It also caches totals that the
    /// record-building methods write.
    /// </summary>
    public class ControlUnitConsumption
    {
        #region Fields
        //Field for the Consumption nth Values
        private ConsumptionValues _ConsumptionValues;

        //Fields for the Voltage output units
        private ConsumptionUnit[] _VoltageOutput;

        // Fields for the external power supplies
        private ConsumptionUnit[] _ExternalPS;

        //Field for the internal component consumption
        private float _InternalTotalQuiescentConsumption;
        /// <summary>
        /// Both internal totals start at zero and are written only at the end of GetG3Records or
        /// GetEBLOneRecords. They hold the sum of every record row for the unit, converted from
        /// double to float.
        /// </summary>
        private float _InternalTotalMaxConsumption;

        //Field for the display unit consumption
        private float _DisplayUnitsTotalQuiescentConsumption;
        /// <summary>
        /// The display-unit totals and their channel 0 and channel 1 splits are written only by
        /// GetG3Records. A unit built through GetEBLOneRecords leaves them at zero, or at whatever
        /// an earlier G3 call stored.
        /// </summary>
        private float _DisplayUnitsTotalMaxConsumption;
        private float _DisplayUnitsTotalQuiescentConsumption_CH0;
        private float _DisplayUnitsTotalMaxConsumption_CH0;
        private float _DisplayUnitsTotalQuiescentConsumption_CH1;
        private float _DisplayUnitsTotalMaxConsumption_CH1;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the 4 consumption units for the voltage output units
        /// </summary>
        public ConsumptionUnit[] VoltageOutputs
        {
            // Returns the internal array itself, not a copy. Writing an element through it
            // replaces the same slot that VoltageOutput0 to VoltageOutput3 read and that the
            // Calculate methods sum.
            get { return _VoltageOutput; }
        }

        /// <summary>
        /// Gets/Sets the first voltage output unit
        /// </summary>
        public ConsumptionUnit VoltageOutput0
        {
            // Indices 0 to 3 are valid because the constructor allocates exactly four slots. The
            // setter replaces the object in the slot, and a null stored here makes the Calculate
            // methods throw when they read QuiescentValue or ActiveValue from it.
            get { return _VoltageOutput[0]; }
            set { _VoltageOutput[0] = value; }
        }

        /// <summary>
        /// Gets/Sets the second voltage output unit
        /// </summary>
        public ConsumptionUnit VoltageOutput1
        {
            get { return _VoltageOutput[1]; }
            set { _VoltageOutput[1] = value; }
        }

        /// <summary>
        /// Gets/Sets the third voltage output unit
        /// </summary>
        public ConsumptionUnit VoltageOutput2
        {
            get { return _VoltageOutput[2]; }
            set { _VoltageOutput[2] = value; }
        }

        /// <summary>
        /// Gets/Sets the fourth voltage output unit
        /// </summary>
        public ConsumptionUnit VoltageOutput3
        {
            get { return _VoltageOutput[3]; }
            set { _VoltageOutput[3] = value; }
        }

        /// <summary>
        /// Gets the 5 consumption units for the external power supplies
        /// </summary>
        public ConsumptionUnit[] ExternalPS
        {
            // Same live-array behaviour as VoltageOutputs. These are the five slots read by
            // ExternalPS0 to ExternalPS4 and summed by the Calculate methods.
            get { return _ExternalPS; }
        }

        /// <summary>
        /// Gets/Sets the first external power supply
        /// </summary>
        public ConsumptionUnit ExternalPS0
        {
            get { return _ExternalPS[0]; }
            set { _ExternalPS[0] = value; }
        }

        /// <summary>
        /// Gets/Sets the second external power supply
        /// </summary>
        public ConsumptionUnit ExternalPS1
        {
            get { return _ExternalPS[1]; }
            set { _ExternalPS[1] = value; }
        }

        /// <summary>
        /// Gets/Sets the third external power supply
        /// </summary>
        public ConsumptionUnit ExternalPS2
        {
            get { return _ExternalPS[2]; }
            set { _ExternalPS[2] = value; }
        }

        /// <summary>
        /// Gets/Sets the fourth external power supply
        /// </summary>
        public ConsumptionUnit ExternalPS3
        {
            get { return _ExternalPS[3]; }
            set { _ExternalPS[3] = value; }
        }

        /// <summary>
        /// Gets/Sets the fifth external power supply
        /// </summary>
        public ConsumptionUnit ExternalPS4
        {
            // Index 4 is the last valid slot, because the array is allocated with five elements.
            get { return _ExternalPS[4]; }
            set { _ExternalPS[4] = value; }
        }

        /// <summary>
        /// Gets/Sets the consumption of the ATR
        /// </summary>
        public ConsumptionUnit ATR { get; set; }

        /// <summary>
        /// Gets/Sets the consumption of the FTR
        /// </summary>
        public ConsumptionUnit FTR { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Inits a new instance of the ControlUnitConsumption class
        /// </summary>
        public ControlUnitConsumption()
        {
            // The value table is created once per instance. It is the only source of per-part
            // quiescent and active values for both record-building methods.
            _ConsumptionValues = new ConsumptionValues();

            // Each slot is filled with a fresh ConsumptionUnit, so the properties and the
            // Calculate methods find no empty slot right after construction. The loop bound must
            // stay in step with the array length and with the fixed indices 0 to 3 read in the
            // Calculate methods.
            _VoltageOutput = new ConsumptionUnit[4];
            for (int i = 0; i < 4; i++)
            {
                _VoltageOutput[i] = new ConsumptionUnit();
            }

            // Five external-supply slots are created and filled the same way. The Calculate
            // methods read indices 0 to 4 directly, so this size and those sums must change
            // together.
            _ExternalPS = new ConsumptionUnit[5];
            for (int i = 0; i < 5; i++)
            {
                _ExternalPS[i] = new ConsumptionUnit();
            }
            // Battery, ATR and FTR are created here so they are non-null by default. None of them
            // enters the totals computed in this class.
            Battery = new BatteryCapacity();
            ATR = new ConsumptionUnit();
            FTR = new ConsumptionUnit();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds the quiescent values of the four voltage outputs and the five external supplies to
        /// the stored internal quiescent total. The internal part is zero until GetRecords or
        /// GetEBLOneRecords has run, so call one of those first. Example with illustrative values:
        /// outputs of 10 each, supplies of 0 and an internal total of 300 give 4*10 + 300 = 340.
        /// </summary>
        public float CalculateTotalQuiescentConsumption()
        {
            float output = 0;
            output += _VoltageOutput[0].QuiescentValue;
            output += _VoltageOutput[1].QuiescentValue;
            output += _VoltageOutput[2].QuiescentValue;
            output += _VoltageOutput[3].QuiescentValue;
            output += _ExternalPS[0].QuiescentValue;
            output += _ExternalPS[1].QuiescentValue;
            output += _ExternalPS[2].QuiescentValue;
            output += _ExternalPS[3].QuiescentValue;
            output += _ExternalPS[4].QuiescentValue;
            // The internal total is the figure cached by the last record build. A change to the
            // control unit shows up here only after records are built again.
            output += _InternalTotalQuiescentConsumption;
            return output;
        }

        /// <summary>
        /// Works like the quiescent sum but uses each unit's ActiveValue and the stored internal
        /// max total. It therefore also depends on a prior record build.
        /// </summary>
        public float CalculateTotalMaxConsumption()
        {
            float output = 0;
            output += _VoltageOutput[0].ActiveValue;
            output += _VoltageOutput[1].ActiveValue;
            output += _VoltageOutput[2].ActiveValue;
            output += _VoltageOutput[3].ActiveValue;
            output += _ExternalPS[0].ActiveValue;
            output += _ExternalPS[1].ActiveValue;
            output += _ExternalPS[2].ActiveValue;
            output += _ExternalPS[3].ActiveValue;
            output += _ExternalPS[4].ActiveValue;
            // Both Calculate methods read fixed array indices, so changing the slot counts in the
            // constructor requires matching changes to these sums.
            output += _InternalTotalMaxConsumption;
            return output;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets/Sets the battery
        /// </summary>
        public BatteryCapacity Battery { get; set; }

        #region ReadOnly
        /// <summary>
        /// Gets the total quiescent internal consumption
        /// </summary>
        public float InternalTotalQuiescentConsumption
        {
            get { return _InternalTotalQuiescentConsumption; }
        }

        /// <summary>
        /// Gets the total max internal consumption
        /// </summary>
        public float InternalTotalMaxConsumption
        {
            get { return _InternalTotalMaxConsumption; }
        }

        /// <summary>
        /// Gets the total quiescent consumption of all display units
        /// </summary>
        public float DisplayUnitsTotalQuiescentConsumption
        {
            get { return _DisplayUnitsTotalQuiescentConsumption; }
        }

        /// <summary>
        /// Gets the total max consumption of all display units
        /// </summary>
        public float DisplayUnitsTotalMaxConsumption
        {
            get { return _DisplayUnitsTotalMaxConsumption; }
        }

        /// <summary>
        /// Gets the total quiescent consumption of all display units on channel 0
        /// </summary>
        public float DisplayUnitsTotalQuiescentConsumption_CH0
        {
            get { return _DisplayUnitsTotalQuiescentConsumption_CH0; }
        }

        /// <summary>
        /// Gets the total max consumption of all display units on channel 0
        /// </summary>
        public float DisplayUnitsTotalMaxConsumption_CH0
        {
            get { return _DisplayUnitsTotalMaxConsumption_CH0; }
        }

        /// <summary>
        /// Gets the total quiescent consumption of all display units on channel 1
        /// </summary>
        public float DisplayUnitsTotalQuiescentConsumption_CH1
        {
            get { return _DisplayUnitsTotalQuiescentConsumption_CH1; }
        }

        /// <summary>
        /// Gets the total max consumption of all display units on channel 1
        /// </summary>
        public float DisplayUnitsTotalMaxConsumption_CH1
        {
            get { return _DisplayUnitsTotalMaxConsumption_CH1; }
        }
        #endregion
        #endregion

        /// <summary>
        /// Chooses the record layout by the runtime type of the control unit. An EBLOneControlUnit
        /// takes the short EBL One path; every other ControlUnit takes the G3 path. Both paths
        /// overwrite the cached internal totals, so the last call decides what the Calculate
        /// methods return.
        /// </summary>
        public List<ControlUnitConsumptionRecord> GetRecords(ControlUnit CU)
        {
            if (CU is EBLOneControlUnit)
            {
                return GetEBLOneRecords(CU);
            }

            return GetG3Records(CU);
        }

        /// <summary>
        /// Builds rows in a fixed order: main board, optional network board, one row per loop, the
        /// DET4580, RE4581 and GFBP4583 rows, optional web server and gateway rows, one row per
        /// display-unit type present, and finally a total row. Quantities are multiplied into each
        /// row's values, so each row already carries its full contribution. Sums are kept in double
        /// and narrowed to float only when stored in the fields at the end.
        /// </summary>
        private List<ControlUnitConsumptionRecord> GetG3Records(ControlUnit CU)
        {
            List<ControlUnitConsumptionRecord> roughRecords = new List<ControlUnitConsumptionRecord>();

            double totalQuiescentConsumption = 0;
            // These running sums are kept in double. displayUnitsMaxQuiescentConsumption collects
            // each display row's max value, and the _CH0 and _CH1 sums split the display figures
            // by channel.
            double totalMaxConsumption = 0;
            double displayUnitsQuiescentConsumption = 0;
            double displayUnitsMaxQuiescentConsumption = 0;
            double displayUnitsQuiescentConsumption_CH0 = 0;
            double displayUnitsQuiescentConsumption_CH1 = 0;
            double displayUnitsMaxConsumption_CH0 = 0;
            double displayUnitsMaxConsumption_CH1 = 0;
            // Reused as the quantity for several rows in turn. Each section sets it before
            // building its row.
            uint modCou = 0;
            double mainBoardQuiescentValue;
            double mainBoardActiveValue;
            // The name defaults to the 5012 text and is switched to the 5010 text in the else
            // branch. This keeps the name and the base values tied to the same main-board variant.
            string mainBoardName = Resources.EBL512G3WithMainBoard5012;
            // Is5012 selects between two base entries in the table. The front-panel and printer
            // additions below make the same choice again, so a board never mixes entries from both
            // variants.
            if (CU.Is5012)
            {
                mainBoardQuiescentValue = _ConsumptionValues.Data.EBL512G3_5012_BASE.QuiescentValue;
                mainBoardActiveValue = _ConsumptionValues.Data.EBL512G3_5012_BASE.ActiveValue;
            }
            else
            {
                mainBoardQuiescentValue = _ConsumptionValues.Data.EBL512G3_BASE.QuiescentValue;
                mainBoardActiveValue = _ConsumptionValues.Data.EBL512G3_BASE.ActiveValue;
                mainBoardName = Resources.EBL512G3WithMainBoard5010;
            }

            // Default article number for the G3 main board. Only the System128 case below replaces
            // it.
            uint mainBoardArticleNumber = 5000;

            // The front-panel option adds its own values on top of the base and appends the
            // lower-cased Front text to the name, separated by a comma. For a 5012 board it uses
            // the 5015 MMI entry; otherwise it uses the standard MMI entry.
            if (CU.MMI == true)
            {
                if (CU.Is5012)
                {
                    mainBoardQuiescentValue += _ConsumptionValues.Data.EBL512G3_5015_MMI.QuiescentValue;
                    mainBoardActiveValue += _ConsumptionValues.Data.EBL512G3_5015_MMI.ActiveValue;
                }
                else
                {
                    mainBoardQuiescentValue += _ConsumptionValues.Data.EBL512G3_MMI.QuiescentValue;
                    mainBoardActiveValue += _ConsumptionValues.Data.EBL512G3_MMI.ActiveValue;
                }
                mainBoardName += ", " + Resources.Front.ToLower();
            }
            // The printer option follows the same pattern. It picks the 5012 or the standard
            // printer entry and appends the lower-cased Printer text after any front-panel suffix
            // already added.
            if (CU.Printer == true)
            {
                if (CU.Is5012)
                {
                    mainBoardQuiescentValue += _ConsumptionValues.Data.EBL512G3_5012_PRINTER.QuiescentValue;
                    mainBoardActiveValue += _ConsumptionValues.Data.EBL512G3_5012_PRINTER.ActiveValue;
                }
                else
                {
                    mainBoardQuiescentValue += _ConsumptionValues.Data.EBL512G3_PRINTER.QuiescentValue;
                    mainBoardActiveValue += _ConsumptionValues.Data.EBL512G3_PRINTER.ActiveValue;
                }
                mainBoardName += ", " + Resources.Printer.ToLower();
            }
            // This check runs after the option additions and assigns rather than adds. For a
            // System128 document, the base, front-panel and printer values and the name built
            // above are all replaced by the EBL128 entry and article number 4550.
            if (CU.Document.DocumentType == eDocumentType.System128)
            {
                // 128 line version without printer and display
                mainBoardQuiescentValue = _ConsumptionValues.Data.EBL128.QuiescentValue;
                mainBoardActiveValue = _ConsumptionValues.Data.EBL128.ActiveValue;
                mainBoardName = Resources.EBL1284550;
                mainBoardArticleNumber = 4550;
            }

            // The main board always counts as a single unit, so the row values equal the summed
            // board values.
            modCou = 1;
            ControlUnitConsumptionRecord mainBoardConsumption = new ControlUnitConsumptionRecord(
                mainBoardName,
                mainBoardArticleNumber,
                modCou,
                modCou * mainBoardQuiescentValue,
                modCou * mainBoardActiveValue,
                true);

            // The main-board row is always the first row in the list.
            roughRecords.Add(mainBoardConsumption);
            #region network boards

            // A network board row is added only when the document has more than one control unit.
            // A single-unit system gets no such row.
            if (CU.Document.ControlUnits.Length > 1)
            {

                // Redundant TLON doubles the board count. With an illustrative per-board quiescent
                // value of 30, the row then carries 2*30 = 60.
                modCou = (uint)(CU.Document.FireAlarmSystem.RedundantTLON ? 2 : 1);
                double BoardQuiescentValue = _ConsumptionValues.Data.TLON5090.QuiescentValue;
                double BoardActiveValue = _ConsumptionValues.Data.TLON5090.ActiveValue;
                ControlUnitConsumptionRecord BoardConsumption = new ControlUnitConsumptionRecord(
                    Resources.NetworkBoard,
                    5090,
                    modCou,
                    modCou * BoardQuiescentValue,
                    modCou * BoardActiveValue,
                    true);

                roughRecords.Add(BoardConsumption);
            }
            #endregion

            #region loops

            // Each loop is looked up by casting its Id to an index into CU.Loops. Each loop's Id
            // must therefore match its position in that collection; otherwise the row carries
            // another loop's figures or the index is out of range.
            foreach (Loop _Loop in CU.Loops)
            {
                // The list returned by the loop's own GetRecords is discarded. The call is made
                // before the loop's totals are read for this row.
                CU.Loops[(int)_Loop.Id].Consumption.GetRecords(CU.Loops[(int)_Loop.Id]);
 
                // Quantity is the loop's device count plus its IO matrix boards. Max uses the
                // manual override when the loop is set to use it, otherwise the computed maximum.
                // Quiescent always uses the computed total.
                ControlUnitConsumptionRecord record = new ControlUnitConsumptionRecord(string.Format(Resources.GENERAL_LoopPattern, _Loop.Id),
                    0,
                    (uint)(CU.Loops[(int)_Loop.Id].Count + CU.Loops[(int)_Loop.Id].IOMatrixBoards.Count),
                    CU.Loops[(int)_Loop.Id].Consumption.TotalQuiescentConsumption,
                    (CU.Loops[(int)_Loop.Id].Consumption.UseManualTotalMaxConsumption) ? CU.Loops[(int)_Loop.Id].Consumption.ManualTotalMaxConsumption : CU.Loops[(int)_Loop.Id].Consumption.TotalMaxConsumption,
                    true);

                // Loop rows follow the main and network rows, in the order CU.Loops enumerates
                // them.
                roughRecords.Add(record);
            }
            #endregion
            #region expansion boards

            // Here modCou counts DET4580 boards. Line types are counted across all those boards,
            // so each coax or redundant line adds its own per-line value on top of the per-board
            // value.
            modCou = 0;
            double DET4580QuiescentValue = _ConsumptionValues.Data.DET4580.QuiescentValue;
            double DET4580ActiveValue = _ConsumptionValues.Data.DET4580.ActiveValue;
            uint DET4580DETs = 0;

            double DETLineCQuiescentValue = _ConsumptionValues.Data.DETLINE_C.QuiescentValue;
            double DETLineCActiveValue = _ConsumptionValues.Data.DETLINE_C.ActiveValue;
            uint DETLineCCount = 0;

            double DETLineRQuiescentValue = _ConsumptionValues.Data.DETLINE_R.QuiescentValue;
            double DETLineRActiveValue = _ConsumptionValues.Data.DETLINE_R.ActiveValue;
            uint DETLineRCount = 0;

            double RE4581QuiescentValue = _ConsumptionValues.Data.RE4581.QuiescentValue;
            double RE4581ActiveValue = _ConsumptionValues.Data.RE4581.ActiveValue;
            uint REs = 0;

            // GFBP boards are priced one by one rather than by count. Each board adds the table's
            // base value plus its own consumption figures, summed into RealGFBPqv and RealGFBPmc.
            uint GFBP = 0;
            double RealGFBPqv = 0d;
            double RealGFBPmc = 0d;

            // Expansion boards other than DET4580, RE4581 and GFBP4583 are skipped and add
            // nothing.
            foreach (ExpansionBoard board in CU.ExpansionBoards)
            {
                if (board is DET4580)
                {
                    modCou++;
                    foreach (DETLine _Line in board.GetDETLines())
                    {
                        // Coax and Coax_Hup lines take the DETLINE_C values, and Redundant and
                        // Loop lines take the DETLINE_R values. Any other line type adds nothing
                        // beyond the board's own value.
                        if (_Line.LineType == Types.eDETLineType.Coax_Hup || _Line.LineType == Types.eDETLineType.Coax)
                        {
                            DETLineCCount++;
                        }
                        if (_Line.LineType == Types.eDETLineType.Redundant || _Line.LineType == Types.eDETLineType.Loop)
                        {
                            DETLineRCount++;
                        }
                    }
                }
                else if (board is RE4581)
                {
                    // RE4581 boards are priced purely by count.
                    REs++;
                }
                else if (board is GFBP4583)
                {
                    GFBP++;
                    // Each board contributes the table base value plus whatever its own
                    // Consumption object returns from its Calculate methods. Boards with different
                    // content therefore get different figures.
                    RealGFBPqv += _ConsumptionValues.Data.GFBP4583.QuiescentValue + ((GFBP4583)board).Consumption.CalculateTotalQuiescentConsumption();
                    RealGFBPmc += _ConsumptionValues.Data.GFBP4583.ActiveValue + ((GFBP4583)board).Consumption.CalculateTotalMaxConsumption();
                }
            }

            ControlUnitConsumptionRecord DET4580Consumption = new ControlUnitConsumptionRecord(
                Resources.DefaultName4580,
                4580,
                modCou,
                (modCou * DET4580QuiescentValue
                + DETLineCCount * DETLineCQuiescentValue
                + DETLineRCount * DETLineRQuiescentValue),
                (modCou * DET4580ActiveValue
                + DETLineCCount * DETLineCActiveValue
                + DETLineRCount * DETLineRActiveValue),
                true);
            roughRecords.Add(DET4580Consumption);

            ControlUnitConsumptionRecord RE4581Consumption = new ControlUnitConsumptionRecord(
                Resources.DefaultName4581,
                4581,
                REs,
                REs * RE4581QuiescentValue,
                REs * RE4581ActiveValue,
                true);
            roughRecords.Add(RE4581Consumption);

            ControlUnitConsumptionRecord GFBP4583Consumption = new ControlUnitConsumptionRecord(
                Resources.DefaultName4583,
                4583,
                GFBP,
                RealGFBPqv,
                RealGFBPmc,
                true);
            // The GFBP row's quantity is the board count, but its values are the summed individual
            // figures rather than count times a unit value.
            roughRecords.Add(GFBP4583Consumption);
            #endregion
            #region web server(s)

            // A web server adds a row only when it exists and is of the SubBoard type. The 5088
            // gateway type is handled separately below, and any other type adds no row. Both
            // checks already require WebserverUnit to be non-null, so the quantity inside is
            // always 1.
            if (CU.WebserverUnit != null && CU.WebserverUnit.Type == WebserverUnit.UnitType.SubBoard)
            {
                double WSQuiescentValue = _ConsumptionValues.Data.Webserver.QuiescentValue;
                double WSActiveValue = _ConsumptionValues.Data.Webserver.ActiveValue;

                modCou = (uint)(CU.WebserverUnit != null ? 1 : 0);
                ControlUnitConsumptionRecord webserverBoard = new ControlUnitConsumptionRecord(
                    Resources.Webserver,
                    1598,
                    modCou,
                    modCou * WSQuiescentValue,
                    modCou * WSActiveValue,
                    true);

                roughRecords.Add(webserverBoard);
            }

            // Gateway5088 gets its own row, with article number 5088 and a name built from the
            // number and the gateway resource text.
            if (CU.WebserverUnit != null && CU.WebserverUnit.Type == WebserverUnit.UnitType.Gateway5088)
            {
                double Gateway5088QVal = _ConsumptionValues.Data.Gateway5088.QuiescentValue;
                double Gateway5088AVal = _ConsumptionValues.Data.Gateway5088.ActiveValue;

                modCou = (uint)(CU.WebserverUnit != null ? 1 : 0);
                ControlUnitConsumptionRecord webserverUnit = new ControlUnitConsumptionRecord(
                    "5088 " + Resources.EBLWeb_Gateway,
                    5088,
                    modCou,
                    modCou * Gateway5088QVal,
                    modCou * Gateway5088AVal,
                    true);

                roughRecords.Add(webserverUnit);
            }
            #endregion
            #region display unit(s)

            // Each display-unit type has a channel 0 counter and a channel 1 counter. The record
            // rows use the combined count, while the channel totals stay separate.
            uint number_of_FBAPlusZT = 0;
            uint number_of_FBAPlusZT_CH1 = 0;

            uint amountFBP = 0;
            uint amountFBP_CH1 = 0;
            double FBPQuiescentValue = _ConsumptionValues.Data.FBP.QuiescentValue;
            double FBPActiveValue = _ConsumptionValues.Data.FBP.ActiveValue;

            uint amountAAU = 0;
            uint amountAAU_CH1 = 0;
            double AAUQuiescentValue = _ConsumptionValues.Data.AAU.QuiescentValue;
            double AAUActiveValue = _ConsumptionValues.Data.AAU.ActiveValue;

            uint amountEPU = 0;
            uint amountEPU_CH1 = 0;
            double EPUQuiescentValue = _ConsumptionValues.Data.EPU.QuiescentValue;
            double EPUActiveValue = _ConsumptionValues.Data.EPU.ActiveValue;

            uint amountDU5050 = 0;
            uint amountDU5050_CH1 = 0;
            uint amountDU5054_GCP_CH0 = 0;
            uint amountDU5054_GCP_CH1 = 0;
            double DU5050QuiescentValue = _ConsumptionValues.Data.DU5050.QuiescentValue;
            double DU5050ActiveValue = _ConsumptionValues.Data.DU5050.ActiveValue;

            uint amountGermanControlPanel = 0;
            uint amountGermanControlPanel_CH1 = 0;
            double GermanControlPanelQuiescentValue = _ConsumptionValues.Data.GermanControlPanel.QuiescentValue;
            double GermanControlPanelMaxConsumption = _ConsumptionValues.Data.GermanControlPanel.ActiveValue;

            uint amountGermanIndicatingPanel = 0;
            uint amountGermanIndicatingPanel_CH1 = 0;
            double GermanIndicatingPanelQuiescentValue = _ConsumptionValues.Data.GermanIndicatingPanel.QuiescentValue;
            double GermanIndicatingPanelMaxConsumption = _ConsumptionValues.Data.GermanIndicatingPanel.ActiveValue;

            uint amountGermanControlAndIndicatingPanel = 0;
            uint amountGermanControlAndIndicatingPanel_CH1 = 0;
            double GermanControlAndIndicatingPanelQuiescentValue = _ConsumptionValues.Data.GermanControlAndIndicatingPanel.QuiescentValue;
            double GermanControlAndIndicatingPanelMaxConsumption = _ConsumptionValues.Data.GermanControlAndIndicatingPanel.ActiveValue;

            uint amountGermanControlAndIndicatingPanelFATKY = 0;
            uint amountGermanControlAndIndicatingPanelFATKY_CH1 = 0;
            double GermanControlAndIndicatingPanelFATKYQuiescentValue = _ConsumptionValues.Data.GermanControlAndIndicatingPanelFATKY.QuiescentValue;
            double GermanControlAndIndicatingPanelFATKYMaxConsumption = _ConsumptionValues.Data.GermanControlAndIndicatingPanelFATKY.ActiveValue;

            uint amountGermanControlAndIndicatingPanelFATS = 0;
            uint amountGermanControlAndIndicatingPanelFATS_CH1 = 0;
            double GermanControlAndIndicatingPanelFATSQuiescentValue = _ConsumptionValues.Data.GermanControlAndIndicatingPanelFATS.QuiescentValue;
            double GermanControlAndIndicatingPanelFATSMaxConsumption = _ConsumptionValues.Data.GermanControlAndIndicatingPanelFATS.ActiveValue;

            uint amountSwissIFAM = 0;
            uint amountSwissIFAM_CH1 = 0;
            double SwissIFAMQuiescentValue = _ConsumptionValues.Data.SwissIFAM.QuiescentValue;
            double SwissIFAMMaxConsumption = _ConsumptionValues.Data.SwissIFAM.ActiveValue;

            uint amountAustrianFBP = 0;
            uint amountAustrianFBP_CH1 = 0;
            double AustrianFBPQuiescentValue = _ConsumptionValues.Data.AustrianFBP.QuiescentValue;
            double AustrianFBPMaxConsumption = _ConsumptionValues.Data.AustrianFBP.ActiveValue;

            uint amountFBPPrinter = 0;
            uint amountFBPPrinter_CH1 = 0;

            // Local function that updates the counters declared above through the closure. It is
            // called once per display-unit collection, so counts from both collections accumulate.
            // Any nonzero Channel is treated as channel 1.
            void CountDisplayUnits(DisplayUnitCollection coll)
            {
                foreach (DisplayUnit du in coll)
                {
                    // A unit with ExternalPowerSupply set is left out of this control unit's
                    // figures entirely, on both channels.
                    if (du.ExternalPowerSupply == false)
                    {
                        switch (du.Type)
                        {
                            // The three DU5050 variants share one counter and one set of values.
                            case (int)Types.eControlUnitDisplayUnitType.DU5050_2:
                            case (int)Types.eControlUnitDisplayUnitType.DU5050_3:
                            case (int)Types.eControlUnitDisplayUnitType.DU5050_4:
                                {
                                    if (du.Channel == 0)
                                    {
                                        amountDU5050++;
                                    }
                                    else
                                    {
                                        amountDU5050_CH1++;
                                    }
                                    break;
                                }
                            // DU5054 units are kept in counters separate from DU5050, but they are
                            // reported in the same 5050 row below.
                            case (int)Types.eControlUnitDisplayUnitType.DU5054:
                                {
                                    if (du.Channel == 0)
                                    {
                                        amountDU5054_GCP_CH0++;
                                    }
                                    else
                                    {
                                        amountDU5054_GCP_CH1++;
                                    }
                                    break;
                                }
                            // An FBP flagged Is5054 is counted as a DU5050 instead of an FBP, and
                            // its printer flag is then not counted. Only a plain FBP with
                            // FBPPrinter set adds to a printer counter.
                            case (int)Types.eControlUnitDisplayUnitType.FBP:
                                {
                                    if (du.Is5054)
                                    {
                                        if (du.Channel == 0)
                                        {
                                            amountDU5050++;
                                        }
                                        else
                                        {
                                            amountDU5050_CH1++;
                                        }
                                    }
                                    else
                                    {
                                        if (du.Channel == 0)
                                        {
                                            amountFBP++;
                                        }
                                        else
                                        {
                                            amountFBP_CH1++;
                                        }

                                        if (du.FBPPrinter)
                                        {
                                            if (du.Channel == 0)
                                            {
                                                amountFBPPrinter++;
                                            }
                                            else
                                            {
                                                amountFBPPrinter_CH1++;
                                            }
                                        }
                                    }
                                    break;
                                }
                            // AAU and EPU units follow the same rule as FBP: Is5054 moves the unit
                            // into the DU5050 counters.
                            case (int)Types.eControlUnitDisplayUnitType.AAU:
                                {
                                    if (du.Is5054)
                                    {
                                        if (du.Channel == 0)
                                        {
                                            amountDU5050++;
                                        }
                                        else
                                        {
                                            amountDU5050_CH1++;
                                        }
                                    }
                                    else
                                    {
                                        if (du.Channel == 0)
                                        {
                                            amountAAU++;
                                        }
                                        else
                                        {
                                            amountAAU_CH1++;
                                        }
                                    }
                                    break;
                                }
                            case (int)Types.eControlUnitDisplayUnitType.EPU:
                                {
                                    if (du.Is5054)
                                    {
                                        if (du.Channel == 0)
                                        {
                                            amountDU5050++;
                                        }
                                        else
                                        {
                                            amountDU5050_CH1++;
                                        }
                                    }
                                    else
                                    {
                                        if (du.Channel == 0)
                                        {
                                            amountEPU++;
                                        }
                                        else
                                        {
                                            amountEPU_CH1++;
                                        }
                                    }
                                    break;
                                }
                            case (int)Types.eControlUnitDisplayUnitType.GermanControlPanel:
                                {
                                    if (du.Channel == 0)
                                    {
                                        amountGermanControlPanel++;
                                    }
                                    else
                                    {
                                        amountGermanControlPanel_CH1++;
                                    }
                                    break;
                                }
                            case (int)Types.eControlUnitDisplayUnitType.GermanIndicatingPanel:
                                {
                                    if (du.Channel == 0)
                                    {
                                        amountGermanIndicatingPanel++;
                                    }
                                    else
                                    {
                                        amountGermanIndicatingPanel_CH1++;
                                    }
                                    break;
                                }
                            // A German control and indicating panel adds one to its counter. It
                            // also adds its FATKY and FATS counts, which may be zero or several
                            // per panel, to separate counters that are priced per item below.
                            case (int)Types.eControlUnitDisplayUnitType.GermanControlAndIndicatingPanel:
                                {
                                    if (du.Channel == 0)
                                    {
                                        amountGermanControlAndIndicatingPanel++;
                                        amountGermanControlAndIndicatingPanelFATKY += du.NoOfGermanFATKY;
                                        amountGermanControlAndIndicatingPanelFATS += du.NoOfGermanFATS;
                                    }
                                    else
                                    {
                                        amountGermanControlAndIndicatingPanel_CH1++;
                                        amountGermanControlAndIndicatingPanelFATKY_CH1 += du.NoOfGermanFATKY;
                                        amountGermanControlAndIndicatingPanelFATS_CH1 += du.NoOfGermanFATS;
                                    }
                                    break;
                                }
                            case (int)Types.eControlUnitDisplayUnitType.SwissIFAM:
                                {
                                    if (du.Channel == 0)
                                    {
                                        amountSwissIFAM++;
                                    }
                                    else
                                    {
                                        amountSwissIFAM_CH1++;
                                    }
                                    break;
                                }
                            case (int)Types.eControlUnitDisplayUnitType.AustrianFBP:
                                {
                                    if (du.Channel == 0)
                                    {
                                        amountAustrianFBP++;
                                    }
                                    else
                                    {
                                        amountAustrianFBP_CH1++;
                                    }
                                    break;
                                }

                            // FBA_Plus_ZT units are counted here but priced below with fixed
                            // figures rather than table values.
                            case (int)Types.eControlUnitDisplayUnitType.FBA_Plus_ZT:
                                {
                                    if (du.Channel == 0)
                                    {
                                        number_of_FBAPlusZT++;
                                    }
                                    else
                                    {
                                        number_of_FBAPlusZT_CH1++;
                                    }
                                    break;
                                }

                            // Types not listed here are ignored and add no consumption.
                            default:
                                break;
                        }
                    }
                }
            }
 
            // Printer add-on values for FBP units. They are used only in the FBP row.
            double FBPPrinterQuiescentValue = _ConsumptionValues.Data.FBP_Printer.QuiescentValue;
            double FBPPrinterActiveValue = _ConsumptionValues.Data.FBP_Printer.ActiveValue;

            // Both display-unit collections feed the same counters, so a unit type that appears in
            // both is merged into one row.
            CountDisplayUnits(CU.DisplayUnits);
            CountDisplayUnits(CU.DisplayUnits2);

            // Each display-unit row is added only when the type is present on either channel. The
            // per-channel figures are recomputed from the channel counters and add up to the row
            // value. Example with illustrative values (FBP 20, printer 10): two FBPs on channel 0,
            // one with a printer, plus one FBP on channel 1 give a row of 3*20 + 1*10 = 70, split
            // into 50 and 20.
            if ((amountFBP + amountFBP_CH1) > 0)
            {
                ControlUnitConsumptionRecord FBPOutput = new ControlUnitConsumptionRecord(
                    Resources.DefaultNameFBP,
                    1828,
                    amountFBP + amountFBP_CH1,
                    (double)((amountFBP + amountFBP_CH1) * FBPQuiescentValue) + ((amountFBPPrinter + amountFBPPrinter_CH1) * FBPPrinterQuiescentValue),
                    (double)((amountFBP + amountFBP_CH1) * FBPActiveValue) + ((amountFBPPrinter + amountFBPPrinter_CH1) * FBPPrinterActiveValue),
                    true);
                roughRecords.Add(FBPOutput);
                // The row's own double values are read back rather than recomputed, so the overall
                // display totals match the row exactly.
                displayUnitsQuiescentConsumption += FBPOutput.QuiescentConsumptionDouble;
                displayUnitsMaxQuiescentConsumption += FBPOutput.MaxQuiescentConsumptionDouble;
                displayUnitsQuiescentConsumption_CH0 += ((amountFBP * FBPQuiescentValue) + (amountFBPPrinter * FBPPrinterQuiescentValue));
                displayUnitsMaxConsumption_CH0 += ((amountFBP * FBPActiveValue) + (amountFBPPrinter * FBPPrinterActiveValue));
                displayUnitsQuiescentConsumption_CH1 += ((amountFBP_CH1 * FBPQuiescentValue) + (amountFBPPrinter_CH1 * FBPPrinterQuiescentValue));
                displayUnitsMaxConsumption_CH1 += ((amountFBP_CH1 * FBPActiveValue) + (amountFBPPrinter_CH1 * FBPPrinterActiveValue));
            }

            // The AAU row uses article 1736. It never includes Is5054 AAUs, which went into the
            // DU5050 counters.
            if ((amountAAU + amountAAU_CH1) > 0)
            {
                ControlUnitConsumptionRecord AAUOutput = new ControlUnitConsumptionRecord(
                    Resources.DefaultNameAAU,
                    1736,
                    amountAAU + amountAAU_CH1,
                    (amountAAU + amountAAU_CH1) * AAUQuiescentValue,
                    (amountAAU + amountAAU_CH1) * AAUActiveValue,
                    true);
                roughRecords.Add(AAUOutput);
                displayUnitsQuiescentConsumption += AAUOutput.QuiescentConsumptionDouble;
                displayUnitsMaxQuiescentConsumption += AAUOutput.MaxQuiescentConsumptionDouble;
                displayUnitsQuiescentConsumption_CH0 += amountAAU * AAUQuiescentValue;
                displayUnitsMaxConsumption_CH0 += amountAAU * AAUActiveValue;
                displayUnitsQuiescentConsumption_CH1 += amountAAU_CH1 * AAUQuiescentValue;
                displayUnitsMaxConsumption_CH1 += amountAAU_CH1 * AAUActiveValue;
            }

            // The EPU row uses article 1728 and, like AAU, excludes Is5054 units.
            if ((amountEPU + amountEPU_CH1) > 0)
            {
                ControlUnitConsumptionRecord EPUOutput = new ControlUnitConsumptionRecord(
                    Resources.DefaultNameEPU,
                    1728,
                    amountEPU + amountEPU_CH1,
                    (amountEPU + amountEPU_CH1) *EPUQuiescentValue,
                    (amountEPU + amountEPU_CH1) * EPUActiveValue,
                    true);
                roughRecords.Add(EPUOutput);
                displayUnitsQuiescentConsumption += EPUOutput.QuiescentConsumptionDouble;
                displayUnitsMaxQuiescentConsumption += EPUOutput.MaxQuiescentConsumptionDouble;
                displayUnitsQuiescentConsumption_CH0 += amountEPU * EPUQuiescentValue;
                displayUnitsMaxConsumption_CH0 += amountEPU * EPUActiveValue;
                displayUnitsQuiescentConsumption_CH1 += amountEPU_CH1 * EPUQuiescentValue;
                displayUnitsMaxConsumption_CH1 += amountEPU_CH1 * EPUActiveValue;
            }

            // The 5050 row combines the DU5050 variants, Is5054 FBP, AAU and EPU units, and DU5054
            // units from both channels under article 5050.
            if ((amountDU5050 + amountDU5050_CH1 + amountDU5054_GCP_CH0  + amountDU5054_GCP_CH1) > 0)
            {
                ControlUnitConsumptionRecord DU5050Output = new ControlUnitConsumptionRecord(
                    Resources.DefaultNameDisplayUnit5050,
                    5050,
                    amountDU5050 + amountDU5050_CH1 + amountDU5054_GCP_CH0 + amountDU5054_GCP_CH1,
                    (amountDU5050 + amountDU5050_CH1) * DU5050QuiescentValue + (amountDU5054_GCP_CH0 + amountDU5054_GCP_CH1) * DU5050ActiveValue,
                    (amountDU5050 + amountDU5050_CH1) * DU5050ActiveValue + (amountDU5054_GCP_CH0 + amountDU5054_GCP_CH1) * DU5050ActiveValue,
                    true);
                roughRecords.Add(DU5050Output);
                displayUnitsQuiescentConsumption += DU5050Output.QuiescentConsumptionDouble;
                displayUnitsMaxQuiescentConsumption += DU5050Output.MaxQuiescentConsumptionDouble;
                displayUnitsQuiescentConsumption_CH0 += amountDU5050 * DU5050QuiescentValue + amountDU5054_GCP_CH0 * DU5050ActiveValue;
                displayUnitsMaxConsumption_CH0 += amountDU5050 * DU5050ActiveValue + amountDU5054_GCP_CH0 * DU5050ActiveValue;
                displayUnitsQuiescentConsumption_CH1 += amountDU5050_CH1 * DU5050QuiescentValue + amountDU5054_GCP_CH1 * DU5050ActiveValue;
                displayUnitsMaxConsumption_CH1 += amountDU5050_CH1 * DU5050ActiveValue + amountDU5054_GCP_CH1 * DU5050ActiveValue;
            }

            // The German and other regional panel rows use article number 0.
            if ((amountGermanControlPanel + amountGermanControlPanel_CH1) > 0)
            {
                ControlUnitConsumptionRecord GermanFBPPanelOutput = new ControlUnitConsumptionRecord(
                    Resources.GENERAL_GermanFBP_PanelType_Control,
                    0,
                    amountGermanControlPanel + amountGermanControlPanel_CH1,
                    (amountGermanControlPanel + amountGermanControlPanel_CH1) * GermanControlPanelQuiescentValue,
                    (amountGermanControlPanel + amountGermanControlPanel_CH1) * GermanControlPanelMaxConsumption,
                    true);
                roughRecords.Add(GermanFBPPanelOutput);
                displayUnitsQuiescentConsumption += GermanFBPPanelOutput.QuiescentConsumptionDouble;
                displayUnitsMaxQuiescentConsumption += GermanFBPPanelOutput.MaxQuiescentConsumptionDouble;
                displayUnitsQuiescentConsumption_CH0 += amountGermanControlPanel * GermanControlPanelQuiescentValue;
                displayUnitsMaxConsumption_CH0 += amountGermanControlPanel * GermanControlPanelMaxConsumption;
                displayUnitsQuiescentConsumption_CH1 += amountGermanControlPanel_CH1 * GermanControlPanelQuiescentValue;
                displayUnitsMaxConsumption_CH1 += amountGermanControlPanel_CH1 * GermanControlPanelMaxConsumption;
            }

            // Indicating panels are priced by count alone, with no per-item additions.
            if ((amountGermanIndicatingPanel + amountGermanIndicatingPanel_CH1) > 0)
            {
                ControlUnitConsumptionRecord GermanIndicatingUnitOutput = new ControlUnitConsumptionRecord(
                    Resources.GENERAL_GermanFBP_PanelType_Indication,
                    0,
                    amountGermanIndicatingPanel + amountGermanIndicatingPanel_CH1,
                    (amountGermanIndicatingPanel + amountGermanIndicatingPanel_CH1) * GermanIndicatingPanelQuiescentValue,
                    (amountGermanIndicatingPanel + amountGermanIndicatingPanel_CH1) * GermanIndicatingPanelMaxConsumption,
                    true);
                roughRecords.Add(GermanIndicatingUnitOutput);
                displayUnitsQuiescentConsumption += GermanIndicatingUnitOutput.QuiescentConsumptionDouble;
                displayUnitsMaxQuiescentConsumption += GermanIndicatingUnitOutput.MaxQuiescentConsumptionDouble;
                displayUnitsQuiescentConsumption_CH0 += amountGermanIndicatingPanel * GermanIndicatingPanelQuiescentValue;
                displayUnitsMaxConsumption_CH0 += amountGermanIndicatingPanel * GermanIndicatingPanelMaxConsumption;
                displayUnitsQuiescentConsumption_CH1 += amountGermanIndicatingPanel_CH1 * GermanIndicatingPanelQuiescentValue;
                displayUnitsMaxConsumption_CH1 += amountGermanIndicatingPanel_CH1 * GermanIndicatingPanelMaxConsumption;
            }

            // Example with illustrative values (panel 40, FATKY 5, FATS 3): one panel on channel 0
            // with two FATKY and one FATS gives 40 + 2*5 + 1*3 = 53, all on channel 0.
            if ((amountGermanControlAndIndicatingPanel + amountGermanControlAndIndicatingPanel_CH1) > 0)
            {
                ControlUnitConsumptionRecord GermanPanelOutput = new ControlUnitConsumptionRecord(
                    Resources.GENERAL_GermanFBP_PanelType_ControlAndIndicating,
                    0,
                    amountGermanControlAndIndicatingPanel + amountGermanControlAndIndicatingPanel_CH1,
                    (amountGermanControlAndIndicatingPanel + amountGermanControlAndIndicatingPanel_CH1) * GermanControlAndIndicatingPanelQuiescentValue + (amountGermanControlAndIndicatingPanelFATKY + amountGermanControlAndIndicatingPanelFATKY_CH1) * GermanControlAndIndicatingPanelFATKYQuiescentValue + (amountGermanControlAndIndicatingPanelFATS + amountGermanControlAndIndicatingPanelFATS_CH1) * GermanControlAndIndicatingPanelFATSQuiescentValue,
                    (amountGermanControlAndIndicatingPanel + amountGermanControlAndIndicatingPanel_CH1) * GermanControlAndIndicatingPanelMaxConsumption + (amountGermanControlAndIndicatingPanelFATKY + amountGermanControlAndIndicatingPanelFATKY_CH1) * GermanControlAndIndicatingPanelFATKYMaxConsumption  + (amountGermanControlAndIndicatingPanelFATS + amountGermanControlAndIndicatingPanelFATS_CH1) * GermanControlAndIndicatingPanelFATSMaxConsumption,
                    true);
                roughRecords.Add(GermanPanelOutput);
                displayUnitsQuiescentConsumption += GermanPanelOutput.QuiescentConsumptionDouble;
                displayUnitsMaxQuiescentConsumption += GermanPanelOutput.MaxQuiescentConsumptionDouble;
                displayUnitsQuiescentConsumption_CH0 += amountGermanControlAndIndicatingPanel * GermanControlAndIndicatingPanelQuiescentValue + amountGermanControlAndIndicatingPanelFATKY * GermanControlAndIndicatingPanelFATKYQuiescentValue + amountGermanControlAndIndicatingPanelFATS * GermanControlAndIndicatingPanelFATSQuiescentValue;
                displayUnitsMaxConsumption_CH0 += amountGermanControlAndIndicatingPanel * GermanControlAndIndicatingPanelMaxConsumption + amountGermanControlAndIndicatingPanelFATKY * GermanControlAndIndicatingPanelFATKYMaxConsumption + amountGermanControlAndIndicatingPanelFATS * GermanControlAndIndicatingPanelFATSMaxConsumption;
                displayUnitsQuiescentConsumption_CH1 += amountGermanControlAndIndicatingPanel_CH1 * GermanControlAndIndicatingPanelQuiescentValue + amountGermanControlAndIndicatingPanelFATKY_CH1 * GermanControlAndIndicatingPanelFATKYQuiescentValue + amountGermanControlAndIndicatingPanelFATS_CH1 * GermanControlAndIndicatingPanelFATSQuiescentValue;
                displayUnitsMaxConsumption_CH1 += amountGermanControlAndIndicatingPanel_CH1 * GermanControlAndIndicatingPanelMaxConsumption + amountGermanControlAndIndicatingPanelFATKY_CH1 * GermanControlAndIndicatingPanelFATKYMaxConsumption + amountGermanControlAndIndicatingPanelFATS_CH1 * GermanControlAndIndicatingPanelFATSMaxConsumption;
            }

            // Swiss IFAM panels are priced by count from their own table entry.
            if ((amountSwissIFAM + amountSwissIFAM_CH1) > 0)
            {
                ControlUnitConsumptionRecord SwissIFAMOutput = new ControlUnitConsumptionRecord(
                    Resources.SwissFireBrigadePanelIFAM,
                    0,
                    amountSwissIFAM + amountSwissIFAM_CH1,
                    (amountSwissIFAM + amountSwissIFAM_CH1) * SwissIFAMQuiescentValue,
                    (amountSwissIFAM + amountSwissIFAM_CH1) * SwissIFAMMaxConsumption,
                    true);
                roughRecords.Add(SwissIFAMOutput);
                displayUnitsQuiescentConsumption += SwissIFAMOutput.QuiescentConsumptionDouble;
                displayUnitsMaxQuiescentConsumption += SwissIFAMOutput.MaxQuiescentConsumptionDouble;
                displayUnitsQuiescentConsumption_CH0 += amountSwissIFAM * SwissIFAMQuiescentValue;
                displayUnitsMaxConsumption_CH0 += amountSwissIFAM * SwissIFAMMaxConsumption;
                displayUnitsQuiescentConsumption_CH1 += amountSwissIFAM_CH1 * SwissIFAMQuiescentValue;
                displayUnitsMaxConsumption_CH1 += amountSwissIFAM_CH1 * SwissIFAMMaxConsumption;
            }

            // Austrian panels are priced by count from their own table entry.
            if ((amountAustrianFBP + amountAustrianFBP_CH1) > 0)
            {
                ControlUnitConsumptionRecord AustrianFBPOutput = new ControlUnitConsumptionRecord(
                    Resources.AustrianFireBrigadePanelIFAM,
                    0,
                    amountAustrianFBP + amountAustrianFBP_CH1,
                    (amountAustrianFBP + amountAustrianFBP_CH1) * AustrianFBPQuiescentValue,
                    (amountAustrianFBP + amountAustrianFBP_CH1) * AustrianFBPMaxConsumption,
                    true);
                roughRecords.Add(AustrianFBPOutput);
                displayUnitsQuiescentConsumption += AustrianFBPOutput.QuiescentConsumptionDouble;
                displayUnitsMaxQuiescentConsumption += AustrianFBPOutput.MaxQuiescentConsumptionDouble;
                displayUnitsQuiescentConsumption_CH0 += amountAustrianFBP * AustrianFBPQuiescentValue;
                displayUnitsMaxConsumption_CH0 += amountAustrianFBP * AustrianFBPMaxConsumption;
                displayUnitsQuiescentConsumption_CH1 += amountAustrianFBP_CH1 * AustrianFBPQuiescentValue;
                displayUnitsMaxConsumption_CH1 += amountAustrianFBP_CH1 * AustrianFBPMaxConsumption;
            }

            // Priced with fixed per-unit figures of 25 quiescent and 40 maximum instead of table
            // entries. For example, three units give 75 and 120.
            if ((number_of_FBAPlusZT + number_of_FBAPlusZT_CH1) > 0)
            {
                ControlUnitConsumptionRecord FBA_Outputs = new ControlUnitConsumptionRecord(
                    Resources.SwissFireBrigadePanelIFAM,
                    0,
                    number_of_FBAPlusZT +number_of_FBAPlusZT_CH1,
                    (number_of_FBAPlusZT + number_of_FBAPlusZT_CH1) * 25f,
                    (number_of_FBAPlusZT + number_of_FBAPlusZT_CH1) * 40f,
                    true);
                roughRecords.Add(FBA_Outputs);
                displayUnitsQuiescentConsumption += FBA_Outputs.QuiescentConsumptionDouble;
                displayUnitsMaxQuiescentConsumption += FBA_Outputs.MaxQuiescentConsumptionDouble;
                displayUnitsQuiescentConsumption_CH0 += number_of_FBAPlusZT * 25f;
                displayUnitsMaxConsumption_CH0 += number_of_FBAPlusZT * 40f;
                displayUnitsQuiescentConsumption_CH1 += number_of_FBAPlusZT_CH1 * 25f;
                displayUnitsMaxConsumption_CH1 += number_of_FBAPlusZT_CH1 * 40f;
            }
            #endregion
            #region total

            // The total sums every row added so far, including zero-quantity rows and loop rows.
            // Its quantity is the sum of row quantities, so loop device counts are included. It is
            // appended last, so it never counts itself.
            uint totalAmount = 0;
            foreach (ControlUnitConsumptionRecord r in roughRecords)
            {
                totalQuiescentConsumption += r.QuiescentConsumptionDouble;
                totalMaxConsumption += r.MaxQuiescentConsumptionDouble;
                totalAmount += r.Amount;
            }

            // The total row uses article number 0 and the Total resource text.
            roughRecords.Add(new ControlUnitConsumptionRecord(
                Resources.Total,
                0,
                totalAmount,
                totalQuiescentConsumption,
                totalMaxConsumption,
                true));
            #endregion

            // Caches the totals for the Calculate methods and the read-only properties, narrowing
            // them from double to float.
            _InternalTotalQuiescentConsumption = (float)totalQuiescentConsumption;
            _InternalTotalMaxConsumption = (float)totalMaxConsumption;

            // The display figures cover only rows built from display units. The same amounts are
            // also contained in the internal total above.
            _DisplayUnitsTotalQuiescentConsumption = (float)displayUnitsQuiescentConsumption;
            _DisplayUnitsTotalMaxConsumption = (float)displayUnitsMaxQuiescentConsumption;
            _DisplayUnitsTotalQuiescentConsumption_CH0 = (float)displayUnitsQuiescentConsumption_CH0;
            _DisplayUnitsTotalQuiescentConsumption_CH1 = (float)displayUnitsQuiescentConsumption_CH1;
            _DisplayUnitsTotalMaxConsumption_CH0 = (float)displayUnitsMaxConsumption_CH0;
            _DisplayUnitsTotalMaxConsumption_CH1 = (float)displayUnitsMaxConsumption_CH1;

            // The returned list includes the total row as its last element.
            return roughRecords;
        }

        /// <summary>
        /// Shorter path for EBL One control units: one main-board row with article 2000, one row
        /// per loop, an optional 5088 gateway row and a total row. It has no network,
        /// expansion-board, SubBoard web server or display-unit rows, and it updates only the
        /// internal totals. Being public, it can also be called directly for any ControlUnit,
        /// without the type check in GetRecords.
        /// </summary>
        public List<ControlUnitConsumptionRecord> GetEBLOneRecords(ControlUnit CU)
        {
            List<ControlUnitConsumptionRecord> roughRecords = new List<ControlUnitConsumptionRecord>();
            double totalQuiescentConsumption = 0;
            double totalMaxConsumption = 0;
            // The EBL One main board has no option or variant handling. Its quantity is fixed at
            // 1, and its values come straight from the EBLOne_BASE entry.
            ControlUnitConsumptionRecord mainBoardConsumption = new ControlUnitConsumptionRecord(
                Resources.EBLOneControlPanel,
                2000,
                1,
                _ConsumptionValues.Data.EBLOne_BASE.QuiescentValue,
                _ConsumptionValues.Data.EBLOne_BASE.ActiveValue,
                true);

            roughRecords.Add(mainBoardConsumption);
            #region loops

            // Same loop handling as the G3 path, including the rule that each loop's Id must match
            // its index in CU.Loops.
            foreach (Loop _Loop in CU.Loops)
            {
                CU.Loops[(int)_Loop.Id].Consumption.GetRecords(CU.Loops[(int)_Loop.Id]);
                ControlUnitConsumptionRecord record = new ControlUnitConsumptionRecord(string.Format(Resources.GENERAL_LoopPattern, _Loop.Id),
                    0,
                    (uint)(CU.Loops[(int)_Loop.Id].Count + CU.Loops[(int)_Loop.Id].IOMatrixBoards.Count),
                    CU.Loops[(int)_Loop.Id].Consumption.TotalQuiescentConsumption,
                    (CU.Loops[(int)_Loop.Id].Consumption.UseManualTotalMaxConsumption) ? CU.Loops[(int)_Loop.Id].Consumption.ManualTotalMaxConsumption : CU.Loops[(int)_Loop.Id].Consumption.TotalMaxConsumption,
                    true);

                roughRecords.Add(record);
            }
            #endregion

            // Only the Gateway5088 type adds a row here; a SubBoard web server adds nothing on
            // this path. The quantity is fixed at 1.
            if (CU.WebserverUnit != null && CU.WebserverUnit.Type == WebserverUnit.UnitType.Gateway5088)
            {
                ControlUnitConsumptionRecord webserverUnit = new ControlUnitConsumptionRecord(
                    "5088 " + Resources.EBLWeb_Gateway,
                    5088,
                    1,
                    _ConsumptionValues.Data.Gateway5088.QuiescentValue,
                    _ConsumptionValues.Data.Gateway5088.ActiveValue,
                    true);

                roughRecords.Add(webserverUnit);
            }

            // Summed the same way as the G3 total: every row before the total, with the total row
            // appended last.
            uint totalAmount = 0;
            foreach (ControlUnitConsumptionRecord r in roughRecords)
            {
                totalQuiescentConsumption += r.QuiescentConsumptionDouble;
                totalMaxConsumption += r.MaxQuiescentConsumptionDouble;
                totalAmount += r.Amount;
            }

            roughRecords.Add(new ControlUnitConsumptionRecord(
                Resources.Total,
                0,
                totalAmount,
                totalQuiescentConsumption,
                totalMaxConsumption,
                true));
            // Only the internal totals are cached here, so after this call the Calculate methods
            // use the EBL One figures while the display-unit fields keep their previous values.
            _InternalTotalQuiescentConsumption = (float)totalQuiescentConsumption;
            _InternalTotalMaxConsumption = (float)totalMaxConsumption;

            // As in the G3 path, the total row is the last element of the returned list.
            return roughRecords;
        }
    }
}
