using System;
using System.Net;
using System.Net.Sockets;

namespace BRARINIA.ZENRELIA.IO
{
    /// <summary>
    /// Class used to ping an address.
    /// </summary>
    public class Pinger
    {
        /// <summary>
        /// The value signalling a socket or packet error.
        /// </summary>
        const int SOCKET_ERROR = -1;

        /// <summary>
        /// The ICMP echo request type.
        /// </summary>
        const int ICMP_ECHO = 8;

        /// <summary>
        /// Represents the result of a ping operation.
        /// </summary>
        public class PingReply
        {
            /// <summary>
            /// The error has occured
            /// </summary>
            public enum eResult
            {
                /// <summary>
                /// Host not found
                /// </summary>
                HostNotFound,
                /// <summary>
                /// Error trying to make the ping packet
                /// </summary>
                ErrorMakingPacket,
                /// <summary>
                /// A socket error has occured
                /// </summary>
                SocketError,
                /// <summary>
                /// No reply received because of timeout or connection lost
                /// </summary>
                NoReply,
                /// <summary>
                /// Reply for both ways ok
                /// </summary>
                Ok
            }

            /// <summary>
            /// Gets or sets the host.
            /// </summary>
            /// <value>The host.</value>
            public string Host { get; set; }

            /// <summary>
            /// Returns a <see cref="System.String" /> that represents this instance.
            /// </summary>
            /// <returns>
            /// A <see cref="System.String" /> that represents this instance.
            /// </returns>
            public override string ToString()
            {
                switch ( Result )
                {
                    case eResult.NoReply:
                        return "No reply";
                    case eResult.ErrorMakingPacket:
                        return "Error creating packet";
                    case eResult.HostNotFound:
                        return "Host not found";
                    case eResult.SocketError:
                        return "Socket error";
                    case eResult.Ok:
                        return string.Format( "Reply from {0}: bytes={1} time={2}ms", Host, Bytes, MilliSeconds );
                    default:
                        // Should not be possible
                        return "Impossible error";
                }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="Pinger.PingReply"/> class.
            /// </summary>
            /// <param name="theResult">The result.</param>
            public PingReply( eResult theResult )
            {
                Result = theResult;
                MilliSeconds = 0;
                Bytes = 0;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="Pinger.PingReply"/> class.
            /// </summary>
            /// <param name="host">The host.</param>
            /// <param name="ms">The ms.</param>
            /// <param name="bytes">The bytes.</param>
            public PingReply( string host, int ms, int bytes )
            {
                Host = host;
                Result = eResult.Ok;
                MilliSeconds = ms;
                Bytes = bytes;
            }

            /// <summary>
            /// Gets or sets the result.
            /// </summary>
            /// <value>The result.</value>
            public PingReply.eResult Result { get; set; }
            /// <summary>
            /// Gets or sets the milli seconds.
            /// </summary>
            /// <value>The milli seconds.</value>
            public int MilliSeconds { get; set; }
            /// <summary>
            /// Gets or sets the number of bytes received.
            /// </summary>
            /// <value>The bytes.</value>
            public int Bytes { get; set; }
        }

        /// <summary>
        /// Tries to ping somewhere.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>A <see cref="Pinger.PingReply"/></returns>
        public static PingReply Ping( string host )
        {
            IPHostEntry iphe;
            int dwStart = 0, dwStop = 0;
            int iRC = 0;

            // Raw ICMP sockets usually require administrator rights on Windows; this constructor
            // throws if they are denied, and it runs before any reply can be returned.
            Socket socket = new Socket( AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp );

            // Resolve the host name.
            try
            {
                iphe = Dns.GetHostEntry( host );
            }
            catch ( System.Exception )
            {
                // Any resolution failure becomes HostNotFound; the socket opened above is not
                // closed on this path.
                return new PingReply( PingReply.eResult.HostNotFound );
            }
            // Only the first resolved IPv4 address is pinged, since the socket is IPv4.
            IPAddress remoteAddress = Array.Find( iphe.AddressList, a => a.AddressFamily == AddressFamily.InterNetwork );
            if ( remoteAddress == null )
            {
                socket.Close();
                return new PingReply( PingReply.eResult.HostNotFound );
            }
            EndPoint remoteEndPoint = new IPEndPoint( remoteAddress, 0 );

            // Create the local endpoint
            EndPoint localEndPoint = new IPEndPoint( IPAddress.Any, 0 );

            // Create the ICMP structure.
            IcmpPacket icmpPacket = new IcmpPacket() { Type = ICMP_ECHO, SubCode = 0, CheckSum = UInt16.Parse( "0" ), Identifier = UInt16.Parse( "45" ), SequenceNumber = UInt16.Parse( "0" ) };

            // The payload is 32 bytes, and the 8-byte header below brings the whole packet to 40
            // bytes.
            int PacketSize = 32;
            icmpPacket.Data = new byte[PacketSize];
            for ( int i = 0; i < PacketSize; i++ )
            {
                icmpPacket.Data[i] = (byte)35;
            }

            int PingPacketSize = PacketSize + 8;

            Byte[] icmpPkt = new byte[PingPacketSize];

            // Serialize the ICMP structures to the byte array.
            int Serial = 0;
            // This first pass runs with CheckSum set to 0, because the checksum has to be computed
            // over a packet whose checksum field is zero.
            Serial = Serialize( icmpPacket, icmpPkt, PingPacketSize, PacketSize );
            if ( Serial == SOCKET_ERROR )
            {
                return new PingReply( PingReply.eResult.ErrorMakingPacket );
            }
            // Calculate the CheckSum value first.
            // Converts each two bytes into unsigned and sums the whole ICMP packet.
            int dwUnsignedBytes = Convert.ToInt32( Math.Ceiling( Convert.ToDouble( Serial ) / 2 ) );
            UInt16[] icmpShorts = new UInt16[dwUnsignedBytes];
            int dwIndex = 0;
            for ( int i = 0; i < dwUnsignedBytes; i++ )
            {
                // Words are read in machine byte order; the ones-complement sum comes out the same
                // either way, so it matches the wire checksum.
                icmpShorts[i] = BitConverter.ToUInt16( icmpPkt, dwIndex );
                dwIndex += 2;
            }

            // Compute the checksum and fill in the ICMP header checksum field.
            UInt16 us = checksum( icmpShorts, dwUnsignedBytes );

            // The checksum is filled in before the second serialization below, so the buffer that
            // is sent carries it.
            icmpPacket.CheckSum = us;

            // call a serialization function that is “ping-safe” to fill the byte array with the
            //  completed ICMP packet.
            Byte[] sendbuf = new byte[PingPacketSize];

            // Serialize the ICMP structures to the byte array.
            Serial = Serialize( icmpPacket, sendbuf, PingPacketSize, PacketSize );
            if ( Serial == SOCKET_ERROR )
            {
                return new PingReply( PingReply.eResult.ErrorMakingPacket );
            }
            // Start timing.
            dwStart = System.Environment.TickCount;

            // Send the ICMP packet to the remote endpoint.
            try
            {
                iRC = socket.SendTo( sendbuf, PingPacketSize, SocketFlags.None, remoteEndPoint );
            }
            catch ( SocketException )
            {
                iRC = SOCKET_ERROR;
            }
            if ( iRC == SOCKET_ERROR )
            {
                socket.Close();
                return new PingReply( PingReply.eResult.SocketError );
            }

            // Wait for the echo response.
            Byte[] recvbuf = new byte[256];

            // One second per receive; a timeout raises SocketException, which is reported as
            // NoReply.
            socket.ReceiveTimeout = 1000;
            iRC = 0;
            do
            {
                try
                {
                    // Only an echo reply from the target with our identifier counts as the reply.
                    iRC = socket.ReceiveFrom( recvbuf, 256, SocketFlags.None, ref localEndPoint );
                }
                catch ( SocketException )
                {
                    iRC = SOCKET_ERROR;
                }

                if ( iRC == SOCKET_ERROR )
                {
                    socket.Close();
                    return new PingReply( PingReply.eResult.NoReply );
                }
                else
                    if ( iRC > 0 && IsEchoReply( recvbuf, iRC, sendbuf, localEndPoint, remoteEndPoint ) )
                    {
                        dwStop = System.Environment.TickCount;
                        socket.Close();
                        // The round trip is measured with TickCount, which has coarse resolution,
                        // so short trips can read as 0 ms.
                        return new PingReply( host, dwStop - dwStart, iRC );
                    }
            }
            while ( ( System.Environment.TickCount - dwStart ) <= 1000 ); // Wait 1000 ms for reply

            socket.Close();
            return new PingReply( PingReply.eResult.NoReply );
        }

        private static bool IsEchoReply( byte[] recvbuf, int length, byte[] sendbuf, EndPoint from, EndPoint target )
        {
            int offset = ( recvbuf[0] & 0x0F ) * 4;
            return offset + 8 <= length
                && ( (IPEndPoint)from ).Address.Equals( ( (IPEndPoint)target ).Address )
                && recvbuf[offset] == 0
                && recvbuf[offset + 4] == sendbuf[4]
                && recvbuf[offset + 5] == sendbuf[5];
        }

        /// <summary>
        /// Serializes the specified packet.
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <param name="Buffer">The buffer.</param>
        /// <param name="PacketSize">Size of the packet.</param>
        /// <param name="PingData">The ping data.</param>
        /// <returns></returns>
        static int Serialize( IcmpPacket packet, Byte[] Buffer, int PacketSize, int PingData )
        {
            int Pos = 0;
            byte[] tmp = new byte[1];
            tmp[0] = packet.Type;
            byte[] tmp1 = new byte[1];
            tmp1[0] = packet.SubCode;
            // Multi-byte fields come out in machine byte order (little-endian on Windows), so
            // Identifier 45 goes on the wire byte-swapped.
            byte[] tmp2 = BitConverter.GetBytes( packet.CheckSum );
            byte[] tmp3 = BitConverter.GetBytes( packet.Identifier );
            byte[] tmp4 = BitConverter.GetBytes( packet.SequenceNumber );

            Array.Copy( tmp, 0, Buffer, Pos, tmp.Length );
            Pos += tmp.Length;
            Array.Copy( tmp1, 0, Buffer, Pos, tmp1.Length );
            Pos += tmp1.Length;
            Array.Copy( tmp2, 0, Buffer, Pos, tmp2.Length );
            Pos += tmp2.Length;
            Array.Copy( tmp3, 0, Buffer, Pos, tmp3.Length );
            Pos += tmp3.Length;
            Array.Copy( tmp4, 0, Buffer, Pos, tmp4.Length );
            Pos += tmp4.Length;

            Array.Copy( packet.Data, 0, Buffer, Pos, PingData );

            Pos += PingData;

            // For the ping packet 1+1+2+2+2+32 is 40, matching PacketSize; any other total is
            // reported as an error.
            if ( Pos != PacketSize )
            {
                return SOCKET_ERROR;
            }

            return Pos;
        }

        /// <summary>
        /// Checksums the specified buffer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="size">The size.</param>
        /// <returns></returns>
        static private UInt16 checksum( UInt16[] buffer, int size )
        {
            int CheckSum = 0;
            int Index = 0;

            while ( size > 0 )
            {
                CheckSum += Convert.ToInt32( buffer[Index] );

                Index++;
                size--;
            }

            // Folding the carry twice keeps the sum in 16 bits; for example 0x1FFFE folds to
            // 0xFFFF before it is inverted.
            CheckSum = ( CheckSum >> 16 ) + ( CheckSum & 0xffff );

            CheckSum += (CheckSum >> 16);
            return (UInt16)(~CheckSum);
        }
    }

    /// <summary>
    /// An ICMP packet.
    /// </summary>
    class IcmpPacket
    {
        /// <summary>
        /// Fields appear in wire order; Serialize writes them in exactly this sequence.
        /// </summary>
        public Byte Type;
        public Byte SubCode;
        public UInt16 CheckSum;
        public UInt16 Identifier;
        public UInt16 SequenceNumber;
        public byte[] Data;
    }
}
