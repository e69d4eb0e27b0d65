/*
 * Wraps a TCP socket as a byte-level port behind ILowLevelPort, and defines an exception that
 * formats failures by numeric code. Open resolves the host, connects and sets the open flag that
 * Close, WriteByte and ReadByte check, while Write, ReadBuffer and TimedOutRead use the socket
 * directly. Most socket errors are rethrown as TCPIPEBLTalkPortException carrying a code, this
 * port and the stored OS code. WriteByte and ReadByte build on Write and ReadBuffer, and
 * GetNextEBLnetString feeds the bytes the socket holds to a per-port string buffer.
 */
using System;
using System.ComponentModel;

namespace BRARINIA.ZENRELIA.IO;

[Serializable]
public class TCPIPEBLTalkPortException : ApplicationException
{
    /// <summary>
    /// Codes 0 to 7 select a Message template; any other value yields the unknown-error text.
    /// </summary>
    public const int OpenFailed = 0;
    public const int CloseFailed = 1;
    public const int IllegalOperationOnClosedPort = 2;
    public const int WriteByteFailed = 3;
    public const int ReadByteFailed = 4;
    public const int WriteFailed = 5;
    public const int ReadFailed = 6;
    public const int AlreadyOpen = 7;
    protected TCPIPEBLTalkPort Port { get; }

    protected int Code { get; }

    protected uint OSCode { get; }

    public TCPIPEBLTalkPortException(TCPIPEBLTalkPort port, int code, uint oscode)
    {
        Port = port;
        Code = code;
        OSCode = oscode;
    }

    /// <summary>
    /// Host and Port are read when Message is read, not when the exception was raised, so the text
    /// shows the port's settings at that moment.
    /// </summary>
    public override string Message => Code switch
    {
        OpenFailed => $"Failed to open TCPIP {Port.Host}:{Port.Port}. (OSCode {OSCode})",
        CloseFailed => $"Failed to close TCPIP {Port.Host}:{Port.Port}. (OSCode {OSCode})",
        IllegalOperationOnClosedPort => $"TCPIP {Port.Host}:{Port.Port} is not open. (OSCode {OSCode})",
        WriteByteFailed => $"Failed to write one byte to TCPIP {Port.Host}:{Port.Port}. (OSCode {OSCode})",
        ReadByteFailed => $"Failed to read one byte from TCPIP {Port.Host}:{Port.Port}. (OSCode {OSCode})",
        WriteFailed => $"Failed to write to TCPIP {Port.Host}:{Port.Port}. (OSCode {OSCode})",
        ReadFailed => $"Failed to read from TCPIP {Port.Host}:{Port.Port}. (OSCode {OSCode})",
        AlreadyOpen => $"TCPIP {Port.Host}:{Port.Port} is already open. (OSCode {OSCode})",
        _ => $"Unknown error on TCPIP {Port.Host}:{Port.Port}. (OSCode {OSCode})"
    };
}

public class TCPIPEBLTalkPort : Component, ILowLevelPort
{
    private readonly uint Error;
    private bool fIsOpen;
    private IContainer components;
    public string Host { get; set; }

    public int Port { get; set; }

    /// <summary>
    /// Always throws, passing the Error field as the OS code.
    /// </summary>
    private void ThrowEx(int N) => throw new TCPIPEBLTalkPortException(this, N, Error);

    public TCPIPEBLTalkPort() { InitializeComponent(); Init(); }
    public TCPIPEBLTalkPort(IContainer container){container.Add(this); InitializeComponent(); Init();}
    /// <summary>
    /// Host gets no default here, so it must be set before Open; Port defaults to 8000.
    /// </summary>
    private void Init() { Port = 8000; fIsOpen = false; }

    public bool Open()
    {
        // When the port is already open, Open returns false rather than raising AlreadyOpen.
        if (!IsOpen)
        {
            // Name resolution sits outside the try, so its failures surface as their own
            // exceptions rather than OpenFailed; a literal address string is parsed and used
            // directly on the next line.
            var ip = System.Net.Dns.GetHostAddresses(Host)[0];
            if (System.Net.IPAddress.TryParse(Host, out var parsed)) ip = parsed;
            var ep = new System.Net.IPEndPoint(ip, Port);
            try
            {
                // The socket takes the family of the chosen address, so IPv4 and IPv6 endpoints
                // both connect. A failed connect is reported as OpenFailed.
                Client = new System.Net.Sockets.Socket(ip.AddressFamily,
                    System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                Client.Connect(ep);
            }
            catch (Exception)
            {
                ThrowEx(TCPIPEBLTalkPortException.OpenFailed);
            }

            // Reached only after a successful connect, since ThrowEx never returns.
            fIsOpen = true;
            return true;
        }

        return false;
    }

    public void Close()
    {
        if (!IsOpen) return;
        // The flag is cleared first, so the port reads as closed even when closing the socket
        // throws CloseFailed.
        fIsOpen = false;
        try
        {
            Client.Close();
        }
        catch (Exception)
        {
            ThrowEx(TCPIPEBLTalkPortException.CloseFailed);
        }
    }

    public bool IsOpen => fIsOpen;

    public uint Write(byte[] theData, uint theLength)
    {
        // Sends from the start of theData and returns the count the socket accepted; IsOpen is not
        // checked, and socket errors become WriteFailed.
        try
        {
            int worked = Client.Send(theData, (int)theLength, System.Net.Sockets.SocketFlags.None);
            return (uint)worked;
        }
        catch (Exception)
        {
            ThrowEx(TCPIPEBLTalkPortException.WriteFailed);
        }

        return 0;
    }

    /// <summary>
    /// Reads Data[], until tries the buffer thinks there might be bytes in
    /// Max = Max size of buffer
    /// returns actual number of bytes read.
    /// </summary>
    public uint ReadBuffer(byte[] Data, uint Max)
    {
        int peeked;
        try
        {
            // The peek looks for data without consuming it; a failure here returns 0, while a
            // failure on the real read below throws ReadFailed.
            peeked = Client.Receive(Data, (int)Max, System.Net.Sockets.SocketFlags.Peek);
        }
        catch (Exception)
        {
            return 0;
        }

        // A peek of 0 bytes, as when Max is 0, skips the read and returns 0.
        if (peeked > 0)
        {
            try
            {
                return (uint)Client.Receive(Data, (int)Max, System.Net.Sockets.SocketFlags.None);
            }
            catch (Exception)
            {
                ThrowEx(TCPIPEBLTalkPortException.ReadFailed);
            }
        }

        return 0;
    }

    /// <summary>
    /// Reads Data[] until reads Length bytes or times out
    /// </summary>
    public uint TimedOutRead(ref byte[] theData, uint theLength, uint theTimeOutInMilliSeconds)
    {
        // For example, a 500 ms timeout at tick 10000 gives a deadline of 10500. The buffered count
        // is checked without blocking, so the deadline holds even when nothing arrives.
        var endTickCount = Environment.TickCount + (int)theTimeOutInMilliSeconds;
        // Polls every millisecond until theLength bytes are buffered or the deadline passes.
        while ((endTickCount > Environment.TickCount) &&
               (Client.Available < theLength))
            System.Threading.Thread.Sleep(1);

        // If fewer than theLength bytes are buffered at the deadline, nothing is consumed and 0 is
        // returned, so partial data stays for a later read.
        return Client.Available >= theLength
            ? (uint)Client.Receive(theData, (int)theLength, System.Net.Sockets.SocketFlags.None)
            : 0;
    }

    public bool WriteByte(byte theByte)
    {
        if (!IsOpen) return false;
        const uint length = 1;
        byte[] data = new byte[1];
        data[0] = theByte;
        try
        {
            var dummy = Write(data, length);
            // True only when the single byte was accepted; an exception from Write, including
            // WriteFailed, is rethrown as WriteByteFailed.
            return dummy >= length;
        }
        catch (Exception)
        {
            ThrowEx(TCPIPEBLTalkPortException.WriteByteFailed);
        }

        return false;
    }

    public bool ReadByte(ref byte theByte)
    {
        if (!IsOpen) return false;
        try
        {
            const uint length = 1;
            byte[] data = new byte[1];
            var read = ReadBuffer(data, length);
            // theByte is overwritten even when nothing was read, and then holds 0 from the new
            // array.
            theByte = data[0];
            return read >= length;
        }
        catch (Exception)
        {
            ThrowEx(TCPIPEBLTalkPortException.ReadByteFailed);
        }

        return false;
    }

    public uint GetNumberOfBytesInRx()
    {
        return 0; // not supported unless you thread Read()
    }

    public uint GetNumberOfBytesInTx()
    {
        return 0; // not supported
    }

    /// <summary>
    /// Each port has its own buffer, so whatever it keeps between Next calls belongs to this
    /// connection.
    /// </summary>
    private readonly EBLnetStringBuffer _EBLnetStrings = new EBLnetStringBuffer();

    /// <summary>
    /// Reads what the socket holds, so ReadBuffer does not block here.
    /// </summary>
    public string GetNextEBLnetString() => _EBLnetStrings.Next(this, IsOpen ? (uint)Client.Available : 0);

    /// <summary>
    /// Both purges do nothing, and data the socket has already buffered stays in place.
    /// </summary>
    public void PurgeRx() { }
    public void PurgeTx() { }

    /// <summary>
    /// Disposes the container made in InitializeComponent, then the base component.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
    }

    #region Property
    /// <summary>
    /// Null until the first Open; Write, ReadBuffer and TimedOutRead use it without consulting
    /// IsOpen.
    /// </summary>
    private System.Net.Sockets.Socket Client;
    #endregion
}
