using System;
using System.Linq;
using Solrovia.Emcs.Translation.Zendenex;
using Solrovia.Emcs.Translation.Zendenex.Commands.Output;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Emcs.Translation.Zendenex.Translation;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Xunit;

namespace Solrovia.Tests
{
    public class ZendenexTranslatorTests
    {
        // A head-end computer of system 7 that talks to its RTUs directly.
        private static readonly LogicalAddress computer = new LogicalAddress(7, NodeType.Computer, 1);

        private static InputEventMessage translate(ZendenexTranslator translator, ZendenexEvent alarm)
        {
            byte[] frame = new ZendenexMessage(42, 0, false, false, alarm).GetBytes();
            return translator.ToMessage(frame).OfType<InputEventMessage>().Single();
        }

        [Fact]
        public void AlarmEventBytesBecomeAnInputEventOfTheRtu()
        {
            var translator = new ZendenexTranslator(computer, null);
            var time = new DateTime(2026, 6, 21, 14, 30, 15);

            InputEventMessage alarm = translate(translator, new ExternalAlarmSetEvent(ExternalAlarmType.GeneralAlarm, 3, 3, 1, VocabularyList.GreatBritain, 0, time));
            Assert.Equal(InputEventType.Alarm, alarm.EventType);
            Assert.False(alarm.Restore);
            Assert.Equal(3u, alarm.ObjectId);
            Assert.Equal(new LogicalAddress(7, 42), alarm.EventAddress);
            Assert.Equal(new LogicalAddress(7, NodeType.Rtu, 42, OpenAlveVikType.Controller, 1), alarm.LogicalSourceAddress);

            InputEventMessage reset = translate(translator, new ExternalAlarmResetEvent(ExternalAlarmType.GeneralAlarm, 3, 3, 1, VocabularyList.GreatBritain, 0, time));
            Assert.Equal(InputEventType.Alarm, reset.EventType);
            Assert.True(reset.Restore);
        }

        [Fact]
        public void OutputCommandsBecomeTheOutputFramesOfTheirRtu()
        {
            var translator = new ZendenexTranslator(computer, null);
            var rtu42 = new LogicalAddress(7, 42);

            var on = new ZendenexMessage(translator.GetBytes(new OutputActivateCommand(computer, rtu42, TimeSpan.FromMinutes(4), 5, false)), 0);
            Assert.Equal(ZendenexFunctionCode.ActivateOrIsolateOutput, on.FunctionCode);
            Assert.Equal(42, on.RtuNumber);
            var activate = Assert.IsAssignableFrom<ActivateOrIsolateOutputCommand>(on.Payload);
            Assert.Equal(5, activate.OutputNumber);
            Assert.Equal(ActivateIsolateOutputCommandType.Activate, activate.CommandType);

            var off = new ZendenexMessage(translator.GetBytes(new OutputActivateCommand(computer, rtu42, TimeSpan.FromMinutes(4), 5, true)), 0);
            Assert.Equal(ZendenexFunctionCode.DeactivateOrDeisolateOutput, off.FunctionCode);
            var deactivate = Assert.IsAssignableFrom<DeactivateOrDeisolateOutputCommand>(off.Payload);
            Assert.Equal(5, deactivate.OutputNumber);
            Assert.Equal(DeactivateDeisolateOutputCommandType.Deactivate, deactivate.CommandType);
        }
    }
}
