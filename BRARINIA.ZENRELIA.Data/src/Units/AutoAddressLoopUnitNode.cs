/*
 * Pairs a loop unit reported by a loop scan (LoopUnit) with the unit the document expects at the
 * same place (DocumentLoopUnit), and turns that pair plus the reported Status into a verdict. The
 * main constructor may replace the status it is given with AddressZero, so Status is not always
 * what the caller passed. StatusDescription and IsFaultRecord compare the two units with the same
 * static helpers, but they apply different checks: only IsFaultRecord compares parents, and only
 * StatusDescription checks serial numbers. The object references are XmlIgnore, so XmlSerializer
 * keeps only the ids, codes, technical number, statuses and serial number.
 */
using BRARINIA.ZENRELIA.Types;
using System;
using System.Resources;
using System.Xml.Serialization;
using BRARINIA.ZENRELIA.G3;

namespace BRARINIA.ZENRELIA.Data.Units
{
    [Serializable]
    public class AutoAddressLoopUnitNode
    {
        #region Properties

        public int Id { get; set; }
        public int Parent { get; set; }

        public int SeqNo { get; set; }
        public int TypeCode { get; set; }
        /// <summary>
        /// Both Address and the main constructor read Techno.Address, so Techno must be set; the
        /// parameterless constructor supplies a new TechnicalNumber.
        /// </summary>
        public TechnicalNumber Techno { get; set; }
        /// <summary>
        /// May be null. When it is, StatusDescription gives its own text only for NoReply, and
        /// IsFaultRecord is always true.
        /// </summary>
        [XmlIgnore]
        public EBLObject LoopUnit { get; set; }
        /// <summary>
        /// When this is null, StatusDescription reports an unexpected reply and IsFaultRecord is
        /// true; the MultipleIsolatorsInSameSegment check still runs before this one.
        /// </summary>
        [XmlIgnore]
        public EBLObject DocumentLoopUnit { get; set; }

        /// <summary>
        /// Null-propagating, so it is null when LoopUnit is null. IsFaultRecord compares it with
        /// DocumentLoopUnit.Parent.
        /// </summary>
        [XmlIgnore]
        public EBLObject LoopUnitParent => LoopUnit?.Parent;

        [XmlIgnore]
        public EBLObject DocumentLoopUnitParent => DocumentLoopUnit?.Parent;

        public eAutoAddressLoopUnitState Status { get; set; }

        public LoopUnitSerialNumber SerialNumber { get; set; }

        public eAutoAddressLoopUnitSASBState StatusSASB { get; set; }

        /// <summary>
        /// Reports a difference when the runtime classes differ, or when both are ExitLight and
        /// their LightType differs. GetType is called on both arguments, so neither may be null.
        /// </summary>
        private bool IsDifferent(EBLObject doclu, EBLObject lu)
        {
            if (doclu.GetType()!=lu.GetType())
            {
                return true;
            }
            if (doclu is ExitLight && lu is ExitLight)
            {
                return ((ExitLight)doclu).LightType!=((ExitLight)lu).LightType;
            }

            return false;
        }

        [XmlIgnore]
        public string StatusDescription
        {
            get
            {
                // The checks run in a fixed priority: the isolator-segment status first, then a
                // missing document unit, then mismatches between the two units, and only after
                // that the Status value itself. A unit whose Status is WrongType but which matches
                // the document unit is therefore still described from Status.
                if (this.Status == eAutoAddressLoopUnitState.MultipleIsolatorsInSameSegment)
                {
                    return Resources.CheckLoopMultipleIsolatorsInSameSegment;
                }
                else if (DocumentLoopUnit == null)
                {
                    return Resources.CheckLoopReplyUnexpected;
                }
                else if (this.LoopUnit != null)
                {
                    if (IsWrongSequenceNumber(DocumentLoopUnit, LoopUnit))
                    {
                        return Resources.CheckLoopReplyWrongSequenceNumber;
                    }
                    else if (IsDifferent(DocumentLoopUnit, LoopUnit))
                    {
                        // A class mismatch that falls in one of the accepted type-code pairs is
                        // reported as OK, and the serial-number check and Status are skipped.
                        if (this.LoopUnitWrongTypeExceptions(DocumentLoopUnit, LoopUnit))
                        {
                            return Resources.CheckLoopReplyOk;
                        }
                        return Resources.CheckLoopReplyWrongType;
                    }
                    else if (IsWrongSerialNumber(DocumentLoopUnit, LoopUnit))
                    {
                        return Resources.WrongSerialNumber;
                    }

                    // No mismatch between the two units was found, so the reported Status picks
                    // the text; any status without a case falls back to its enum name.
                    switch (this.Status)
                    {
                        case eAutoAddressLoopUnitState.OKInAlarm:
                            return Resources.OKInAlarmState;
                        case eAutoAddressLoopUnitState.OK:
                            return Resources.CheckLoopReplyOk;
                        case eAutoAddressLoopUnitState.WrongSerialNumber:
                            return Resources.WrongSerialNumber;
                        case eAutoAddressLoopUnitState.WrongSequenceNumber:
                            return Resources.CheckLoopReplyWrongSequenceNumber;
                        case eAutoAddressLoopUnitState.WrongType:
                            return Resources.CheckLoopReplyWrongType;
                        case eAutoAddressLoopUnitState.AddressZero:
                            return Resources.CheckLoopReplyAddressZero;
                        case eAutoAddressLoopUnitState.LocationsIsDifferent:
                            return Resources.LocationIsDifferent;
                        case eAutoAddressLoopUnitState.WrongConnectASideAndBSide:
                            return Resources.WrongConnectionASideAndBSide;
                        default:
                            return Status.ToString();
                    }
                }
                else if (this.Status == eAutoAddressLoopUnitState.NoReply)
                {
                    // There is no scanned unit here, so only NoReply has its own text; every other
                    // status is shown by its enum name.
                    return Resources.CheckLoopReplyMissingUnit;
                }
                return Status.ToString();
            }
        }

        /// <summary>
        /// Accepts six ordered pairs of (document Type, scanned Type) even though the classes
        /// differ; only 83 and 84 are accepted in both orders. For example, document 27 with
        /// scanned 6 returns true, but document 6 with scanned 27 returns false.
        /// </summary>
        private bool LoopUnitWrongTypeExceptions(EBLObject doclu, EBLObject lu)
        {
            if ((doclu as LoopUnit).Type == 27 && (lu as LoopUnit).Type == 6)
            {
                return true;
            }
            else if ((doclu as LoopUnit).Type == 110 && (lu as LoopUnit).Type == 97)
            {
                return true;
            }
            else if ((doclu as LoopUnit).Type == 84 && (lu as LoopUnit).Type == 83)
            {
                return true;
            }
            else if ((doclu as LoopUnit).Type == 83 && (lu as LoopUnit).Type == 84)
            {
                return true;
            }
            else if ((doclu as LoopUnit).Type == 28 && (lu as LoopUnit).Type == 5)
            {
                return true;
            }
            else if ((doclu as LoopUnit).Type == 111 && (lu as LoopUnit).Type == 31)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Decimal text of the byte address held in Techno.
        /// </summary>
        [XmlIgnore]
        public string Address => Techno.Address.ToString();

        #endregion
        #region Constructor
        /// <summary>
        /// XmlSerializer needs this constructor and sets properties after construction, so a
        /// deserialized Status is assigned directly and never rewritten to AddressZero.
        /// </summary>
        public AutoAddressLoopUnitNode()
            : this(0, 0, 0, 0, new TechnicalNumber(),
                  null, null, eAutoAddressLoopUnitState.OK, null, eAutoAddressLoopUnitSASBState.OK)
        {
        }


        /// <summary>
        /// Overload without a document unit; DocumentLoopUnit starts as null and can be assigned
        /// later.
        /// </summary>
        public AutoAddressLoopUnitNode(int id, int parent, int seqNo, int typecode, TechnicalNumber techno,
            EBLObject lu, eAutoAddressLoopUnitState status, LoopUnitSerialNumber sn,
            eAutoAddressLoopUnitSASBState statussasb)
            : this(id, parent, seqNo, typecode, techno, lu, null, status, sn, statussasb)
        {
        }

        /// <summary>
        /// Only pairs where both units are IShortCircuitIsolator are compared; any other pair never
        /// counts as a wrong sequence number.
        /// </summary>
        public static bool IsWrongSequenceNumber(EBLObject doclu, EBLObject looplu)
        {
            if (doclu is IShortCircuitIsolator && looplu is IShortCircuitIsolator)
            {
                return (doclu as IShortCircuitIsolator).SequenceNumber != (looplu as IShortCircuitIsolator).SequenceNumber;
            }
            return false;
        }

        /// <summary>
        /// A mismatch counts only when the scanned serial is valid. An invalid scanned serial never
        /// counts as wrong, whatever the document holds.
        /// </summary>
        public static bool IsWrongSerialNumber(EBLObject doclu, EBLObject looplu)
        {
            if (doclu is LoopUnit && looplu is LoopUnit)
            {
                return ((looplu as LoopUnit).SerialNumber.IsValid() && !(doclu as LoopUnit).SerialNumber.Equals((looplu as LoopUnit).SerialNumber));
            }
            return false;
        }

        /// <summary>
        /// Class mismatch not covered by the accepted pairs. Unlike IsDifferent, it ignores
        /// ExitLight LightType.
        /// </summary>
        private bool WrongTypes(EBLObject doc, EBLObject lu)
        {
            return doc.GetType() != lu.GetType() && !LoopUnitWrongTypeExceptions(doc, lu);
        }
        [XmlIgnore]
        public bool IsFaultRecord
        {
            // True as soon as any check fails, in this order: a Status other than OK, either unit
            // missing, a sequence-number mismatch, a type mismatch (allowing for the accepted
            // pairs), or parents that compare unequal. A status such as OKInAlarm is therefore a
            // fault record, even though StatusDescription gives it its own text.
            get
            {
                if (this.Status != eAutoAddressLoopUnitState.OK)
                {
                    return true;
                }
                else if (this.DocumentLoopUnit == null)
                {
                    return true;
                }
                else if (this.LoopUnit == null)
                {
                    return true;
                }
                else if (IsWrongSequenceNumber(DocumentLoopUnit, LoopUnit))
                {
                    return true;
                }
                else if (WrongTypes(DocumentLoopUnit, LoopUnit))
                {
                    return true;
                }
                else if (DocumentLoopUnit.Parent != LoopUnitParent)
                {
                    return true;
                }
                return false;
            }

        }

        /// <summary>
        /// A status is finishing when it is a fatal error or NormalFinish; the main constructor
        /// leaves such statuses unchanged.
        /// </summary>
        public static bool IsFinishingStatus(eAutoAddressLoopUnitState status)
        {
            return (IsFatalError(status) || status == eAutoAddressLoopUnitState.NormalFinish);
        }

        public static bool IsFatalError(eAutoAddressLoopUnitState status)
        {
            return status == eAutoAddressLoopUnitState.NoCommunication ||
                    status == eAutoAddressLoopUnitState.OpenCircuit ||
                    status == eAutoAddressLoopUnitState.ShortCircuit ||
                    status == eAutoAddressLoopUnitState.MultipleIsolatorsInSameSegment ||
                    status == eAutoAddressLoopUnitState.GeneralError;
        }
        [XmlIgnore]
        public bool IsFatalErrorRecord
        {
            get
            {
                return IsFatalError(Status);
            }
        }

        [XmlIgnore]
        public bool IsFinishedOKStatus
        {
            // Only NormalFinish and CabinetLoopCheckOk count as finishing well;
            // FinishedWithWarnings does not.
            get
            {
                return this.Status == eAutoAddressLoopUnitState.NormalFinish ||
                        this.Status == eAutoAddressLoopUnitState.CabinetLoopCheckOk;


            }
        }
        [XmlIgnore]
        public string ScanLoopStatus
        {
            // Only OpenCircuit has its own text here; every other status, fatal ones included,
            // shows the OK text.
            get
            {
                if (this.Status == eAutoAddressLoopUnitState.OpenCircuit)
                {
                    return Resources.Win128String_OPENCIRCUIT;
                }
                return Resources.CheckLoopReplyOk;
            }
        }
        #endregion

        /// <summary>
        /// True only for the three reserved address constants.
        /// </summary>
        public static bool IsIllegalAddress(byte address)
        {
            switch (address)
            {
                case ConstBNF902035.LU_RESERVED_ADDRESS_0:
                case ConstBNF902035.LU_RESERVED_ADDRESS_254:
                case ConstBNF902035.LU_RESERVED_ADDRESS_255:
                    return true;
                default:
                    return false;
            }
        }

        public AutoAddressLoopUnitNode(int id, int parent, int seqNo, int typecode, TechnicalNumber techno,
            EBLObject lu, EBLObject documentLoopUnit, eAutoAddressLoopUnitState status, LoopUnitSerialNumber sn,
            eAutoAddressLoopUnitSASBState statussasb)
        {
            this.Id = id;
            this.Parent = parent;
            this.SeqNo = seqNo;
            this.TypeCode = typecode;
            this.Techno = techno;
            this.LoopUnit = lu;
            this.DocumentLoopUnit = documentLoopUnit;
            this.SerialNumber = sn;
            this.StatusSASB = statussasb;

            // The status becomes AddressZero only when all of these hold: the address is reserved,
            // TypeCode is at most 0xF0, and the status is none of finishing, AddressMismatch,
            // FinishedWithWarnings, NoReply or CabinetLoopCheckOk. For example, a unit at
            // LU_RESERVED_ADDRESS_0 with TypeCode 5 and status OK is stored as AddressZero; with
            // NoReply, or with TypeCode 0xF1, it keeps the status it was given.
            if (IsIllegalAddress(techno.Address) &&
                this.TypeCode <= 0xF0 &&
                !IsFinishingStatus(status) &&
                status != eAutoAddressLoopUnitState.AddressMismatch &&
                status != eAutoAddressLoopUnitState.FinishedWithWarnings &&
                status != eAutoAddressLoopUnitState.NoReply &&
                status != eAutoAddressLoopUnitState.CabinetLoopCheckOk)
            {
                this.Status = eAutoAddressLoopUnitState.AddressZero;
            }
            else
            {
                this.Status = status;
            }
        }

        /// <summary>
        /// Maps the two listed i-variant type codes to their base codes and returns any other code
        /// unchanged.
        /// </summary>
        public static byte Supress54XXi(byte lutypecode)
        {
            switch (lutypecode)
            {
                case ConstBNF902035.LU_APD_2355i:
                    lutypecode = ConstBNF902035.LU_APD_2355;
                    break;
                case ConstBNF902035.LU_CHD_2354i:
                    lutypecode = ConstBNF902035.LU_CHD_2354;
                    break;
            }
            return lutypecode;
        }
    }
}
