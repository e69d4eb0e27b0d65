using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.Lib.XML;
using XMLServer;
using Xunit;

namespace CALRIVEX.Tests
{
    // A unit's XML server on this machine (stubs/XMLServer) with the documents of unit 3.
    public sealed class UnitXmlServer : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "cx1xml_" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        public XMLServerStandIn Server;

        public UnitXmlServer(string global = "0", string version = "1")
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            Put("ServerInfo", "<ServerInfo UnitID='3' GlobalCamNumbering='" + global + "' Version='" + version + "' DBVersion='1' RunLevel='1'>" +
                "<Controller Name='Controller 1' Download='0' FireAlarm='1'/></ServerInfo>");
            Put("StructureList/0/0/3", "<Units><Unit UnitID='3' MainIPA='127.0.0.1' BackupIPA=''/></Units>");
            Put("StructureList/4/0/3", "<Cameras><Camera LogicalID='12' Title='Gate' IPA='10.0.0.12' Port='80'/></Cameras>");
            Put("StructureList/5/0/3", "<Recorders><Recorder LogicalID='7' Title='Rec' IPA='10.0.0.7' Port='8080' Username='u' Password='p' DeviceType='1'>" +
                "<VideoChnl Chnl='2' CameraLID='12'/></Recorder></Recorders>");
            Put("StructureList/7/0/3", "<Alarms>" +
                "<Alarm LogicalID='5' SrcType='1' SrcName='Gate' SrcDevType='0' SrcLID='12' Display=' Gate '/>" +
                "<Alarm LogicalID='6' SrcType='2' SrcName='Rec' SrcDevType='1' SrcLID='7' Display='Rec'/>" +
                "<Alarm LogicalID='8' SrcType='1' SrcName='Door' SrcDevType='0' SrcLID='13'/></Alarms>");
            Put("StructureList/14/0/3", "<FireAlarmUnits><FireAlarmUnit UnitID='1' ASC970UnitID='3' IPA='127.0.0.1' Port='5000' OriginID='2' LicenseKey='K'>" +
                "<ZoneAddress Zone='5' Addr='12' Name='Hall'><Camera LogicalID='300012'/></ZoneAddress></FireAlarmUnit></FireAlarmUnits>");
            Server = new XMLServerStandIn(Folder, Port);
        }

        public void Put(string path, string xml)
        {
            string file = Path.Combine(Folder, path.Replace('/', Path.DirectorySeparatorChar) + ".xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, xml);
        }

        // The controller's XMLServerSetup and login check against this server.
        public XMLServerInfo LoggedIn()
        {
            var xml = new XMLServerInfo { IpAddr = "127.0.0.1", PortNo = Port, UserID = "op1", ControllerID = 1 };
            xml.makePathXMLFiles();
            Assert.Equal((int)MsgUpdatingEnd.Success, xml.isLatest());
            return xml;
        }

        public void Dispose()
        {
            Server.Dispose();
            Directory.Delete(Folder, true);
        }
    }

    public class AlarmTests
    {
        [Fact]
        public void AlarmDefinitionsFromTheServerXmlLabelTheReportedAlarmStates()
        {
            using (var server = new UnitXmlServer())
            {
                var alarm = new ClsAlarm { info = server.LoggedIn() };
                Assert.Equal(0, alarm.setXML());

                alarm.setAlarmState(new[] { 5, 6, 99 }, new short[] { (short)AlarmStatus.AlarmActive, (short)AlarmStatus.AlarmAcknowledge, 0 }, new short[] { 0, 1, 0 });
                Assert.Equal(3, alarm.AlmDataList.Count);
                Assert.Equal("Gate C0300012", alarm.AlmDataList[0].myStructAlmXML.strDisplay);
                Assert.Equal((short)AlarmStatus.AlarmActive, alarm.AlmDataList[0].nAlarmState);
                Assert.Equal("Rec R0300007", alarm.AlmDataList[1].myStructAlmXML.strDisplay);
                Assert.Equal(1, alarm.AlmDataList[1].nSourceType);
                Assert.Null(alarm.AlmDataList[2].myStructAlmXML);

                // A new report replaces the states; alarm 8 has no Display and was dropped.
                alarm.setAlarmState(new[] { 8 }, new short[] { 1 }, new short[] { 0 });
                Assert.Null(Assert.Single(alarm.AlmDataList).myStructAlmXML);
            }
        }

        [Fact]
        public void GlobalNumberingLabelsCamerasWithTheSevenDigitIdAndRecordersWithTheUnit()
        {
            using (var server = new UnitXmlServer(global: "1"))
            {
                var alarm = new ClsAlarm { info = server.LoggedIn() };
                Assert.Equal(0, alarm.setXML());
                alarm.setAlarmState(new[] { 5, 6 }, new short[] { 2, 2 }, new short[] { 0, 0 });
                Assert.Equal("Gate C0000012", alarm.AlmDataList[0].myStructAlmXML.strDisplay);
                Assert.Equal("Rec R0300007", alarm.AlmDataList[1].myStructAlmXML.strDisplay);
            }
        }

        [Fact]
        public void MissingAlarmListFailsAndAnUnreachableServerIsAConnectError()
        {
            using (var server = new UnitXmlServer())
            {
                var xml = server.LoggedIn();
                xml.DeleteStructureList(7, 0, 3);
                File.Delete(Path.Combine(server.Folder, "StructureList", "7", "0", "3.xml"));
                Assert.Equal(-1, new ClsAlarm { info = xml }.setXML());

                var nowhere = new XMLServerInfo { IpAddr = "127.0.0.1", PortNo = server.Port };
                server.Server.Dispose();
                Assert.Equal((int)MsgUpdatingEnd.ConnectError, nowhere.isLatest());
            }
        }
    }

    public class XmlServerInfoTests
    {
        [Fact]
        public void ListsComeFromTheCacheUntilTheServerVersionChanges()
        {
            using (var server = new UnitXmlServer())
            {
                var xml = server.LoggedIn();
                int asked = server.Server.Requests;
                server.Put("StructureList/4/0/3", "<Cameras/>");
                Assert.Contains("Gate", xml.getStructureList(StructureLayer.VideoInputLayer, 0, 3).XmlData);
                Assert.Equal(asked, server.Server.Requests);

                server.Put("ServerInfo", "<ServerInfo UnitID='3' Version='2'/>");
                Assert.Equal((int)MsgUpdatingEnd.Success, xml.isLatest());
                Assert.Equal("<Cameras/>", xml.getStructureList(StructureLayer.VideoInputLayer, 0, 3).XmlData);
            }
        }

        [Fact]
        public void RecorderAndFireAlarmUnitsAreFoundThroughTheUnitLists()
        {
            using (var server = new UnitXmlServer())
            {
                var xml = server.LoggedIn();
                clsRecorder rec = xml.getRecorderInfo(3, 12);
                Assert.Equal("10.0.0.7", rec.IPAddr);
                Assert.Equal(2, rec.ChNo);
                Assert.Equal(7, xml.getRecorderID(3, 12));
                Assert.Equal(-1, xml.getRecorderID(3, 13));
                Assert.Equal("10.0.0.12:80", xml.getCamIPAndPort(3, 12));

                var fire = Assert.Single(xml.fireAlarmUnitInfoList);
                Assert.Equal(5000, fire.port);
                Assert.Equal("K", fire.LicenseKey);
                var zone = Assert.Single(xml.zoneAddrInfoList);
                Assert.Equal(1, zone.fireAlarmUnitID);
                Assert.Equal("300012", Assert.Single(zone.camLIDList));
                Assert.Equal("0", xml.Download);
                Assert.True(xml.IsFireAlarmControl);
            }
        }
    }
}
