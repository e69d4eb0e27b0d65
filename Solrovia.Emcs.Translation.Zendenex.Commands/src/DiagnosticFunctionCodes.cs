namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Byte 0 of an RTU diagnostic function command: the server task that carries the diagnostic
    /// sub-commands (byte 1 is a <see cref="DiagnosticCommandType"/>).
    /// </summary>
    public enum ServerTask
    {
        RtuDiagnostic = 0x01,
    }

    /// <summary>
    /// Byte 0 of the RTU diagnostic function commands. The clear command travels as a diagnostic
    /// server task; rewriting a port's firmware is the code the message names RebootPort.
    /// </summary>
    public enum RtuDiagnosticFunctions
    {
        RtuClear = ServerTask.RtuDiagnostic,
        RewritePortFirmware = 0xFE,
    }

    /// <summary>Communication parameter blocks that initialise a group of settings.</summary>
    public enum InitialCommands
    {
        InitializeNumericParameters = 32,
        InitializeEmscParameters = 33,
    }

    /// <summary>Positions of the option bytes that follow a streaming request's session fields.</summary>
    internal enum OptionByteLocations
    {
        Options = 9,
    }
}
