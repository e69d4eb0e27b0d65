using System;

namespace DataWriterReaderLib
{
    /// <summary>
    /// A chip reader/encoder, as a driver plugin (ChipDriverFactory) makes it: reader and card connection, card
    /// presence, an encoding context for the raw commands, and the reader's SAM.
    /// </summary>
    public interface IEncodingDevice
    {
        /// <summary>Device configuration; its Alias names the device ("SAM" for a SAM reader).</summary>
        EncodingDeviceConfig Config { get; set; }

        /// <summary>Session that owns the device (station session id), empty for local devices.</summary>
        string SessionId { get; }

        void Initialize();
        void Uninitialize();

        bool ConnectToReader();
        void DisconnectFromReader();

        /// <summary>Waits up to maxWait milliseconds for a card; true when one is present.</summary>
        bool WaitCardInsertion(int maxWait);

        /// <summary>Waits up to maxWait milliseconds for the card to leave; true when it is gone.</summary>
        bool WaitCardRemoval(int maxWait);

        bool ConnectToCard();
        void DisconnectFromCard();
        bool IsConnectedToCard();

        /// <summary>Context for raw commands to the connected card.</summary>
        EncodingContext CreateContext();

        /// <summary>Erases the card reached through the context; true when it is blank.</summary>
        bool Format(EncodingContext context);

        /// <summary>Card type to expect ("UNKNOWN" for any).</summary>
        void SetCardType(string cardType);

        /// <summary>SAM to use for the keys: slot, version and key of the template, and the SAM reader.</summary>
        void SetSAMDevice(int keySlot, int keyVersion, object key, IEncodingDevice samDevice);

        string GetDeviceName();
        string GetDeviceType();

        void DisplayMessage(string message);
        void NotifySuccess();
        void NotifyError();
    }
}
