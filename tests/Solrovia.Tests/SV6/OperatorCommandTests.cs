using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common.CommandManagement.Commands.Areas;
using Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.Tasks;
using Solrovia.Messaging.Enums;
using Xunit;

namespace Solrovia.Tests
{
    // The site objects load WinForms (editors, the property grid): the SV6 classes run one after another.
    [Collection("SV6 forms")]
    public class OperatorCommandTests
    {
        private static string element(string xml, string name)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            return document.GetElementsByTagName(name)[0].InnerText;
        }

        [Fact]
        public void ArmAreaCommandOfATaskBuildsItsCommandMessage()
        {
            // A command task creates its command from the command's type name, as the task screen does.
            var task = new CommandTask(typeof(AreaArmedModeCommand).FullName, null, null);
            var arm = Assert.IsType<AreaArmedModeCommand>(task.ParameterSource);
            Assert.Equal("AreaCommand", task.Subtype);
            arm.SiteNumber = 12;
            arm.ObjectId = 3;

            Assert.Equal("AreaArmedModeCommand", arm.Code);
            Assert.Equal(CommandWindowType.Area, arm.WndType);
            Assert.Equal("Area Armed Mode Command", arm.Name);

            // The message the command travels as: its parameters as XML, led by the type to rebuild.
            string message = arm.SerializedParameters;
            Assert.Equal(arm.FullTypeName, element(message, "FullTypeName"));
            Assert.Equal("12", element(message, "SiteNumber"));
            Assert.Equal("3", element(message, "ObjectId"));
            Assert.Equal("Armed", element(message, "AreaStateName"));

            var received = (AreaArmedModeCommand)new XmlSerializer(typeof(AreaArmedModeCommand)).Deserialize(new StringReader(message));
            Assert.Equal(12, received.SiteNumber);
            Assert.Equal(3, received.ObjectId);
            Assert.Equal(AreaState.Armed, received.AreaStateName);
        }

        [Fact]
        public void UnlockDoorCommandBuildsItsCommandMessage()
        {
            var unlock = new UnlockDoorCommand { SiteNumber = 7, ObjectId = 21, UnlockTime = 15 };
            Assert.Equal("UnlockDoorCommand", unlock.Code);
            Assert.Equal(CommandWindowType.Door, unlock.WndType);

            string message = unlock.SerializedParameters;
            Assert.Equal("15", element(message, "UnlockTime"));
            var received = (UnlockDoorCommand)new XmlSerializer(typeof(UnlockDoorCommand)).Deserialize(new StringReader(message));
            Assert.Equal(7, received.SiteNumber);
            Assert.Equal(21, received.ObjectId);
            Assert.Equal(15, received.UnlockTime);
        }
    }
}
