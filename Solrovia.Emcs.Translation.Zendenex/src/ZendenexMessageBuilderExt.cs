using System;
using System.Collections.Generic;
using System.Text;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Translation.Zendenex.Events;
using System.Reflection.Emit;

namespace Solrovia.Emcs.Translation.Zendenex
{
  /// <summary>
  /// This class represents a supplemental command to an RTU message, used by the
  /// base.  It wraps an IZendenexPayload-implementing class (commandData) and
  /// provides the code of the response the command is expected to produce
  /// via ResponseCode.
  /// </summary>
  public class RtuGateCommand : IZendenexPayload
  {
    private readonly ZendenexFunctionCode commandResponseCode;
    private readonly IZendenexPayload commandData;

    /// <summary>
    /// The expected response code is fixed at construction from the wrapped command's function
    /// code. Codes not listed here keep Invalid.
    /// </summary>
    public RtuGateCommand(IZendenexPayload command)
    {
      // FunctionCode reads through commandData, so command must not be null or the switch below
      // throws.
      this.commandData = command;

      this.commandResponseCode = ZendenexFunctionCode.Invalid;

      // Only request commands with a single known reply get a response code.
      switch (this.FunctionCode)
      {
        case ZendenexFunctionCode.SystemCommand:
          // Leave commandResponseCode as Invalid here because we do not have enough data to get the sub command,
          // need the payload data.
          break;
        case ZendenexFunctionCode.RequestCommunicationParametersCommand:
          this.commandResponseCode = ZendenexFunctionCode.CommunicationParametersResponse;
          break;
        case ZendenexFunctionCode.RequestFirmwareVersionCommand:
          this.commandResponseCode = ZendenexFunctionCode.FirmwareVersionResponse;
          break;
        case ZendenexFunctionCode.RequestRtuAddressCommand:
          this.commandResponseCode = ZendenexFunctionCode.RtuAddressResponse;
          break;
        case ZendenexFunctionCode.RequestConfigurationCommand:
          this.commandResponseCode = ZendenexFunctionCode.ConfigurationResponse;
          break;
        case ZendenexFunctionCode.RequestRtuStatusUsingStreamingCommand:
          this.commandResponseCode = ZendenexFunctionCode.StreamControlCommandFromRtu;
          break;
        default:
          break;
      }
    }

    public ZendenexFunctionCode FunctionCode
    {
      get { return commandData.FunctionCode; }
    }

    public ZendenexFunctionCode ResponseCode
    {
      get { return commandResponseCode; }
    }

    public byte[] GetBytes()
    {
      byte[] payloadData = commandData.GetBytes();

      // The output is 2 header bytes, the response code and then the function code, followed by
      // the payload. For example, a 5-byte payload gives 7 bytes.
      byte[] returnValue = new byte[2 + payloadData.Length];
      // When no response is expected, the Invalid response code is still written into byte 0.
      returnValue[0] = (byte)(int)ResponseCode;
      returnValue[1] = (byte)(int)FunctionCode;

      payloadData.CopyTo(returnValue, 2);

      return returnValue;
    }

    public virtual string ToDebugString()
    {
      return FunctionCode.ToString();
    }
  }

  public class RtuGateEvent
  {
  }
}
