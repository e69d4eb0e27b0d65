/*
 * Collects version numbers and an SSD checksum from a list of control units, one request at a
 * time. SystemInformationRecord holds each unit's results and a timeout flag that can be set but
 * never cleared. SystemInformationHandler walks the records. Execute restarts from the first
 * record, and Next either posts a request and restarts a 7000 timer or, at the end or when the
 * protocol is not running, stops the timer and fires completion. A matching reply fills the
 * current record and moves on, and a timeout marks it and moves on.
 */
using System.Collections.Generic;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Protocol;

namespace BRARINIA.ZENRELIA.G3.Handlers
{
    public class SystemInformationRecord
    {
        private uint _ControlUnit;
        public uint ControlUnit => _ControlUnit;
        public int MajorVersion { get => _MajorVersion; set => _MajorVersion = value; }
        public int SubVersion { get => _SubVersion; set => _SubVersion = value; }
        public int SubSubVersion { get => _SubSubVersion; set => _SubSubVersion = value; }
        public int SpecialVersion { get => _SpecialVersion; set => _SpecialVersion = value; }
        public ushort SSDChecksum { get => _SSDChecksum; set => _SSDChecksum = value; }
        public bool TimedOut => _TimedOut;

        public void SetTimedOut()
        {
            _TimedOut = true;
        }

        public SystemInformationRecord(uint controlunit)
        {
            _ControlUnit = controlunit;
            _TimedOut = false;
            // The version fields keep their default of zero until a reply is stored.
            _SSDChecksum = 0;
        }
        private int _MajorVersion;
        private int _SubVersion;
        private int _SubSubVersion;
        private int _SpecialVersion;
        private ushort _SSDChecksum;
        private bool _TimedOut;
    }

    public class SystemInformationHandler : Handler
    {
        public List<SystemInformationRecord> Records => _Records;
        private List<SystemInformationRecord> _Records;
        private int _CurrentIndex;
        private readonly object _IndexLock = new object();

        public SystemInformationHandler(List<SystemInformationRecord> records, IProtocol protocol, IMessageFactory messageFactory)
        : base(protocol, messageFactory)
        {
            // Records are filled in place in the caller's list.
            _Records = records;
            _CurrentIndex = 0;
        }

        public override void Execute()
        {
            base.Execute();
            _CurrentIndex = 0;
            Next();
        }

        private byte CurrentCU => (byte)_Records[_CurrentIndex].ControlUnit;

        private void Next()
        {
            try
            {
                if (_CurrentIndex < _Records.Count && _Protocol.Running)
                {
                    _Protocol.PostMessage(_MessageFactory.CreateSystemInformationRequest(CurrentCU));
                    RestartTimer(7000);
                }
                else
                {
                    StopTimer();
                    FireOnOperationCompleted();
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
        }

        protected override void OnTimerElapsed()
        {
            base.OnTimerElapsed();
            lock (_IndexLock)
            {
                // Once past the last record nothing is marked, and the method returns before
                // reaching StopTimer.
                if (_CurrentIndex >= _Records.Count)
                {
                    return;
                }
                StopTimer();
                _Records[_CurrentIndex].SetTimedOut();
                _CurrentIndex++;
                Next();
            }
        }

        public override void OnMessage(IMessage Msg)
        {
            try
            {
                base.OnMessage(Msg);
                // With no braces, the lock covers only the following if statement, including its
                // call to Next.
                lock (_IndexLock)
                if (_MessageFactory.IsSystemInformationReply(Msg) && _CurrentIndex < _Records.Count && Msg.GetControlUnitParameter() == CurrentCU)
                {
                    // Only the low 16 bits of the checksum are kept, so 70000 becomes 4464.
                    _Records[_CurrentIndex].SSDChecksum = (ushort)Msg.GetSSDChecksumParameter();
                    _Records[_CurrentIndex].MajorVersion = Msg.GetMajorVersionParameter();
                    _Records[_CurrentIndex].SubVersion = Msg.GetMinorVersionParameter();
                    _Records[_CurrentIndex].SubSubVersion = Msg.GetSubVersionParameter();
                    _Records[_CurrentIndex].SpecialVersion = Msg.GetSpecialVersionParameter();
                    // Next also runs inside the lock, so the following request is posted before a
                    // waiting timer callback can act.
                    _CurrentIndex++;
                    Next();
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
        }
    }
}
