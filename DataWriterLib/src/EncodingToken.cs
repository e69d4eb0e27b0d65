using System;
using System.Collections.Generic;
using System.Linq;
using DataWriter.DbLayer;

namespace DataWriterLib
{
    /// <summary>
    /// A one-time key that gives a client the right to encode a set of records until it expires. It is used once
    /// none of its records waits to be encoded any more.
    /// </summary>
    public class EncodingToken : DWObject<EncodingToken>
    {
        public enum TokenState
        {
            New,
            Used,
            Expired
        }

        public EncodingToken()
            : base(null)
        {
            State = TokenState.New;
            Records = new List<TaskRecord>();
        }

        public string Value { get; set; }
        public DateTime ExpirationDate { get; set; }
        public TokenState State { get; set; }

        public virtual List<TaskRecord> Records { get; set; }

        /// <summary>
        /// Saves the new state. An expired token is removed when the server configuration says so, with its
        /// records when that is asked too; the records of a token that stays are kept.
        /// </summary>
        public void ChangeState(TokenState state)
        {
            State = state;
            var config = DWServerConfiguration.GetSingletonInstance();
            if (state == TokenState.Expired && config.AutoRemoveTokens)
            {
                foreach (TaskRecord record in Records.ToArray())
                {
                    if (config.RemoveRecordsWhenRemovingTokens)
                    {
                        record.DbLayer.DeleteFromDB();
                    }
                    else
                    {
                        record.Token = null;
                        record.DbLayer.SaveToDB();
                    }
                }
                DbLayer.DeleteFromDB();
            }
            else
            {
                DbLayer.SaveToDB();
            }
        }

        /// <summary>
        /// A new token becomes used once none of its records waits to be encoded.
        /// </summary>
        public void NotifyAssociatedRecordStateChanged(TaskRecord record)
        {
            if (State == TokenState.New && Records.All(r => r.State != TaskRecordState.Created))
            {
                ChangeState(TokenState.Used);
            }
        }

        public override object Clone()
        {
            var copy = new EncodingToken();
            Clone(copy);
            return copy;
        }

        public override void Clone(object copy)
        {
            var token = (EncodingToken)copy;
            token.Value = Value;
            token.ExpirationDate = ExpirationDate;
            token.State = State;
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
