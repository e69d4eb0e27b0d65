/*
 * Frames, authenticates and encrypts payloads exchanged with a peer over a lower protocol
 * connection, and runs a two-step handshake that agrees on client and server IDs before any
 * payload can go out. Outgoing data passes through the public Send, which puts 35 bytes of header
 * and trailer around the payload: a 16-byte block of random value, IDs and sequence number is
 * AES-encrypted and followed by an 8-byte code. Incoming bytes are queued in a fifo whose
 * MessageAvailable event drives receivedFifo_MessageAvailable, which checks the code, decrypts the
 * block, advances the handshake, screens sequence numbers and passes payloads upward. The
 * non-active ID fields hold a handshake in progress and the active ones the agreed pair.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

using System.Diagnostics.CodeAnalysis;
using Solrovia.Cryptography;
using Solrovia.Utilities;

namespace Solrovia.Emcs.ProtocolService.LinkLayer
{
    /// <summary>
    /// Serial Over IP connection implementation. This class sends and receives messages of 35 bytes length header plus the message length.
    /// The header is composed this way :
    /// Start of text <170 85 165 90> - 4 bytes
    /// Data length (not inluding the header) - 2 bytes
    /// Data - variable length
    /// Device ID - 4 bytes
    /// Hash type - 1 byte
    /// A random value - 4 bytes
    /// Client ID - 4 bytes
    /// Server ID - 4 bytes
    /// Local sequence number - 4 bytes
    /// Hashed authentification - 8 bytes
    /// </summary>
	public class SerialOverIPConnection<TSerialProtocolConfiguration>:ProtocolConnection
    {
        #region Private variables
        /// <summary>
        /// Count of recent remote sequence numbers kept for duplicate checks, and the largest gap
        /// behind the newest number that validSequenceNumber tolerates.
        /// </summary>
        private const int sequenceWindowSize = 10;

        /// <summary>
        /// Fixed bytes around the payload: start marker 4, length 2, device ID 4, hash type 1,
        /// encrypted block 16, authentication code 8, which adds up to 35.
        /// </summary>
        private const int messageHeaderLength = 35;

        /// <summary>
        /// Hash type byte values; any other value selects SHA-256 with a 256-bit key on both the
        /// send and receive paths.
        /// </summary>
        private const byte hashMD5 = 0;
        private const byte hashSHA1ExtendedTo128 = 1;

        private readonly SerialOverIPConfiguration<TSerialProtocolConfiguration> configuration;
        private SerialOverIPFifo receivedFifo;

        /// <summary>
        /// IDs of a handshake in progress: a client sets its client ID when it starts, and a server
        /// records the client's ID plus a fresh server ID when it answers an enquiry.
        /// </summary>
        private uint nonActiveClientID;
        private uint nonActiveServerID;
        private uint nonActiveDeviceID;
        private byte nonActiveHashType;

        /// <summary>
        /// The agreed pair used by the public Send; zero in either ID means no handshake has
        /// completed, and Send then fails.
        /// </summary>
        private uint activeClientID;
        private uint activeServerID;
        private uint activeDeviceID;
        private byte activeHashType;

        /// <summary>
        /// Starts at a random value in the constructor and rises by one each time a frame is built.
        /// </summary>
        private uint localSequenceNumber;
        /// <summary>
        /// Newest sequence number accepted from the peer; zero after a handshake reset means the
        /// next valid number becomes the starting point.
        /// </summary>
        private uint remoteSequenceNumber;

        private RandomNumberGenerator random;
        /// <summary>
        /// Saved by Connected and passed to base.Connected only once the handshake completes.
        /// </summary>
        private ConnectData connectData;
        private readonly bool isServer;
        private bool isConnected;

        /// <summary>
        /// Record of recently accepted remote numbers, zero marking a free slot; replaced with a
        /// zeroed array on each new handshake.
        /// </summary>
        private uint[] previousSequenceNumbers = new uint[sequenceWindowSize];

        /// <summary>
        /// Keep-alive payload; an empty payload is treated the same way in every check that uses
        /// this.
        /// </summary>
        private readonly byte[] iAmAliveMessage = new byte[] { 0x3C, 0x23, 0x25, 0x3E };
        private readonly byte[] startOfText = new byte[] { 0xAA, 0x55, 0xA5, 0x5A };
        #endregion

        #region SerialOverIPConnection


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="lowerLayerConnection">The lower layer connection.</param>
        /// <param name="configuration">The configuration.</param>
        /// <param name="counters">Perfomance counters.</param>
        /// <param name="isServer">True if this is a server connection.</param>
        public SerialOverIPConnection(IProtocolConnection lowerLayerConnection, SerialOverIPConfiguration<TSerialProtocolConfiguration> configuration, IPortPerformanceCounters counters, bool isServer):base(lowerLayerConnection,counters)
        {
            if(lowerLayerConnection == null)
                throw new ArgumentNullException("lowerLayerConnection");
            if(counters == null)
                throw new ArgumentNullException("counters");
            if (configuration == null)
                throw new ArgumentNullException("configuration");

            // Upper layers are held off until a completed handshake sets IsClearToSend.
            IsClearToSend = false;
            this.configuration = configuration;
            this.isServer = isServer;
            random = RandomNumberGenerator.Create();
            // The range 1 to 0x0FFFFFFE keeps the number away from zero, which validSequenceNumber
            // refuses.
            localSequenceNumber = (uint)NextRandom(1,0x0FFFFFFF);
            receivedFifo = new SerialOverIPFifo(1000);
            // Every message the fifo yields comes back through receivedFifo_MessageAvailable.
            receivedFifo.MessageAvailable += receivedFifo_MessageAvailable;
        }

        /// <summary>
        /// Adds minValue to a cryptographic 32-bit value taken modulo the span, so results lie in
        /// [minValue, maxValue); e.g. a random 0x10000005 with (1, 0x0FFFFFFF) gives 1 + 7 = 8.
        /// maxValue must exceed minValue or the modulo divides by zero.
        /// </summary>
        private int NextRandom(int minValue, int maxValue)
        {
            var bytes = new byte[4];
            random.GetBytes(bytes);
            return minValue + (int)(BitConverter.ToUInt32(bytes, 0) % (uint)(maxValue - minValue));
        }

		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
		protected string GetPassphrase(uint deviceId)
		{
			if (configuration.ConnectionId == deviceId)
			{
				string pp = configuration.Passphrase;

				if (!String.IsNullOrEmpty(pp))
				{
					if (BasicEncrypt.IsEncryptedString(pp))
					{
						var encrypt = new BasicEncrypt();
						pp = encrypt.Decrypt(pp);
					}
				}

				return pp;
			}
			else
				return null;
		}

        /// <summary>
        /// Handles one complete frame: reads the length and device ID, derives a key from the
        /// passphrase, checks the 8-byte code, decrypts the 16-byte block, then either advances the
        /// handshake or hands the payload upward. Any failed check returns without a reply or state
        /// change.
        /// </summary>
        private void receivedFifo_MessageAvailable(object sender, MessageAvailableEventArgs e)
        {
			// Reverse the received data length
			var messageBuffer = e.GetMessage();
			// The length is big-endian on the wire; it is flipped for BitConverter and flipped
			// back because the hash below must cover these bytes as received.
			Array.Reverse(messageBuffer, 4, 2);
			var dataLength = (ushort)(BitConverter.ToUInt16(messageBuffer, 4));
			Array.Reverse(messageBuffer, 4, 2);

			uint deviceId;
			// Offset of the trailer after the 4-byte marker, 2-byte length and payload; e.g. a
			// 4-byte payload puts the device ID at 10, the hash type at 14, the encrypted block at
			// 15 to 30 and the code at 31 to 38.
			int deviceIdPos = dataLength + 6;
			byte authenticationHashType;
			byte[] sharedSecret = null;
			byte[] ivValue = null;
			byte[] hashAuthenticationValue;
			byte[] messageAuthenticationCode = new byte[16];
			string password;

			// Determines the encryption key length
			var keyLength = 256;

			Array.Reverse(messageBuffer, deviceIdPos, 4);
			deviceId = BitConverter.ToUInt32(messageBuffer, deviceIdPos);
			Array.Reverse(messageBuffer, deviceIdPos, 4);

			password = GetPassphrase(deviceId);

			if (password == null)
				return;

			authenticationHashType = messageBuffer[deviceIdPos + 4];

			// Each case hashes bytes 0 through the hash type byte, e.g. 15 bytes for a 4-byte
			// payload, into hashAuthenticationValue, whose first 16 bytes serve as the mask XORed
			// with the block, and hashes the UTF-16 passphrase into sharedSecret.
			switch (authenticationHashType)
			{
				case hashMD5:
					keyLength = 128;
					using (var md5 = CryptoConfiguration.CreateHashAlgorithm("MD5"))
					{
						hashAuthenticationValue = md5.ComputeHash(messageBuffer, 0, 6 + dataLength + 4 + 1);
						var unicodeEncoding = new UnicodeEncoding();
						sharedSecret = md5.ComputeHash(unicodeEncoding.GetBytes(password));
					}
					break;
				case hashSHA1ExtendedTo128:
					keyLength = 128;
					using (var sha1 = CryptoConfiguration.CreateHashAlgorithm("SHA1"))
					{
						hashAuthenticationValue = sha1.ComputeHash(messageBuffer, 0, 6 + dataLength + 4 + 1);
						var unicodeEncoding = new UnicodeEncoding();
						sharedSecret = sha1.ComputeHash(unicodeEncoding.GetBytes(password));

						// SHA-1 yields 20 bytes, so bytes 16 to 19 are folded into bytes 0 to 3 of
						// both hashes, giving a 16-byte mask and a 128-bit key.
						for (int i = 0; i < 4; i++)
						{
							hashAuthenticationValue[i] = (byte)(hashAuthenticationValue[i] ^ hashAuthenticationValue[16 + i]);
							sharedSecret[i] = (byte)(sharedSecret[i] ^ sharedSecret[16 + i]);
						}
						break;
					}
				default:
					using (var sha256 = CryptoConfiguration.CreateHashAlgorithm("SHA256"))
					{
						hashAuthenticationValue = sha256.ComputeHash(messageBuffer, 0, 6 + dataLength + 4 + 1);
						var unicodeEncoding = new UnicodeEncoding();
						sharedSecret = sha256.ComputeHash(unicodeEncoding.GetBytes(password));
						// Only the mask is folded down to 16 bytes; sharedSecret keeps all 32
						// bytes for the 256-bit key.
						for (int i = 0; i < 16; i++)
							hashAuthenticationValue[i] = (byte)(hashAuthenticationValue[i] ^ hashAuthenticationValue[16 + i]);

						break;
					}
			}

			// ivValue becomes the AES key below: the first 16 bytes of sharedSecret for the
			// 128-bit cases, a copy of all 32 for SHA-256.
			if (keyLength == 128)
			{
				ivValue = new byte[16];
				Buffer.BlockCopy(sharedSecret, 0, ivValue, 0, 16);
			}
			else
			{
				ivValue = sharedSecret.Clone() as byte[];
			}

			// Recomputes the code the way Send made it: encrypted block XOR mask, encrypted again,
			// then each of the first 8 bytes XORed with the byte 8 places later.
			for (int x = 0; x < 16; x++)
				messageAuthenticationCode[x] = (byte)(messageBuffer[x + deviceIdPos + 5] ^ hashAuthenticationValue[x]);

			using (var aesAlgorithm = CryptoConfiguration.CreateSymmetricAlgorithm("AES"))
			{
				aesAlgorithm.KeySize = keyLength;
				aesAlgorithm.Key = ivValue;
				aesAlgorithm.Mode = CipherMode.ECB;
				aesAlgorithm.Padding = PaddingMode.None;
				using (var encryptor = aesAlgorithm.CreateEncryptor())
				using (var decryptor = aesAlgorithm.CreateDecryptor())
				{
					encryptor.TransformBlock(messageAuthenticationCode, 0, 16, messageAuthenticationCode, 0);
					for (int x = 0; x < 8; x++)
					{
						messageAuthenticationCode[x] = (byte)(messageAuthenticationCode[x] ^ messageAuthenticationCode[x + 8]);
						// A mismatch in any byte drops the frame before anything is decrypted or
						// any state changes.
						if (messageAuthenticationCode[x] != messageBuffer[x + deviceIdPos + 21])
						{
							return;
						}
					}

					// Undoes Send's step: decrypt in place, then XOR with the mask to recover the
					// random value, client ID, server ID and sequence number.
					decryptor.TransformBlock(messageBuffer, deviceIdPos + 5, 16, messageBuffer, deviceIdPos + 5);
					for (int x = 0; x < 16; x++)
						messageBuffer[x + deviceIdPos + 5] ^= hashAuthenticationValue[x];

					// The three fields are big-endian; the random value at offset +5 is never
					// read.
					Array.Reverse(messageBuffer, deviceIdPos + 9, 4);
					Array.Reverse(messageBuffer, deviceIdPos + 13, 4);
					Array.Reverse(messageBuffer, deviceIdPos + 17, 4);

					var clientId = BitConverter.ToUInt32(messageBuffer, deviceIdPos + 9);
					var serverId = BitConverter.ToUInt32(messageBuffer, deviceIdPos + 13);
					var sequenceNumber = BitConverter.ToUInt32(messageBuffer, deviceIdPos + 17);

					var data = new byte[dataLength];
					Buffer.BlockCopy(messageBuffer, 6, data, 0, dataLength);

					// A server ID of zero marks a client's enquiry; a server answers an empty or
					// keep-alive enquiry by recording it as the non-active pair and replying with
					// a fresh server ID, and ignores an enquiry carrying other data.
					if (serverId == 0 && isServer)
					{
						// Client is sending an enquiry
						if ((dataLength == 0) || ((dataLength == iAmAliveMessage.Length) && data.AreContentsEqual(iAmAliveMessage)))
						{
							nonActiveClientID = clientId;
							nonActiveServerID = (uint)NextRandom(1, 0x0FFFFFFF);
							nonActiveDeviceID = deviceId;
							nonActiveHashType = authenticationHashType;
							Send(nonActiveClientID, nonActiveServerID, nonActiveDeviceID, nonActiveHashType, iAmAliveMessage, false);
						}
					}
					else
					{
						// This is the 2nd part of the connection
						if ((nonActiveClientID == clientId) && (nonActiveServerID == serverId) && !((activeClientID == clientId) && (activeServerID == serverId)))
						{

							activeClientID = clientId;
							activeServerID = serverId;
							activeDeviceID = deviceId;
							activeHashType = authenticationHashType;
							remoteSequenceNumber = 0;
							previousSequenceNumbers = new uint[sequenceWindowSize];
							if (!isConnected)
							{
								isConnected = true;
								base.Connected(connectData);
								IsClearToSend = true;
							}
						}

						// This is special case for replaying a connection
						else if ((nonActiveClientID == clientId) && !isServer && !((activeClientID == clientId) && (activeServerID == serverId)))
						{
							nonActiveServerID = serverId;
							activeClientID = clientId;
							activeServerID = serverId;
							activeDeviceID = deviceId;
							activeHashType = authenticationHashType;
							remoteSequenceNumber = 0;
							previousSequenceNumbers = new uint[sequenceWindowSize];
							if (!isConnected)
							{
								isConnected = true;
								base.Connected(connectData);
								IsClearToSend = true;
							}
						}

						else if (!((activeClientID == clientId) && (activeServerID == serverId)) || !validSequenceNumber(sequenceNumber))
							return;

						// Only the server echoes keep-alives, so a client's keep-alive gets one
						// answer and the answer goes no further; any other payload goes to the
						// base class.
						if ((dataLength == 0) || ((dataLength == iAmAliveMessage.Length) && (data.AreContentsEqual(iAmAliveMessage))))
						{
							if (isServer)
							{
								Send(clientId, serverId, deviceId, authenticationHashType, iAmAliveMessage, false);
							}
						}
						else
							base.ReceiveData(new ProtocolMessage(data), false);
					}
				}
			}
		}

		/// <summary>
		/// Builds one frame: marker, big-endian length, payload, device ID, hash type, then a
		/// 16-byte block of random value, client ID, server ID and sequence number that is masked
		/// and AES-encrypted, then an 8-byte code. Returns Failed without sending when the device
		/// ID has no passphrase, though the sequence number has already been used by then.
		/// </summary>
		private SendResult Send(uint clientID, uint serverID, uint deviceID, byte hashType, byte[] message, bool morePending)
		{
			int totalBufferLength;
			byte[] messageBuffer;
			int messageIndex = 0;
			byte[] messageByteArray;

			totalBufferLength = message.Length + messageHeaderLength;
			messageBuffer = new byte[totalBufferLength];
			Buffer.BlockCopy(startOfText, messageIndex, messageBuffer, messageIndex, startOfText.Length);
			messageIndex += startOfText.Length;

			// Keeps the low two bytes of the length in big-endian order, e.g. 4 gives 00 04; for a
			// payload above 65535 bytes only those two bytes are written.
			messageByteArray = BitConverter.GetBytes(message.Length);
			Array.Reverse(messageByteArray);
			Buffer.BlockCopy(messageByteArray, 2, messageBuffer, messageIndex, 2);
			messageIndex += 2;

			Buffer.BlockCopy(message, 0, messageBuffer, messageIndex, message.Length);
			messageIndex += message.Length;

			messageByteArray = BitConverter.GetBytes(deviceID);
			Array.Reverse(messageByteArray);
			Buffer.BlockCopy(messageByteArray, 0, messageBuffer, messageIndex, messageByteArray.Length);
			messageIndex += messageByteArray.Length;

			messageBuffer[messageIndex] = hashType;
			messageIndex++;

			// Written in native byte order, unlike the other fields; it only varies the encrypted
			// block and is never read back.
			messageByteArray = BitConverter.GetBytes(NextRandom(0, int.MaxValue));
			Buffer.BlockCopy(messageByteArray, 0, messageBuffer, messageIndex, messageByteArray.Length);
			messageIndex += messageByteArray.Length;

			messageByteArray = BitConverter.GetBytes(clientID);
			Array.Reverse(messageByteArray);
			Buffer.BlockCopy(messageByteArray, 0, messageBuffer, messageIndex, messageByteArray.Length);
			messageIndex += messageByteArray.Length;

			messageByteArray = BitConverter.GetBytes(serverID);
			Array.Reverse(messageByteArray);
			Buffer.BlockCopy(messageByteArray, 0, messageBuffer, messageIndex, messageByteArray.Length);
			messageIndex += messageByteArray.Length;

			messageByteArray = BitConverter.GetBytes(localSequenceNumber);
			localSequenceNumber++;
			Array.Reverse(messageByteArray);
			Buffer.BlockCopy(messageByteArray, 0, messageBuffer, messageIndex, messageByteArray.Length);
			messageIndex += messageByteArray.Length;

			byte[] sharedSecret = null;
			byte[] hashAuthenticationValue;
			byte[] ivValue = null;
			byte[] messageAuthenticationCode = new byte[16];
			int keyLength = 256;
			// Matches deviceIdPos on receive: device ID here, hash type at +4, block at +5, code
			// at +21.
			int authenticationOffset = message.Length + 6;
			string password = GetPassphrase(deviceID);

			if (password == null)
				return SendResult.Failed;

			// Must derive the mask and key exactly as the switch in receivedFifo_MessageAvailable
			// does, or the peer's code check fails.
			switch (hashType)
			{
				case hashMD5:
					keyLength = 128;
					using (var hashAlgorithm = CryptoConfiguration.CreateHashAlgorithm("MD5"))
					{
						hashAuthenticationValue = hashAlgorithm.ComputeHash(messageBuffer, 0, 6 + message.Length + 4 + 1);
						var unicodeEncoding = new UnicodeEncoding();
						sharedSecret = hashAlgorithm.ComputeHash(unicodeEncoding.GetBytes(password));
					}
					break;
				case hashSHA1ExtendedTo128:
					keyLength = 128;
					using (var hashAlgorithm = CryptoConfiguration.CreateHashAlgorithm("SHA1"))
					{
						hashAuthenticationValue = hashAlgorithm.ComputeHash(messageBuffer, 0, 6 + message.Length + 4 + 1);
						var unicodeEncoding = new UnicodeEncoding();
						sharedSecret = hashAlgorithm.ComputeHash(unicodeEncoding.GetBytes(password));

						for (int x = 0; x < 4; x++)
						{
							hashAuthenticationValue[x] = (byte)(hashAuthenticationValue[x] ^ hashAuthenticationValue[16 + x]);
							sharedSecret[x] = (byte)(sharedSecret[x] ^ sharedSecret[16 + x]);
						}
						break;
					}
				default:
					using (var hashAlgorithm = CryptoConfiguration.CreateHashAlgorithm("SHA256"))
					{
						hashAuthenticationValue = hashAlgorithm.ComputeHash(messageBuffer, 0, 6 + message.Length + 4 + 1);
						var unicodeEncoding = new UnicodeEncoding();
						sharedSecret = hashAlgorithm.ComputeHash(unicodeEncoding.GetBytes(password));

						for (int x = 0; x < 16; x++)
							hashAuthenticationValue[x] = (byte)(hashAuthenticationValue[x] ^ hashAuthenticationValue[16 + x]);
						break;
					}
			}

			if (keyLength == 128)
			{
				ivValue = new byte[16];
				Buffer.BlockCopy(sharedSecret, 0, ivValue, 0, 16);
			}
			else
			{
				ivValue = sharedSecret.Clone() as byte[];
			}

			using (var aesAlgorithm = CryptoConfiguration.CreateSymmetricAlgorithm("AES"))
			{
				aesAlgorithm.KeySize = keyLength;
				aesAlgorithm.Key = ivValue;
				aesAlgorithm.Mode = CipherMode.ECB;
				aesAlgorithm.Padding = PaddingMode.None;

				using (var encryptor = aesAlgorithm.CreateEncryptor())
				{
					// Masks the block and then encrypts it in place as one ECB block.
					for (int x = 0; x < 16; x++)
						messageBuffer[x + authenticationOffset + 5] ^= hashAuthenticationValue[x];

					encryptor.TransformBlock(messageBuffer, authenticationOffset + 5, 16, messageBuffer, authenticationOffset + 5);

					// The code is derived from the ciphertext, which is what the receiver checks
					// before it decrypts.
					for (int x = 0; x < 16; x++)
						messageAuthenticationCode[x] = (byte)(messageBuffer[x + authenticationOffset + 5] ^ hashAuthenticationValue[x]);
					encryptor.TransformBlock(messageAuthenticationCode, 0, 16, messageAuthenticationCode, 0);
					for (int x = 0; x < 8; x++)
					{
						messageAuthenticationCode[x] = (byte)(messageAuthenticationCode[x] ^ messageAuthenticationCode[x + 8]);
						messageBuffer[x + authenticationOffset + 21] = messageAuthenticationCode[x];
					}

					// The whole frame goes to the lower layer as one message.
					return base.Send(new ProtocolMessage(messageBuffer), morePending);
				}
			}
		}

        /// <summary>
        /// Validate incoming sequence numbers.
        /// </summary>
        private bool validSequenceNumber(uint sequenceNumber)
        {
            // Zero, the current newest number and a missing window are refused outright, so an
            // exact repeat of the newest frame is dropped.
            if ((sequenceNumber == 0) || (sequenceNumber == remoteSequenceNumber) || (previousSequenceNumbers == null))
                return false;

            // The first number after a handshake reset becomes the baseline; it then counts as not
            // newer but with a gap of 0, so it is accepted and stored.
            if (remoteSequenceNumber == 0)
                remoteSequenceNumber = sequenceNumber;

            // Half-range comparison that allows for wraparound: with newest 0xFFFFFFFE and
            // incoming 2 the backward gap is 0xFFFFFFFC, above half the range, so 2 counts as
            // newer.
            bool isSequenceNewer = false;
            if (sequenceNumber > remoteSequenceNumber)
                isSequenceNewer = ((sequenceNumber - remoteSequenceNumber) < 0x80000000);
            else
                isSequenceNewer = ((remoteSequenceNumber - sequenceNumber) > 0x80000000);

            if (isSequenceNewer)
            {
                remoteSequenceNumber = sequenceNumber;
            }
            else
            {
                // Older numbers pass only within the window: newest 103 allows 94 to 102, while 93
                // (gap 10) is refused. When the incoming value lies above the newest only by
                // wrapping, the complement of the forward gap is used, e.g. newest 2 and incoming
                // 0xFFFFFFFF give 2.
                uint difference = 0;
                if (remoteSequenceNumber >= sequenceNumber)
                    difference = remoteSequenceNumber - sequenceNumber;
                else
                    difference = ~(sequenceNumber - remoteSequenceNumber);

                if (difference >= sequenceWindowSize)
                    return false;
            }

            // One pass over all slots notes the first free slot, detects whether the number was
            // already seen, and frees every slot 10 or more behind the newest so that old entries
            // make room.
            bool notPrevious = true;
            uint choke = 0;
            int count = sequenceWindowSize;
            uint firstEmptySpot = UInt32.MaxValue;

            while (count-- > 0)
            {
                if (previousSequenceNumbers[choke] == 0)
                {
                    if (firstEmptySpot == UInt32.MaxValue)
                        firstEmptySpot = choke;
                }
                else
                {
                    if (notPrevious)
                        notPrevious = !(previousSequenceNumbers[choke] == sequenceNumber);
                }

                uint difference = 0;
                if (remoteSequenceNumber >= previousSequenceNumbers[choke])
                    difference = remoteSequenceNumber - previousSequenceNumbers[choke];
                else
                    difference = ~(previousSequenceNumbers[choke] - remoteSequenceNumber);

                if (difference >= sequenceWindowSize)
                {
                    previousSequenceNumbers[choke] = 0;
                    if (firstEmptySpot == UInt32.MaxValue)
                        firstEmptySpot = choke;
                }

                choke++;
            }

            // An accepted number fills the first free slot; if no slot is free it is accepted
            // without being recorded.
            if (isSequenceNewer || notPrevious)
            {
                if (firstEmptySpot != UInt32.MaxValue)
                    previousSequenceNumbers[firstEmptySpot] = sequenceNumber;
            }

            // A newer number is accepted even if recorded before; an older one only if it is not
            // recorded.
            return (isSequenceNewer || notPrevious);
        }
        #endregion

        #region ProtocolConnection

        /// <summary>
        /// Reports this layer's handshake state, not the lower connection's state.
        /// </summary>
        public override ConnectionState ConnectionStatus
        {
            get
            {
                if (isConnected)
                    return ConnectionState.Connected;
                else
                    return ConnectionState.Disconnected;
            }
        }

        public override bool Connect()
        {
            // Read before base.Connect so the enquiry goes out only when the lower link comes up
            // through this call, and only on the client side.
            var connectedState = (base.ConnectionStatus == ConnectionState.Connected);
            var result = base.Connect();
            if (result)
            {
                if (!connectedState && !isServer)
				{
					nonActiveClientID = (uint)NextRandom(1, 0x0FFFFFFF);
					// Client enquiry with a fresh client ID, server ID 0, the configured
					// connection ID as device ID and MD5; the server reuses that hash type in its
					// reply.
					Send(nonActiveClientID, 0, (uint)configuration.ConnectionId, hashMD5, iAmAliveMessage, false);
				}
            }

            // The reply arrives later through the fifo, so until it has been processed this
            // returns false even when the lower link is up.
            if (ConnectionStatus == ConnectionState.Connected)
                return true;
            else
                return false;
        }

        public override void Connected(ConnectData data)
        {
            // Each connect notification from below starts a fresh client enquiry, replacing any
            // client ID chosen in Connect.
            if (!isServer)
            {
                nonActiveClientID = (uint)NextRandom(1, 0x0FFFFFFF);
				Send(nonActiveClientID, 0, (uint)configuration.ConnectionId, hashMD5, iAmAliveMessage, false);
            }
			// Held until the handshake completes in receivedFifo_MessageAvailable, which passes it
			// to base.Connected.
			connectData = data;
        }

        public override SendResult Send(IProtocolMessage message, bool moreDataPending)
        {
            // No payload can go out until a completed handshake has set both active IDs.
            if ((activeClientID == 0) || (activeServerID == 0))
            {
                return SendResult.Failed;
            }

            var messageData = message.GetByteData();
            if (messageData != null && Counters != null)
            {
                // Counts payload bytes before the 35 bytes of framing are added.
                Counters.IncrementCounter("BytesSent", messageData.Length);
            }
            return Send(activeClientID, activeServerID, activeDeviceID, activeHashType, messageData, moreDataPending);
        }

        public override bool ReceiveData(IProtocolMessage message, bool morePending)
        {
            // Raw bytes from below are counted and handed to the fifo, and complete messages
            // return through MessageAvailable; the method reports true whether or not a message is
            // complete.
            var messageData = message.GetByteData();
            if (messageData != null && Counters != null)
            {
                Counters.IncrementCounter("BytesReceived", messageData.Length);
                receivedFifo.Enqueue(messageData, 0, messageData.Length);
            }

            return true;
        }

        public override void ClearToSend()
        {
            // Clear-to-send from below is passed on only after the handshake.
            if (isConnected)
                base.ClearToSend();
        }
        #endregion
    }
}
