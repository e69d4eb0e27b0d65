/*
 * Holds one record's data as a private byte copy and shows it as a hex string for any requested
 * field.
 */
using System;
using DataWriterLib.Service;
using CommonLib;
using log4net;

namespace DataWriterLib.Service
{
    public class ChipSelfServiceRecordContext : ChipServiceRecordContext
    {
        private byte[] csnData;
        public ChipSelfServiceRecordContext(ChipService service, TaskRecord record) :
            base(service, record)
        {
            
        }
        public override void SetData(byte[] data, int offset, int dataLength)
        {
            // Copies dataLength bytes starting at offset, so offset 2 with length 4 keeps data[2]
            // to data[5], and later changes to the caller's buffer do not reach it.
            csnData = new byte[dataLength];
            Array.Copy(data, offset, csnData, 0, dataLength);
        }
        public override byte[] GetData()
        {
            return this.csnData;
        }
        public override void Reset()
        {
            this.csnData = null;
        }
        /// <summary>
        /// fieldName is not checked, so every field gets the same hex text, and null is returned
        /// before SetData or after Reset.
        /// </summary>
        public override object GetFieldValue(string fieldName)
        {
            if (this.csnData != null)
            {
                return ByteArrayToString.ByteArrayToHexString(this.csnData);
            }
            return null;
        }
    }
}
