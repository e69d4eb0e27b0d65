/*
 * Copies a serial port parameter block into the settings of an asynchronous driver protocol, as
 * one part of a partial translator class. setSerial maps the baud rate, parity and physical
 * protocol enums through switch statements. It copies the data bits, stop bits, buffer size and
 * idle time straight across. It also sets or clears three flag bits in EncodingMode and keeps that
 * field's other bits. The BlockSize property gives read-only access to the blockSize field held by
 * this class.
 */
using Solrovia.ApplicationServer.SiteManagerCommon.Constants;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.j2A0Protocols;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.j400mProtocols;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.j81mProtocols;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Exceptions;
using Solrovia.Messaging;

using BaudRate = Solrovia.Emcs.Translation.Zendenex.Configuration.BaudRate;
using Parity = Solrovia.Emcs.Translation.Zendenex.Configuration.Parity;
using PhysicalProtocol = Solrovia.Emcs.Translation.Zendenex.Configuration.PhysicalProtocol2;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed partial class PortParameterTranslator : IConfigurationTranslator<ObjectBase>
    {
        #region Properties

        /// <summary>
        /// Has only a getter, so the value can change only through code of this class that writes
        /// blockSize.
        /// </summary>
        public int BlockSize
        {
            get
            {
                return blockSize;
            }
        }
        #endregion

        #region Interface Methods

        /// <summary>
        /// Writes into the protocol object it is given rather than returning a new one, so any
        /// setting that a switch below does not match keeps the value protocol already had. The
        /// method is static and reads no instance state.
        /// </summary>
        private static void setSerial(AsynchronousDriverParameter protocol, SerialPortParameters binaryBlock)
        {
            // Each listed enum member maps to its own number of bits per second, e.g. BAUD_9600
            // gives 9600; BAUD_0 is the exception and gives 25.
            switch (binaryBlock.BaudRate)
            {
                case BaudRate.BAUD_0:
                    protocol.BaudRateSetting = 25;
                    break;

                case BaudRate.BAUD_300:
                    protocol.BaudRateSetting = 300;
                    break;

                case BaudRate.BAUD_600:
                    protocol.BaudRateSetting = 600;
                    break;

                case BaudRate.BAUD_1200:
                    protocol.BaudRateSetting = 1200;
                    break;

                case BaudRate.BAUD_2400:
                    protocol.BaudRateSetting = 2400;
                    break;

                case BaudRate.BAUD_4800:
                    protocol.BaudRateSetting = 4800;
                    break;

                case BaudRate.BAUD_7200:
                    protocol.BaudRateSetting = 7200;
                    break;

                case BaudRate.BAUD_9600:
                    protocol.BaudRateSetting = 9600;
                    break;

                case BaudRate.BAUD_14400:
                    protocol.BaudRateSetting = 14400;
                    break;

                case BaudRate.BAUD_19200:
                    protocol.BaudRateSetting = 19200;
                    break;

                case BaudRate.BAUD_28800:
                    protocol.BaudRateSetting = 28800;
                    break;

                case BaudRate.BAUD_38400:
                    protocol.BaudRateSetting = 38400;
                    break;

                case BaudRate.BAUD_56000:
                    protocol.BaudRateSetting = 56000;
                    break;

                case BaudRate.BAUD_57600:
                    protocol.BaudRateSetting = 57600;
                    break;

                case BaudRate.BAUD_64000:
                    protocol.BaudRateSetting = 64000;
                    break;

                case BaudRate.BAUD_115200:
                    protocol.BaudRateSetting = 115200;
                    break;

                case BaudRate.BAUD_128000:
                    protocol.BaudRateSetting = 128000;
                    break;

                case BaudRate.BAUD_256000:
                    protocol.BaudRateSetting = 256000;
                    break;

                case BaudRate.BAUD_1024000:
                    protocol.BaudRateSetting = 1024000;
                    break;

                case BaudRate.BAUD_2048000:
                    protocol.BaudRateSetting = 2048000;
                    break;

                // Any baud rate not listed above, including a value outside the enum, yields 0
                // rather than an exception.
                default:
                    protocol.BaudRateSetting = 0;
                    break;
            }

            // Data and stop bit counts are copied unchanged, with no range check.
            protocol.NumberOfDataBitSetting = binaryBlock.Bits;
            protocol.NumberOfStopBitSetting = binaryBlock.Stops;

            // There is no default branch, so a parity value outside these five leaves
            // ParitySetting as it was.
            switch (binaryBlock.Parity)
            {
                case Parity.Even:
                protocol.ParitySetting = ParityOption.Even;
                break;

                case Parity.Mark:
                protocol.ParitySetting = ParityOption.Mark;
                break;

                case Parity.None:
                protocol.ParitySetting = ParityOption.None;
                break;

                case Parity.Odd:
                protocol.ParitySetting = ParityOption.Odd;
                break;

                case Parity.Space:
                protocol.ParitySetting = ParityOption.Space;
                break;
            }
            
            // EncodingMode is treated as a bit field: bit value 1 follows auto data carrier
            // detect, 2 auto clear to send and 4 auto request to send. Each flag is set with OR or
            // cleared with AND NOT, so every other bit survives. Example: starting at 8 with
            // carrier detect on, clear to send off and request to send on gives 8|1=9, then
            // 9&~2=9, then 9|4=13.
            if (binaryBlock.EnableAutoDataCarrierDetect)
            {
                protocol.EncodingMode |= 1;
            }
            else
            {
                protocol.EncodingMode &= ~1;
            }

            if (binaryBlock.EnableAutoClearToSend)
            {
                protocol.EncodingMode |= 2;
            }
            else
            {
                protocol.EncodingMode &= ~2;
            }

            if (binaryBlock.EnableAutoRequestToSend)
            {
                protocol.EncodingMode |= 4;
            }
            else
            {
                protocol.EncodingMode &= ~4;
            }

            protocol.ReceiveBufferSize = binaryBlock.TransmitBufferSize;
            protocol.MaximumIdleTime = binaryBlock.MaximumIdleTime;

            // Like the parity switch, this one has no default, so an unlisted physical protocol
            // leaves PhysicalLayerProtocol unchanged; a port without a physical serial protocol is
            // mapped to UART.
            switch (binaryBlock.PhysicalProtocol)
            {
                case PhysicalProtocol.This_serial_port_does_not_have_a_physical_serial_protocol_:
                protocol.PhysicalLayerProtocol = PhysicalLayerInterfaceType.UART;
                break;

                case PhysicalProtocol.Rs485___for_turnaround_controller_communications_:
                protocol.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs485Controller;
                break;
                
                case PhysicalProtocol.Rs485___for_turnaround_2_wire_Half_duplex_controller_:
                protocol.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs485TwoWireHalfDuplex;
                break;

                case PhysicalProtocol.Rs485___for_turnaround_4_wire_Full_duplex_controller_:
                protocol.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs485FourWireFullDuplex;

                break;

                case PhysicalProtocol.Rs_232_:
                protocol.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs232;

                break;

                case PhysicalProtocol.Rs422___for_turnaround_protocol_:
                protocol.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs422Turnaround;

                break;

                case PhysicalProtocol.Rs422___for_turnaround_PC_peripheral_:
                protocol.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs422TurnaroundPcPeripheral;

                break;

                case PhysicalProtocol.Rs422___for_turnaround_peripheral_PC_:
                protocol.PhysicalLayerProtocol = PhysicalLayerInterfaceType.Rs422TurnaroundPeripheralPc;

                break;

                case PhysicalProtocol.Programming_port_:
                protocol.PhysicalLayerProtocol = PhysicalLayerInterfaceType.ProgrammingPort;

                break;

                case PhysicalProtocol.Net___HS_protocol_:
                protocol.PhysicalLayerProtocol = PhysicalLayerInterfaceType.ControllerPortHighSpeed;

                break;
            }
        }
        #endregion
    }
}
