/*
 * Holds an import record for an alarm acknowledge facility control. Its number is set only by a
 * NUMBER parameter. Its list of zone and address pairs is filled only through child records. The
 * nested zone address type starts from an alarm point's zone and address, and ZONE or ADDRESS
 * parameters can overwrite them. Parameters and children these types don't recognise go to the
 * base class.
 */
using System.Collections.Generic;

namespace WELNETEC.Devices.EBL.G3Import;

public class ImpAAFZone : NameBase
{
    public class ImpZoneAddress : NameBase
    {
        public int Zone { get; private set; }

        public int Address { get; private set; }

        public ImpZoneAddress(BRARINIA.ZENRELIA.Data.Units.AlarmPoint pAlarm)
            : base(pAlarm)
        {
            Zone = (int)pAlarm.Zone;
            Address = (int)pAlarm.Address;
        }

        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "ZONE")
            {
                Zone = int.Parse(strValue);
            }
            else if (strParam == "ADDRESS")
            {
                Address = int.Parse(strValue);
            }
            else
            {
                base.SetParam(strParam, strValue);
            }
        }
    }

    public int Number { get; private set; }

    public List<ImpZoneAddress> ZoneAddresses { get; private set; }

    public ImpAAFZone(BRARINIA.ZENRELIA.Data.Units.AlarmAcknowledgeFacilityControl pObject)
        : base(pObject)
    {
        ZoneAddresses = new List<ImpZoneAddress>();
        // -1 means no NUMBER parameter has set the number yet.
        Number = -1;
    }

    protected override void SetParam(string strParam, string strValue)
    {
        if (strParam == "NUMBER")
        {
            Number = int.Parse(strValue);
        }
        else
        {
            base.SetParam(strParam, strValue);
        }
    }

    protected override void AddChild(EBLG3Import pObject)
    {
        // Only zone address children are kept here; any other child goes to the base class.
        if (pObject is ImpZoneAddress)
        {
            ZoneAddresses.Add((ImpZoneAddress)pObject);
        }
        else
        {
            base.AddChild(pObject);
        }
    }
}
