/*
 * Captures an alarm point for import. The constructor copies the zone, address, delay flag and
 * free text, plus the ids of two optional time channels. String parameters can later overwrite
 * each field, matched by exact upper-case key.
 */
using System;

namespace WELNETEC.Devices.EBL.G3Import;

public class ImpAlarmPoint : NameBase
{
    public int Zone { get; private set; }

    public int Address { get; private set; }

    public bool Dependent { get; private set; }

    public bool Delayed { get; private set; }

    public bool AlwaysAlertAnnounciation { get; private set; }

    public int AlertAnnounciationTimeChannel { get; private set; }

    public int BlockTimeChannel { get; private set; }

    public string Text { get; private set; }

    public ImpAlarmPoint(BRARINIA.ZENRELIA.Data.Units.AlarmPoint pAlarm)
        : base(pAlarm)
    {
        // Any failure while copying is rethrown with the zone and address in the message. A field
        // not yet assigned at that point shows as 0.
        try
        {
            Zone = (int)pAlarm.Zone;
            Address = (int)pAlarm.Address;
            Delayed = pAlarm.Delayed;
            // Derived from whether the time channel exists, not from a flag. For example, a
            // channel with id 3 gives true here and 3 below, while no channel gives false and -1.
            AlwaysAlertAnnounciation = pAlarm.AlertAnnunciationTimeChannel != null;
            Text = pAlarm.FreeText;
            AlertAnnounciationTimeChannel = -1;
            if (pAlarm.AlertAnnunciationTimeChannel != null)
            {
                AlertAnnounciationTimeChannel = (int)pAlarm.AlertAnnunciationTimeChannel.Id;
            }

            // -1 means there is no disable time channel.
            BlockTimeChannel = -1;
            if (pAlarm.DisableTimeChannel != null)
            {
                BlockTimeChannel = (int)pAlarm.DisableTimeChannel.Id;
            }
        }
        catch (Exception ex)
        {
            throw new Exception($"AlarmPoint:{Zone}-{Address} : {ex.Message}");
        }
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
        else if (strParam == "DEPENDENT")
        {
            // This is the only place Dependent is set; the constructor leaves it false.
            Dependent = bool.Parse(strValue);
        }
        else if (strParam == "DELAYED")
        {
            Delayed = bool.Parse(strValue);
        }
        else if (strParam == "ALWAYSALERTANNUNCIATION")
        {
            AlwaysAlertAnnounciation = bool.Parse(strValue);
        }
        else if (strParam == "ALERTANNUNCIATIONTIMECHANNEL")
        {
            // Values are parsed with no fallback, so a malformed number or boolean throws out of
            // SetParam.
            AlertAnnounciationTimeChannel = int.Parse(strValue);
        }
        else if (strParam == "BLOCKTIMECHANNEL")
        {
            BlockTimeChannel = int.Parse(strValue);
        }
        else if (strParam == "TEXT")
        {
            Text = strValue;
        }
        else
        {
            base.SetParam(strParam, strValue);
        }
    }
}
