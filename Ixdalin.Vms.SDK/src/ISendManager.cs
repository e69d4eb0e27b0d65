namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// Commands that send mails and short messages through the VMS.
  /// </summary>
  public interface ISendManager
  {
    /// <summary>
    /// Gets the default mail provider.
    /// </summary>
    MailProvider GetMailProviderByDefault();

    /// <summary>
    /// Gets the mail provider with the given id.
    /// </summary>
    MailProvider GetMailProviderById(Guid id);

    /// <summary>
    /// Gets the mail provider with the given name.
    /// </summary>
    MailProvider GetMailProviderByName(string name);

    /// <summary>
    /// Sends a mail through the default provider.
    /// </summary>
    bool Mail(string receivers, string subject, string message);

    /// <summary>
    /// Sends a mail through the given provider.
    /// </summary>
    bool Mail(MailProvider provider, string receivers, string subject, string message);

    /// <summary>
    /// Gets the default SMS provider.
    /// </summary>
    [Obsolete("The SMS feature has been removed.")]
    SmsProvider GetSmsProviderByDefault();

    /// <summary>
    /// Gets the SMS provider with the given id.
    /// </summary>
    [Obsolete("The SMS feature has been removed.")]
    SmsProvider GetSmsProviderById(Guid id);

    /// <summary>
    /// Gets the SMS provider with the given name.
    /// </summary>
    [Obsolete("The SMS feature has been removed.")]
    SmsProvider GetSmsProviderByName(string name);

    /// <summary>
    /// Sends a short message through the default provider.
    /// </summary>
    [Obsolete("The SMS feature has been removed.")]
    bool Sms(string numberReceiver, string message);

    /// <summary>
    /// Sends a short message through the given provider.
    /// </summary>
    [Obsolete("The SMS feature has been removed.")]
    bool Sms(SmsProvider provider, string numberReceiver, string message);
  }
}
