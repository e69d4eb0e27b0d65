using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// This class holds panel status information.
    /// </summary>
    public class PanelStatusOther : PanelStatus
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="data">The data used to construct the status data.</param>
        /// <param name="offset">Where in the data that the status information starts at.</param>
        public PanelStatusOther( Byte[] data, Int32 offset ) :
            base( data, offset )
        {
        }

        /// <summary>
        /// Gets whether or not the keypad for the system is currently locked out.
        /// </summary>
        public Boolean KeypadLockout
        {
            get
            {
                Byte data = GetMessageByte( 1 );
                return data.IsBitSet( (Bitmasks) PanelOtherData1Flags.KeypadLockOutMask );
            }
        }

        /// <summary>
        /// Gets whether or not the bypass switch is currently set for the system.
        /// </summary>
        public Boolean BypassSwitch
        {
            get
            {
                Byte data = GetMessageByte( 1 );
                return data.IsBitSet( (Bitmasks) PanelOtherData1Flags.BypassSwitchMask );
            }
        }

        /// <summary>
        /// Gets whether or not there is a cabinet tamper currently detected for the panel.
        /// </summary>
        public Boolean CabinetTamper
        {
            get
            {
                Byte data = GetMessageByte( 1 );
                return data.IsBitSet( (Bitmasks) PanelOtherData1Flags.CabinetTamperMask );
            }
        }

        /// <summary>
        /// Gets whether or not there are alarm conditions on the panel.
        /// </summary>
        public Boolean SystemInAlarm
        {
            get
            {
                Byte data = GetMessageByte( 1 );
                return data.IsBitSet( (Bitmasks) PanelOtherData1Flags.SystemInAlarmMask );
            }
        }

        /// <summary>
        /// Gets whether or not there is a data line failure. Only valid for MUX and RTU type controllers.
        /// </summary>
        public Boolean DataLineFail
        {
            get
            {
                Byte data = GetMessageByte( 2 );
                return data.IsBitSet( (Bitmasks) PanelOtherData2Flags.DataLineFailMask );
            }
        }

        /// <summary>
        /// Gets whether or not the modem has failed. Only valid for MUX, RTU and CCU3/CCU3 MUX.
        /// </summary>
        public Boolean ModemFail
        {
            get
            {
                Byte data = GetMessageByte( 2 );
                return data.IsBitSet( (Bitmasks) PanelOtherData2Flags.ModemFailMask );
            }
        }

        /// <summary>
        /// Gets whether or not there has been a controller failure. Only valid for CCU3 / CCU3 MUX.
        /// </summary>
        public Boolean ControllerFail
        {
            get
            {
                Byte data = GetMessageByte( 2 );
                return data.IsBitSet( (Bitmasks) PanelOtherData2Flags.ControllerFailMask );
            }
        }

        /// <summary>
        /// Gets whether or not the controller has been deactivated. Only valid for CCU and CCU3 MUX.
        /// </summary>
        public Boolean ControllerDeactivated
        {
            get
            {
                Byte data = GetMessageByte( 2 );
                return data.IsBitSet( (Bitmasks) PanelOtherData2Flags.ControllerDeactivatedMask );
            }
        }

        /// <summary>
        /// Gets whether or not the controller is currently polling for a DLU. Only valid for MUX and CCU3 MUX.
        /// </summary>
        public Boolean DluPollActive
        {
            get
            {
                Byte data = GetMessageByte( 2 );
                return data.IsBitSet( (Bitmasks) PanelOtherData2Flags.DluPollActiveMask );
            }
        }

        /// <summary>
        /// Gets whether or not the controller has a dialup connection via a modem. Only valid for MUX RTU and CCU3 MUX.
        /// </summary>
        public Boolean OnDialup
        {
            get
            {
                Byte data = GetMessageByte( 2 );
                return data.IsBitSet( (Bitmasks) PanelOtherData2Flags.OnDialupMask );
            }
        }

        /// <summary>
        /// Gets whether or not the telephone line has failed. Only valid for MUX RTU and CCU3 MUX.
        /// </summary>
        public Boolean TelecomLineFail
        {
            get
            {
                Byte data = GetMessageByte( 2 );
                // The property name and the mask name differ. This reads DialupFailMask.
                return data.IsBitSet( (Bitmasks) PanelOtherData2Flags.DialupFailMask );
            }
        }

        /// <summary>
        /// Gets whether or not the controller has a valid ethernet server. Only valid for CCU3 MUX.
        /// </summary>
        public Boolean ControllerAddressValid
        {
            get
            {
                Byte data = GetMessageByte( 2 );
                return data.IsBitSet( (Bitmasks) PanelOtherData2Flags.ControllerAddressValidMask );
            }
        }

        /// <summary>
        /// Gets whether there in a tamper detected on port 1 on the main unit. Only valid for RTU and CCU3 MUX.
        /// </summary>
        public Boolean MainUnitPort1Tamper
        {
            get
            {
                Byte data = GetMessageByte( 3 );
                return data.IsBitSet( (Bitmasks) PanelOtherData3Flags.MainUnitPort1TamperMask );
            }
        }

        /// <summary>
        /// Gets whether there in a tamper detect isoalted on port 1 on the main unit. Only valid for RTU and CCU3 MUX.
        /// </summary>
        public Boolean MainUnitPort1TamperIsolated
        {
            get
            {
                Byte data = GetMessageByte( 3 );
                return data.IsBitSet( (Bitmasks) PanelOtherData3Flags.MainUnitPort1TamperIsolatedMask );
            }
        }

        /// <summary>
        /// Gets whether there in a tamper detected on port 2 on the main unit. Only valid for RTU and CCU3 MUX.
        /// </summary>
        public Boolean MainUnitPort2Tamper
        {
            get
            {
                Byte data = GetMessageByte( 3 );
                return data.IsBitSet( (Bitmasks) PanelOtherData3Flags.MainUnitPort2TamperMask );
            }
        }

        /// <summary>
        /// Gets whether there in a tamper detect isoalted on port 2 on the main unit. Only valid for RTU and CCU3 MUX.
        /// </summary>
        public Boolean MainUnitPort2TamperIsolated
        {
            get
            {
                Byte data = GetMessageByte( 3 );
                return data.IsBitSet( (Bitmasks) PanelOtherData3Flags.MainUnitPort2TamperIsolatedMask );
            }
        }

        /// <summary>
        /// Gets the first byte of the controller SNA address.
        /// </summary>
        public Int32 ControllerSnaAddressByte1
        {
            // These are raw byte values 0 to 255 widened to Int32. Bytes 5 and 6 are read
            // separately and never combined.
            get
            {
                return GetMessageByte( 5 );
            }
        }

        /// <summary>
        /// Gets the second byte of the controller SNA address.
        /// </summary>
        public Int32 ControllerSnaAddressByte2
        {
            get
            {
                return GetMessageByte( 6 );
            }
        }

        /// <summary>
        /// Gets the RTS/CTS delay of the controller.
        /// </summary>
        public Int32 RtsCtsDelay
        {
            get
            {
                return GetMessageByte( 7 );
            }
        }

        /// <summary>
        /// This is the bit layout of message byte 1. Every bit of the byte has a meaning.
        /// </summary>
        [Flags]
        private enum PanelOtherData1Flags
        {
            ACFailMask = 0x01,
            BatteryLowMask = 0x02,
            SecondarySupplyFailMask = 0x04,
            TertiarySupplyFailMask = 0x08,
            KeypadLockOutMask = 0x10,
            BypassSwitchMask = 0x20,
            CabinetTamperMask = 0x40,
            SystemInAlarmMask = 0x80
        }

        /// <summary>
        /// This is the bit layout of message byte 2. Every bit of the byte has a meaning.
        /// </summary>
        [Flags]
        private enum PanelOtherData2Flags
        {
            DataLineFailMask = 0x01,
            ModemFailMask = 0x02,
            ControllerFailMask = 0x04,
            ControllerDeactivatedMask = 0x08,
            DluPollActiveMask = 0x10,
            OnDialupMask = 0x20,
            DialupFailMask = 0x40,
            ControllerAddressValidMask = 0x80
        }

        /// <summary>
        /// This is the bit layout of message byte 3. Only the low four bits are defined, and the
        /// high four are not read by any property here.
        /// </summary>
        [Flags]
        private enum PanelOtherData3Flags
        {
            MainUnitPort1TamperMask = 0x01,
            MainUnitPort1TamperIsolatedMask = 0x02,
            MainUnitPort2TamperMask = 0x04,
            MainUnitPort2TamperIsolatedMask = 0x08
        }
    }
}
