/*
 * Wraps a TCP connection in a TLS client stream and exposes it through the ILowLevelPort
 * interface. Open connects to HostName and Port, builds an SslStream with custom certificate
 * callbacks and authenticates before any read or write, while Close releases both the stream and
 * the socket. Data is read either synchronously through ReadBuffer or in the background, where
 * GetNextEBLnetString polls a shared text buffer for CRLF-terminated lines and TryReadMore issues
 * a new asynchronous read when isReading shows none pending. The read callback decodes the bytes
 * as UTF-8 and appends them to that buffer under a lock, and several byte-level interface members
 * throw NotSupportedException or do nothing.
 */
using BRARINIA.ZENRELIA;
using BRARINIA.ZENRELIA.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace BRARINIA.ZENRELIA.IO
{
    public class SecureTCPIPPort : ILowLevelPort
    {
        /// <summary>
        /// The plain TCP connection, null before Open and after Close.
        /// </summary>
        private TcpClient _Client;
        /// <summary>
        /// TLS layer over the client's network stream; IsOpen depends solely on whether this is
        /// non-null, so Close clears it after closing.
        /// </summary>
        private SslStream _sslStream;
        public string HostName { get; set; }
        public string CertName { get; set; }
        public int Port { get; set; }

        /// <summary>
        /// Accumulates decoded text from background reads until GetNextEBLnetString removes
        /// complete lines; the builder itself is the lock object shared by the read callback and
        /// the consumer.
        /// </summary>
        private readonly StringBuilder EBLnetString = new StringBuilder();
        /// <summary>
        /// Terminator of one message, stripped from each returned line.
        /// </summary>
        private const string MSG_DELIMITER = "\r\n";

        /// <summary>
        /// Receives each background read, so one read delivers at most readBufferSize (4096) bytes.
        /// </summary>
        private readonly byte[] readBuffer = new byte[readBufferSize];
        /// <summary>
        /// Set while a BeginRead is pending and cleared in ReadCallback's finally block, so
        /// TryReadMore does not issue overlapping reads on the same stream.
        /// </summary>
        private bool isReading = false;
        private const int readBufferSize = 4096;

        public SecureTCPIPPort()
        {
        }

        /// <summary>
        /// Connect blocks until the TCP connection is made and throws if it fails; the handshake
        /// then throws if ServerValidationCallback rejects the server, so reaching the final return
        /// means the stream is authenticated, and true is the only value returned.
        /// </summary>
        public bool Open()
        {
            _Client = new TcpClient();
            _Client.Connect(HostName, Port);

            // The second argument true leaves the network stream open when the SslStream is
            // closed, which is why Close also closes the TcpClient; RequireEncryption refuses a
            // session without encryption.
            _sslStream = new SslStream(
                _Client.GetStream(),
                true,
                new RemoteCertificateValidationCallback(ServerValidationCallback),
                new LocalCertificateSelectionCallback(ClientCertificateSelectionCallback),
                EncryptionPolicy.RequireEncryption
                );
            ClientSideHandshake();

            // Logs the negotiated session properties; the remote certificate exists here because
            // validation accepts the server only when no policy errors were reported.
            Debug.WriteLine("Open", nameof(SecureTCPIPPort), nameof(Open));
            Debug.WriteLine($"       Encrypted:..............  {_sslStream.IsEncrypted}", nameof(SecureTCPIPPort), nameof(Open));
            Debug.WriteLine($"       IsAuthenticated:........  {_sslStream.IsAuthenticated}", nameof(SecureTCPIPPort), nameof(Open));
            Debug.WriteLine($"       IsSigned:...............  {_sslStream.IsSigned}", nameof(SecureTCPIPPort), nameof(Open));
            Debug.WriteLine($"       IsMutuallyAuthenticated:  {_sslStream.IsMutuallyAuthenticated}", nameof(SecureTCPIPPort), nameof(Open));
            Debug.WriteLine($"       CipherAlgorithm:........  {_sslStream.CipherAlgorithm}", nameof(SecureTCPIPPort), nameof(Open));
            Debug.WriteLine($"       HashAlgorithm:..........  {_sslStream.HashAlgorithm}", nameof(SecureTCPIPPort), nameof(Open));
            Debug.WriteLine($"       HashStrength:...........  {_sslStream.HashStrength}", nameof(SecureTCPIPPort), nameof(Open));
            Debug.WriteLine($"       IsServer:...............  {_sslStream.IsServer}", nameof(SecureTCPIPPort), nameof(Open));
            Debug.WriteLine($"       LocalCertificate:.......  {_sslStream.LocalCertificate}", nameof(SecureTCPIPPort), nameof(Open));
            Debug.WriteLine("       RemoteCertificate.Subject " + _sslStream.RemoteCertificate.Subject, nameof(SecureTCPIPPort), nameof(Open));
            Debug.WriteLine("       RemoteCertificate.Issuer  " + _sslStream.RemoteCertificate.Issuer, nameof(SecureTCPIPPort), nameof(Open));
            Debug.WriteLine($"       TransportContext:.......  {_sslStream.TransportContext}", nameof(SecureTCPIPPort), nameof(Open));
            return true;
        }

        /// <summary>
        /// Offers the first candidate in the supplied collection as the client certificate, or null
        /// when the collection is empty, in which case no client certificate is sent.
        /// </summary>
        public X509Certificate ClientCertificateSelectionCallback(object sender, string targetHost, X509CertificateCollection localCertificates, X509Certificate remoteCertificate, string[] acceptableIssuers)
        {
            Debug.WriteLine(nameof(ClientCertificateSelectionCallback), nameof(SecureTCPIPPort), nameof(ClientCertificateSelectionCallback));
            if (localCertificates.Count > 0)
                return localCertificates[0];
            else
                return null;
        }

        /// <summary>
        /// Accepts the server only when SslPolicyErrors is exactly None; chain errors also log
        /// every chain status entry. Because the value is a flag set, a combination such as a name
        /// mismatch together with chain errors matches no single case and falls to default, which
        /// also rejects. A false result makes AuthenticateAsClient throw.
        /// </summary>
        private bool
                ServerValidationCallback(object sender,
                                         X509Certificate certificate,
                                         X509Chain chain,
                                         SslPolicyErrors sslPolicyErrors)
        {
            switch (sslPolicyErrors)
            {
                case SslPolicyErrors.RemoteCertificateNameMismatch:
                    Debug.WriteLine("Server name mismatch. End communication ...", nameof(SecureTCPIPPort), nameof(ServerValidationCallback));
                    return false;
                case SslPolicyErrors.RemoteCertificateNotAvailable:
                    Debug.WriteLine("Server's certificate not available. End communication ...\n", nameof(SecureTCPIPPort), nameof(ServerValidationCallback));
                    return false; // end communication
                case SslPolicyErrors.RemoteCertificateChainErrors:
                    Debug.WriteLine("Server's certificate validation failed. End communication ...\n", nameof(SecureTCPIPPort), nameof(ServerValidationCallback));
                    foreach (X509ChainStatus chainStatus in chain.ChainStatus)
                    {
                        Debug.WriteLine($"chainStatus.Status: {chainStatus.Status}", nameof(SecureTCPIPPort), nameof(ServerValidationCallback));
                        Debug.WriteLine("chainStatus.StatusInformation: " + chainStatus.StatusInformation, nameof(SecureTCPIPPort), nameof(ServerValidationCallback));
                    }
                    return false;
                case SslPolicyErrors.None:
                    Debug.WriteLine("Server's authentication succeeded ...", nameof(SecureTCPIPPort), nameof(ServerValidationCallback));
                    Debug.WriteLine("ServerValidationCallback", nameof(SecureTCPIPPort), nameof(ServerValidationCallback));
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// HostName is the target host, so the server certificate's name must match it or the
        /// callback receives RemoteCertificateNameMismatch.
        /// </summary>
        private void ClientSideHandshake()
        {
            Debug.WriteLine("Start authentication ... ", nameof(SecureTCPIPPort), nameof(ClientSideHandshake));
            _sslStream.AuthenticateAsClient(HostName);
        }

        /// <summary>
        /// Searches the local machine's store by subject name, with true limiting results to
        /// certificates that pass validation; the store is closed in finally even if Find throws.
        /// </summary>
        private X509Certificate2Collection GetClientCertificates(string certName)
        {
            var certStore = new X509Store(StoreLocation.LocalMachine);
            try
            {
                certStore.Open(OpenFlags.ReadOnly);
                Debug.WriteLine(nameof(GetClientCertificates), nameof(SecureTCPIPPort), nameof(GetClientCertificates));
                return certStore.Certificates.Find(X509FindType.FindBySubjectName, certName, true);
            }
            finally
            {
                certStore.Close();
            }
        }

        /// <summary>
        /// Calling Close on a port that is not open, or calling it twice, does nothing because
        /// IsOpen is checked first.
        /// </summary>
        public void Close()
        {
            if (IsOpen)
            {
                _sslStream.Close();
                _sslStream = null;
                _Client.Close();
                _Client = null;
            }
        }

        public bool IsOpen
        {
            get { return _sslStream != null; }
        }

        /// <summary>
        /// Reads synchronously from the TLS stream, blocking until data arrives and returning 0 at
        /// end of stream; it does not draw from the text buffer filled by background reads.
        /// </summary>
        public uint ReadBuffer(byte[] Data, uint Max)
        {
            return (uint)_sslStream.Read(Data, 0, (int)Max);
        }

        public uint TimedOutRead(ref byte[] theData, uint theLength, uint theTimeOutInMilliSeconds)
        {
            throw new NotSupportedException();
        }

        public bool WriteByte(byte theByte)
        {
            throw new NotSupportedException();
        }

        public bool ReadByte(ref byte theByte)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reports raw bytes waiting on the socket, which are still encrypted TLS record bytes, so
        /// the count need not equal what ReadBuffer will return.
        /// </summary>
        public uint GetNumberOfBytesInRx()
        {
            if (_Client == null)
                return 0;
            return (uint)_Client.Available;
        }

        /// <summary>
        /// Writes go straight to the stream, so nothing is reported as queued.
        /// </summary>
        public uint GetNumberOfBytesInTx()
        {
            return 0;
        }

        public void PurgeRx()
        {
        }

        public void PurgeTx()
        {
        }

        /// <summary>
        /// The whole length is written synchronously and returned unchanged; theLength must not
        /// exceed theData's length or Write throws.
        /// </summary>
        public uint Write(byte[] theData, uint theLength)
        {
            _sslStream.Write(theData, 0, (int)theLength);
            return theLength;
        }

        public void Write(string s)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Starts one asynchronous read into readBuffer; the result is handled by ReadCallback,
        /// which may run on another thread.
        /// </summary>
        private void TryReadMore()
        {
            Debug.WriteLine("TryReadMore", nameof(SecureTCPIPPort), nameof(TryReadMore));
            // Check to see if we're already reading in a background thread, don't want to have multiple threads trying to read the port at the same time.
            if (isReading)
                return;

            isReading = true;
            Debug.WriteLine("Starting to read", nameof(SecureTCPIPPort), nameof(TryReadMore));
            _sslStream.BeginRead(readBuffer, 0, readBufferSize, new AsyncCallback(ReadCallback), _sslStream);
        }

        /// <summary>
        /// Completes the pending read and appends any bytes received; a count of zero means end of
        /// stream and adds nothing. Exceptions are discarded, and the finally block clears
        /// isReading so the next poll can issue a new read.
        /// </summary>
        private void ReadCallback(IAsyncResult ar)
        {
            try
            {
                Debug.WriteLine("ReadCallback", nameof(SecureTCPIPPort), nameof(ReadCallback));
                var bytesRead = _sslStream.EndRead(ar);
                if (bytesRead > 0)
                {
                    AddCharsToEBLnetString(bytesRead);
                }
            }
            catch
            {
            }
            finally
            {
                isReading = false;
            }
        }

        /// <summary>
        /// Decodes the first count bytes of readBuffer as UTF-8, sizing the char array with
        /// GetCharCount first, and appends them under the same lock that GetNextEBLnetString takes.
        /// </summary>
        private void AddCharsToEBLnetString(int count)
        {
            var decoder = Encoding.UTF8.GetDecoder();
            var chars = new char[decoder.GetCharCount(readBuffer, 0, count)];
            decoder.GetChars(readBuffer, 0, count, chars, 0);
            lock (EBLnetString)
            {
                EBLnetString.Append(chars);

                Debug.WriteLine(EBLnetString.ToString(), nameof(SecureTCPIPPort), nameof(AddCharsToEBLnetString));
            }
        }

        /// <summary>
        /// Gets the next EBLnet string from the background buffer.  If there is not a complete EBLnet string available in the buffer it will return null.
        /// </summary>
        public string GetNextEBLnetString()
        {
            // Example: with the buffer holding "AB\r\nCD", IndexOf finds the delimiter at 2, the
            // method returns "AB", and Remove(0, 4) leaves "CD" for a later call.
            string lineString = null;
            lock (EBLnetString)
            {
                // Convert the stringbuilder object to a String, then check to see if there's a delimiter in the string.
                var lineEndPosition = EBLnetString.ToString().IndexOf(MSG_DELIMITER);
                if (lineEndPosition > -1)
                {
                    // Line end was found, read the line from the beginning of the buffer to the end of the line.  Do not include the delimiter string in the line.
                    lineString = EBLnetString.ToString().Substring(0, lineEndPosition);
                    // Remove the line, and the delimiter from the beginning of the buffer.
                    EBLnetString.Remove(0, lineEndPosition + MSG_DELIMITER.Length);
                }
            }
            // Both paths call TryReadMore, so every poll keeps a background read going whether or
            // not a line was found; the first poll after Open is what starts background reading.
            if (lineString != null)
            {
                // Since we got a string, now is a good time to try to read more from the port.
                TryReadMore();
                // Return the string.
                return lineString;
            }

            TryReadMore();
            // Didn't find a delimiter in the string.  We haven't received a full EBLnet string yet.
            return null;
        }
    }
}
