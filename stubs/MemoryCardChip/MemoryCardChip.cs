// Stand-in for a chip plugin (Chips folder) of the card maker's chip technologies: the actions of a memory card
// ("MemoryCard", the card of the SoftwareCardReader stand-in). An action writes its Data as UTF-8 text into a
// zone of the card memory with UPDATE BINARY, and reads it back with READ BINARY to check a card.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataWriter.Crypto.KeyStore;
using DataWriterLib;
using DataWriterLib.Chip;
using DataWriterReaderLib;

namespace MemoryCardChip
{
    public class MemoryCardChipFactory : ChipFactory
    {
        public const string ChipType = "MemoryCard";

        public override string Type
        {
            get { return ChipType; }
        }

        public override List<ChipAction> GetAllActions()
        {
            return new List<ChipAction> { new WriteZoneAction() };
        }

        public override List<ChipCondition> GetAllConditions()
        {
            return new List<ChipCondition>();
        }

        /// <summary>A memory card has no keys.</summary>
        public override KeyEntry CreateKeyEntry()
        {
            return null;
        }
    }

    /// <summary>Writes Data (text, zero-padded to Length bytes) at Offset of the card memory.</summary>
    public class WriteZoneAction : EncodingAction
    {
        public WriteZoneAction()
        {
            Type = MemoryCardChipFactory.ChipType;
            Length = 16;
            Data = string.Empty;
        }

        public int Offset { get; set; }

        public int Length { get; set; }

        public string Data { get; set; }

        public override string Name
        {
            get { return "Write zone"; }
        }

        public override string Description
        {
            get { return string.Format("Writes {0} bytes at {1}.", Length, Offset); }
        }

        public override List<string> GetActionFields()
        {
            return new List<string> { "Data" };
        }

        public override void Apply(EncodingContext context, TaskRecord record)
        {
            byte[] zone = new byte[Length];
            byte[] text = Encoding.UTF8.GetBytes(Data ?? string.Empty);
            Array.Copy(text, zone, Math.Min(text.Length, Length));
            byte[] command = new byte[] { 0x00, 0xD6, (byte)(Offset >> 8), (byte)Offset, (byte)Length }.Concat(zone).ToArray();
            CheckStatus(context.SendRawCmd(command));
        }

        /// <summary>
        /// Reads the zone. The card passes when it holds the record's value of each field bound to Data; a bound
        /// field with no value takes the card's value.
        /// </summary>
        public override bool CheckAction(EncodingContext context, TaskRecord record)
        {
            byte[] response = context.SendRawCmd(new byte[] { 0x00, 0xB0, (byte)(Offset >> 8), (byte)Offset, (byte)Length });
            CheckStatus(response);
            string read = Encoding.UTF8.GetString(response, 0, response.Length - 2).TrimEnd('\0');
            bool match = true;
            foreach (DataTemplateActionField field in DataTemplateActionFields.Where(f => f.ActionField == "Data"))
            {
                TaskRecordField recordField = record != null ? record.GetFieldByName(field.Name) : null;
                if (recordField == null)
                    continue;
                string expected = recordField.Value != null ? recordField.Value.ToString() : string.Empty;
                if (expected.Length == 0)
                    recordField.Value = read;
                else
                    match &= expected == read;
            }
            return match;
        }

        private static void CheckStatus(byte[] response)
        {
            if (response == null || response.Length < 2 || response[response.Length - 2] != 0x90 || response[response.Length - 1] != 0x00)
                throw new Exception("Card error " + (response != null && response.Length >= 2 ? string.Format("{0:X2}{1:X2}", response[response.Length - 2], response[response.Length - 1]) : "(no answer)"));
        }

        /// <summary>Writing an empty zone undoes the action.</summary>
        public override EncodingAction GetRevertAction()
        {
            return new WriteZoneAction { Offset = Offset, Length = Length, Data = string.Empty };
        }

        public override object Clone(bool copyChildrens)
        {
            var copy = new WriteZoneAction { Offset = Offset, Length = Length, Data = Data };
            base.Clone(copy, copyChildrens);
            return copy;
        }
    }
}
