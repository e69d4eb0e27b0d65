using System;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Представляет конфигурационный блок событий панели Solrovia 1000.
    /// Содержит 16 структур по 4 байта, идентифицируемых ключом 'RA23'.
    /// </summary>
    public sealed  class EventConfiguration : EventConfigurationBase
    {
        /// <summary>
        /// Each event occupies four consecutive bytes, so event n (1..16) starts at byte (n - 1) *
        /// 4; event 3 starts at byte 8.
        /// </summary>
        public const int EventSize = 4;
        /// <summary>
        /// Sixteen events of four bytes each; the constructor rejects data of any other length.
        /// </summary>
        public const int BlockSize = 64;
        public const string Identifier = "RA23";

        /// <summary>
        /// Индексы полей структуры события в блоке данных.
        /// </summary>
        private enum FieldIndicies
        {
            /// <summary>
            /// Первый байт структуры события содержит:
            /// - 1 бит - включение режима активации - с 1-го по 7-й бит.
            /// - дни недели, в которых происходит активация (для режима активации по времени)
            /// </summary>
            Days = 0,

            /// <summary>
            /// Первый байт структуры события содержит:
            /// - 1 бит - включение режима активации - с 1-го по 7-й бит.
            /// - дни недели, в которых происходит активация (для режима активации по времени)
            /// </summary>
            ActivateOutput = 0,

            /// <summary>
            /// Второй и третий байт структуры события содержит:
            /// - время активации события для режима активации по времени (для остальных режимов )идентификатор области для режимов активации области (с самого младшего, для режима активации по уровню угрозы - номер уровня).
            /// </summary>
            TimeLowByte = 1,

            /// <summary>
            /// Второй и третий байт структуры события содержит:
            /// - время активации события для режима активации по времени (для остальных режимов )идентификатор области для режимов активации области (с самого младшего, для режима активации по уровню угрозы - номер уровня).
            /// </summary>
            TimeHighByte = 2,

            /// <summary>
            /// Второй и третий байт структуры события содержит:
            /// - время активации события для режима активации по времени (для остальных режимов )идентификатор области для режимов активации области (с самого младшего, для режима активации по уровню угрозы - номер уровня).
            /// </summary>
            Area = 1,

            /// <summary>
            /// Второй и третий байт структуры события содержит:
            /// - время активации события для режима активации по времени (для остальных режимов )идентификатор области для режимов активации области (с самого младшего, для режима активации по уровню угрозы - номер уровня).
            /// </summary>
            ModeActivation = 2,

            /// <summary>
            /// Второй и третий байт структуры события содержит:
            /// - время активации события для режима активации по времени (для остальных режимов )идентификатор области для режимов активации области (с самого младшего, для режима активации по уровню угрозы - номер уровня).
            /// </summary>
            ConditionActivation = 2,

            /// <summary>
            /// Второй и третий байт структуры события содержит:
            /// - время активации события для режима активации по времени (для остальных режимов )идентификатор области для режимов активации области (с самого младшего, для режима активации по уровню угрозы - номер уровня).
            /// </summary>
            EventActivation = 2,

            /// <summary>
            /// Второй и третий байт структуры события содержит:
            /// - время активации события для режима активации по времени (для остальных режимов )идентификатор области для режимов активации области (с самого младшего, для режима активации по уровню угрозы - номер уровня).
            /// </summary>
            EventActivationType = 2,

            /// <summary>
            /// Четвертый байт структуры, состоит из следующих битовых полей:
            /// - идентификатор области с режимом активации область, или номер эмуляторной области;
            /// - 2 бита в соответсвии с режимом активции события (способ жатия клавиши 0 - нет(шлейф 3 - доступ разрешен 2 - доступ запрещен 1 - постановка или снятие области, 3 бит -реле постоянно включенно или нет, 4 бит - если старший бит = 1: 1 - входы могут проходить снятие самостоятельно, если 4 бит = 0: 00 - зависимость от входа: эмуляторного реле, 01 - зависимость от входа: Зоны, 10 - независимость от входа).
            /// </summary>
            Id = 3,

            /// <summary>
            /// Четвертый байт структуры, состоит из следующих битовых полей:
            /// - идентификатор области с режимом активации область, или номер эмуляторной области;
            /// - 2 бита в соответсвии с режимом активции события (способ жатия клавиши 0 - нет(шлейф 3 - доступ разрешен 2 - доступ запрещен 1 - постановка или снятие области, 3 бит -реле постоянно включенно или нет, 4 бит - если старший бит = 1: 1 - входы могут проходить снятие самостоятельно, если 4 бит = 0: 00 - зависимость от входа: эмуляторного реле, 01 - зависимость от входа: Зоны, 10 - независимость от входа).
            /// </summary>
            Latched = 3,

            /// <summary>
            /// Четвертый байт структуры, состоит из следующих битовых полей:
            /// - идентификатор области с режимом активации область, или номер эмуляторной области;
            /// - 2 бита в соответсвии с режимом активции события (способ жатия клавиши 0 - нет(шлейф 3 - доступ разрешен 2 - доступ запрещен 1 - постановка или снятие области, 3 бит -реле постоянно включенно или нет, 4 бит - если старший бит = 1: 1 - входы могут проходить снятие самостоятельно, если 4 бит = 0: 00 - зависимость от входа: эмуляторного реле, 01 - зависимость от входа: Зоны, 10 - независимость от входа).
            /// </summary>
            On = 3,
        }

        /// <summary>
        /// Маски для битовых полей структуры события в блоке данных.
        /// </summary>
        private enum FieldMasks
        {
            /// <summary>
            /// Bits 0..6 of byte 0 hold the weekdays; bit 7 of the same byte is ActivateOutput, so
            /// the two masks must not overlap.
            /// </summary>
            Days = 0x7F,

            /// <summary>
            /// Старший бит первого байта структуры события содержит признак
            /// включения режима активации:
            /// - 1 - режим включен;
            /// - 0 - выключен.
            /// </summary>
            ActivateOutput = 0x80,

            /// <summary>
            /// Byte 2 is shared. The low six bits hold the time's high part or the mode, condition
            /// or event value, and the top two bits hold the activation type. Writing either part
            /// must keep the other.
            /// </summary>
            TimeHighByte = 0x3F,
            /// <summary>
            /// These four masks are all 0x3F. The accessors pass TimeHighByte in their place, so
            /// changing one value here without the others gives different masks for the same bits.
            /// </summary>
            ModeActivation = 0x3F,
            ConditionActivation = 0x3F,
            EventActivation = 0x3F,
            /// <summary>
            /// The activation type in bits 6..7 decides how bytes 1 and 2 are read, so the
            /// accessors check it before using those bytes.
            /// </summary>
            EventActivationType = 0xC0,

            /// <summary>
            /// Bits 0..5 of byte 3 hold the target id minus one, so ids 1..64 fit.
            /// </summary>
            Id = 0x3F,

            /// <summary>
            /// Bits 6 and 7 of byte 3 hold Latched and On. They share the byte with Id, so they
            /// must be written through masked setters.
            /// </summary>
            Latched = 0x40,

            On = 0x80,
        };

        #region Чтение/запись полей событий.

        /// <summary>
        /// Возвращает значение поля события.
        /// </summary>
        private byte getField(FieldIndicies index)
        {
            // Offsets here are absolute within the 64-byte block: the field index plus the event's
            // base position.
            return GetField((int)index);
        }

        /// <summary>
        /// Возвращает значение битового поля события.
        /// </summary>
        /// <param name="index">Индекс битового поля</param>
        /// <param name="mask">Маска битового поля</param>
        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return GetField((int)index, (byte)mask);
        }

        /// <summary>
        /// Возвращает значение битового поля события.
        /// </summary>
        /// <param name="index">Индекс битового поля</param>
        /// <param name="mask">Маска битового поля</param>
        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        /// <summary>
        /// Возвращает значение битового поля события.
        /// </summary>
        /// <param name="index">Индекс битового поля</param>
        /// <param name="area">Номер области</param>
        private bool getBoolField(FieldIndicies index, int area)
        {
            var value = getField(index);
            // Areas are numbered from 1, so area 1 is bit 0 and area 8 is bit 7 of the byte.
            return BytePacker.IsBitSet(value, area - 1);
        }

        /// <summary>
        /// Устанавливает значение поля события.
        /// </summary>
        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        /// <summary>
        /// Устанавливает значение битового поля события.
        /// </summary>
        /// <param name="index">Индекс битового поля</param>
        /// <param name="mask">Маска битового поля</param>
        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Устанавливает значение битового поля события.
        /// </summary>
        /// <param name="index">Индекс битового поля</param>
        /// <param name="mask">Маска битового поля</param>
        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Устанавливает значение битового поля события.
        /// </summary>
        /// <param name="index">Индекс битового поля</param>
        /// <param name="area">Номер области</param>
        private void setBoolField(FieldIndicies index, bool value, int area)
        {
            // Read, modify and write back, so the other seven area bits in the byte stay as they
            // were.
            byte b = getField(index);

            if (value)
                b = (byte)BytePacker.SetBit(b, area - 1);
            else
                b = (byte)BytePacker.ResetBit(b, area - 1);

            setField(index, b);
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Размер блока данных, соответствующего названию.
        /// </summary>
        public override int RecordSize
        {
            // The size of one record, not of the whole block.
            get { return EventSize; }
        }

        /// <summary>
        /// Количество областей, которыми возможно управлять с панели.
        /// </summary>
        public override int NumberOfAreas
        {
            get
            {
                // One bit per area in a single byte, which limits the count to eight; SetArea and
                // GetArea check areas against this range.
                return 8;
            }
        }

        #endregion

        #region Методы

        /// <summary>
        /// OperationDays is written through the 0x7F mask, so a value with bit 7 set cannot change
        /// ActivateOutput.
        /// </summary>
        public override void SetDays(int id, OperationDays days)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            // Adding pos to the enum shifts the field index to the same field in event id; for
            // example, Days of event 2 is byte 4.
            int pos = (id - 1) * EventSize;
            setField(FieldIndicies.Days + pos, (byte) days, FieldMasks.Days);
        }

        public override OperationDays GetDays(int id)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int pos = (id - 1) * EventSize;
            return (OperationDays) getField(FieldIndicies.Days + pos, FieldMasks.Days);
        }

        public override void SetActivateOutput(int id, bool value)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int pos = (id - 1) * EventSize;
            setBoolField(FieldIndicies.ActivateOutput + pos, value, FieldMasks.ActivateOutput);
        }

        public override bool GetActivateOutput(int id)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int pos = (id - 1) * EventSize;
            return getBoolField(FieldIndicies.ActivateOutput + pos, FieldMasks.ActivateOutput);
        }

        /// <summary>
        /// Set the type before time, area, mode, condition or event values. Those setters check the
        /// stored type and do nothing when it does not match.
        /// </summary>
        public override void SetEventActivationType(int id, EventActivationType type)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int pos = (id - 1) * EventSize;
            setField(FieldIndicies.EventActivationType + pos, (byte)type, FieldMasks.EventActivationType);
        }

        public override EventActivationType GetEventActivationType(int id)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int pos = (id - 1) * EventSize;
            return (EventActivationType)getField(FieldIndicies.EventActivationType + pos, FieldMasks.EventActivationType);
        }

        public override void SetTime(int id, TimeSpan time)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            // Stored as whole minutes since midnight; seconds are dropped. For example, 13:30 is
            // 810 minutes, 0x32A: 0x2A goes to byte 1 and 0x03 to the low six bits of byte 2.
            int minues = (int)time.TotalMinutes;
            int pos = (id - 1) * EventSize;
            // Bytes 1 and 2 mean other things under other activation types, so time is written
            // only for TimeDriven events and is otherwise ignored without error.
            if (GetEventActivationType(id) == EventActivationType.TimeDriven)
            {
                setField(FieldIndicies.TimeLowByte + pos, (byte)((minues) & 0xFF));
                // Only six high bits fit beside the type bits, so the stored time is 14 bits wide
                // and 1439 minutes (23:59) fits easily.
                setField(FieldIndicies.TimeHighByte + pos, (byte)(minues >> 8), FieldMasks.TimeHighByte);
            }
        }

        public override TimeSpan GetTime(int id)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int te = 0;
            int pos = (id - 1) * EventSize;
            // For events that are not TimeDriven, the result stays zero and the method returns
            // midnight.
            if (GetEventActivationType(id) == EventActivationType.TimeDriven)
            {
                te = getField(FieldIndicies.TimeLowByte + pos);
                te += getField(FieldIndicies.TimeHighByte + pos, FieldMasks.TimeHighByte) << 8;
            }
            // The minute count is split back into hours and minutes; 810 gives 13:30.
            return new TimeSpan(te / 60, te % 60, 0);
        }

        public override void SetArea(int id, int area, bool value)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            if (area < 1 || area > 8) throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int pos = (id - 1) * EventSize;
            // Byte 1 holds the time's low part for TimeDriven events, so areas are written only
            // for the other types.
            if ((EventActivationType)GetEventActivationType(id) != EventActivationType.TimeDriven)
                setBoolField(FieldIndicies.Area + pos, value, area);
        }

        public override bool GetArea(int id, int area)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            if (area < 1 || area > 8) throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            bool ret = false;
            int pos = (id - 1) * EventSize;
            // A TimeDriven event always reports every area as not set.
            if ((EventActivationType)GetEventActivationType(id) != EventActivationType.TimeDriven)
                ret = getBoolField(FieldIndicies.Area + pos, area);
            return ret;
        }

        public override void SetModeActivation(int id, ModeActivations mode)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int pos = (id - 1) * EventSize;
            // Only a ModeDriven event stores a mode in byte 2; for other types, the call changes
            // nothing.
            if (GetEventActivationType(id) == EventActivationType.ModeDriven)
            {
                setField(FieldIndicies.ModeActivation + pos, (byte)mode, FieldMasks.TimeHighByte);
            }
        }

        public override ModeActivations GetModeActivation(int id)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            // None is returned whenever the event is not ModeDriven, whatever byte 2 holds.
            var ret = ModeActivations.None;
            int pos = (id - 1) * EventSize;
            if (GetEventActivationType(id) == EventActivationType.ModeDriven)
            {
                ret = (ModeActivations)getField(FieldIndicies.ModeActivation + pos, FieldMasks.TimeHighByte);
            }
            return ret;
        }

        public override void SetConditionActivation(int id, ConditionActivations mode)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int pos = (id - 1) * EventSize;
            // Only a ConditionDriven event stores a condition in the low bits of byte 2.
            if (GetEventActivationType(id) == EventActivationType.ConditionDriven)
            {
                setField(FieldIndicies.ConditionActivation + pos, (byte)mode, FieldMasks.TimeHighByte);
            }
        }

        public override ConditionActivations GetConditionActivation(int id)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            var ret = ConditionActivations.None;
            int pos = (id - 1) * EventSize;
            if (GetEventActivationType(id) == EventActivationType.ConditionDriven)
            {
                ret = (ConditionActivations)getField(FieldIndicies.ConditionActivation + pos, FieldMasks.TimeHighByte);
            }
            return ret;
        }

        public override void SetEventActivation(int id, EventActivations mode)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int pos = (id - 1) * EventSize;
            // Only an EventDriven event stores an event value in the low bits of byte 2.
            if (GetEventActivationType(id) == EventActivationType.EventDriven)
            {
                setField(FieldIndicies.EventActivation + pos, (byte)mode, FieldMasks.TimeHighByte);
            }
        }

        public override EventActivations GetEventActivation(int id)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            var ret = EventActivations.None;
            int pos = (id - 1) * EventSize;
            if (GetEventActivationType(id) == EventActivationType.EventDriven)
            {
                ret = (EventActivations)getField(FieldIndicies.EventActivation + pos, FieldMasks.TimeHighByte);
            }
            return ret;
        }

        public override void SetId(int id, int value)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int pos = (id - 1) * EventSize;
            // Ids start at 1 and are stored minus one. A value of zero or below leaves the stored
            // id unchanged.
            if (value > 0)
                setField(FieldIndicies.Id + pos, (byte)(value - 1), FieldMasks.TimeHighByte);
        }

        public override int GetId(int id)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int pos = (id - 1) * EventSize;
            // Adds back the one removed on write, so a stored 0 reads as id 1 and a new, all-zero
            // block reports id 1.
            return getField(FieldIndicies.Id + pos, FieldMasks.TimeHighByte) + 1;
        }

        public override void SetLatched(int id, bool value)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int pos = (id - 1) * EventSize;
            // Bit 6 of byte 3; the Id bits and On bit in the same byte are kept.
            setBoolField(FieldIndicies.Latched + pos, value, FieldMasks.Latched);
        }

        public override bool GetLatched(int id)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int pos = (id - 1) * EventSize;
            return getBoolField(FieldIndicies.Latched + pos, FieldMasks.Latched);
        }

        public override void SetOn(int id, bool value)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int pos = (id - 1) * EventSize;
            // Bit 7 of byte 3; the ActivateOutput mask has the same value as On, 0x80.
            setBoolField(FieldIndicies.On + pos, value, FieldMasks.ActivateOutput);
        }

        public override bool GetOn(int id)
        {
            if (id < 1 || id > 16) throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int pos = (id - 1) * EventSize;
            return getBoolField(FieldIndicies.On + pos, FieldMasks.ActivateOutput);
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Starts with 64 zero bytes. Every event then has no days, activation type value 0, time
        /// 00:00 and id 1.
        /// </summary>
        public EventConfiguration()
            : this(new byte[BlockSize])
        {

        }

        /// <summary>
        /// Инициализация экземпляра объекта.
        /// </summary>
        public EventConfiguration(byte[] configurationData)
            : base(configurationData)
        {
            // The base constructor receives the array before these checks run.
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");

            // Exactly 64 bytes are required. Offsets are computed without bounds checks, so a
            // shorter block would fail inside the accessors.
            if (configurationData.Length != BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", (BlockSize) + " bytes are expected");
        }

        #endregion
    }
}
