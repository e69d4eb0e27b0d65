/*
 * Adds alarm text on top of the base message handling. After the base HandleMessage, a text from
 * the free-text handler for the alarm's zone and address is used if one exists. Otherwise the text
 * carried by a fire message with text is used.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.G3.Types;

namespace BRARINIA.ZENRELIA.G3.Deviation
{
  public class FireAlarmCollection : Collection<IAlarm>
  {
    #region CONSTRUCTORS // -------------------------------------------------

    public FireAlarmCollection()
      : base() { }

    public FireAlarmCollection(string system, ushort[] insertMessages, ushort[] removeMessages, ushort[] clearMessages)
      : base(system, insertMessages, removeMessages, clearMessages) { }
    #endregion

    public IAlarm HandleMessage(IMessage M, FreeTextHandler free_text_handler)
    {
      IAlarm res = base.HandleMessage(M);

      IAlarmPointTextMessage alarm_text_message = M as IAlarmPointTextMessage;

      if(alarm_text_message != null  
        && free_text_handler.TextExist(eFreeTextType.AlarmText, alarm_text_message.Zone, alarm_text_message.Address))
      {
        // The handler's text is written to the message first, and the message's FreeText is then
        // copied to the result, so this order matters.
        alarm_text_message.Text = free_text_handler.GetTextData(eFreeTextType.AlarmText, alarm_text_message.Zone, alarm_text_message.Address);
        res.Text = alarm_text_message.FreeText;
      }
      else
      {
        AlarmPointWithTextFireMessage fire_alarm_with_text = M as AlarmPointWithTextFireMessage;
        if(fire_alarm_with_text != null)
          res.Text = fire_alarm_with_text.Text;
      }

      return res;
    }
  }
}
