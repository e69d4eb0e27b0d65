using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Standard;
using BRARINIA.ZENRELIA.Data.Units;
using Moq;
using Xunit;

namespace BRARINIA.Tests
{
    // A small installation as the configuration tool builds it: the system, one G3 control unit
    // under it, and on its first loop a manual call point, an optical detector and a beacon. The
    // document (DocumentG3, part 099) is stood in for by a mock that hands out the G3 limits, the
    // Swedish convention, the system and the control unit.
    public class InstallationModelTests
    {
        private readonly Mock<IDocument> _Doc = new Mock<IDocument>();
        private readonly EBLSystem _System;
        private readonly ControlUnit _CU;
        private readonly Loop _Loop;
        private readonly Convention _Convention;

        public InstallationModelTests()
        {
            Convention.Create();
            _Convention = Convention.Conventions[Convention.GetIndexFromConventionId(0)];
            _Doc.Setup(d => d.Constants).Returns(new Constants());
            _Doc.Setup(d => d.Convention).Returns(_Convention);
            Application.Instance.Document = _Doc.Object;
            _System = new EBLSystem(_Doc.Object, "");
            _Doc.Setup(d => d.FireAlarmSystem).Returns(_System);
            _CU = new G3ControlUnit("Building A", 1, _System);
            _Doc.Setup(d => d.ControlUnits).Returns(new[] { _CU });
            _Loop = _CU.Loops[0];
        }

        private T Add<T>(T LU, uint Id, string Name) where T : LoopUnit
        {
            LU.Id = Id;
            LU.Name = Name;
            LU.Parent = _Loop;
            _Loop.LoopUnits.ValidateForAdd(LU);
            _Loop.AddLoopUnit(LU);
            return LU;
        }

        [Fact]
        public void SmallInstallation_HasItsHierarchyNamesAndAddresses()
        {
            var mcp = Add(new MCP3333(), 5, "Entrance MCP");
            Add(new OPT4301(), 2, "Office detector");
            Add(new AddressableBeacon4380(), 9, "Hall beacon");

            Assert.Equal(new uint[] { 2, 5, 9 }, _Loop.LoopUnits.Items.Select(u => u.Id).ToArray());
            Assert.Same(_CU, mcp.ParentControlUnit);
            Assert.Same(_Loop, mcp.ParentLoop);
            Assert.Equal("Building A, " + _Loop.Name + ", Entrance MCP", mcp.HierarchicalName);
            Assert.Equal(_CU.IdName + ", " + _Loop.IdName + ", " + mcp.IdName, mcp.HierarchicalIdName);
            Assert.Equal("S0C1L0U5", mcp.EBLAddress);
            Assert.Same(mcp, _CU.FindEBLObjectWithEBLAddress("L0U5"));
            Assert.Equal(3, _CU.GetNumberOfLoopUnits());
            Assert.Equal(1, _CU.GetNumberOfLoopUnits(LoopUnit.ManualCallPoint3333));
        }

        [Fact]
        public void LoopRefusesATakenOrOutOfRangeAddress_WithItsMessage()
        {
            Add(new MCP3333(), 5, "MCP");

            var same = new OPT4301 { Id = 5, Parent = _Loop };
            var e = Assert.Throws<UserErrorException>(() => _Loop.LoopUnits.ValidateForAdd(same));
            Assert.Equal(string.Format(Resources.LoopUnitAddressExistAlready, 5), e.Message);

            var outside = new OPT4301 { Id = 300, Parent = _Loop };
            e = Assert.Throws<UserErrorException>(() => _Loop.LoopUnits.ValidateForAdd(outside));
            Assert.Equal(string.Format(Resources.LoopUnitAddressMustBeBetween, 1, 255), e.Message);

            Assert.Equal(6u, _Loop.SuggestLoopUnitId());
        }

        [Fact]
        public void ConventionRefusesOneBeaconTooManyOnALoop()
        {
            uint max = _Doc.Object.Constants.MaxNumberOf4380PerLoop;
            for (uint i = 1; i <= max; i++)
                Add(new AddressableBeacon4380(), i, "Beacon " + i);
            var results = new List<ValidateResult>();
            _Convention.ValidateNumberOf4380(_Doc.Object, results);
            Assert.Empty(results);

            Add(new AddressableBeacon4380(), max + 1, "One too many");
            _Convention.ValidateNumberOf4380(_Doc.Object, results);
            var tooMany = Assert.Single(results);
            Assert.IsType<TooMany4380LoopUnits>(tooMany);
            Assert.Equal(ValidateResult.eResult.SystemError, tooMany.Category);
        }

        [Fact]
        public void LoopValidation_ReportsHighAddressesAndUnmonitoredResistance()
        {
            Add(new OPT4301(), 254, "Too high");
            _Loop.MonitorLoopResistance = false;
            var results = new List<ValidateResult>();
            _Convention.ValidateLoops(_Doc.Object, results);

            Assert.Equal(2, results.Count);
            Assert.Equal(ValidateResult.eResult.SystemError, results[0].Category);
            Assert.Equal(ValidateResult.eResult.Warning, results[1].Category);
        }

        // A zone holding both an address-zero point and an addressed
        // point is reported as not unique.
        [Fact]
        public void AlarmZoneWithAddressZeroAndAddressedPoints_IsReportedNotUnique()
        {
            var mcp = Add(new MCP3333(), 5, "MCP");
            var zonePoint = new AlarmPoint(mcp) { Zone = 3, Address = 0 };
            var addressed = new AlarmPoint(mcp) { Zone = 3, Address = 1 };
            _Doc.Setup(d => d.AlarmPoints).Returns(new[] { zonePoint, addressed });
            var results = new List<ValidateResult>();
            _Convention.ValidateAlarmZones(_Doc.Object, results);

            Assert.IsType<AlarmZoneNotUnique>(Assert.Single(results));
        }

        // Detectors built from a grid row without a smoke
        // detector disable channel compare without throwing, as do aspirating detector settings
        // whose alternative time channel was never set.
        [Fact]
        public void DetectorsWithoutDisableChannel_CompareEqual()
        {
            var alg = new Algorithm();
            var tc = new InternalTimeChannel();
            Assert.True(new AMD4400i("D", 1, _Loop, 1, 1, null, null, false, null, "", alg, alg, tc, null)
                .EBLEquals(new AMD4400i("D", 1, _Loop, 1, 1, null, null, false, null, "", alg, alg, tc, null)));
            Assert.True(new AMD5400i("D", 1, _Loop, 1, 1, null, null, false, null, "", alg, alg, tc, null)
                .EBLEquals(new AMD5400i("D", 1, _Loop, 1, 1, null, null, false, null, "", alg, alg, tc, null)));
            Assert.True(new AspectLazeerSpecificInformation().EBLEquals(new AspectLazeerSpecificInformation()));
        }

        // A template that cannot be written reports the failure to the caller.
        [Fact]
        public void TemplateSaveToAMissingFolder_Throws()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N"), "template.xml");
            Assert.ThrowsAny<System.IO.IOException>(() => GenericEightInEightOutTemplate.Save(new GenericEightInEightOutTemplate(), path));
        }

        // The clone of a collection without id or count limits
        // takes any id, as the collection itself does.
        [Fact]
        public void CloneOfUnlimitedCollection_TakesAnyId()
        {
            var clone = (EBLObjectCollection<AlarmPoint>)new EBLObjectCollection<AlarmPoint>("Points").Clone();

            clone.ValidateForAdd(new AlarmPoint { Id = 5 });
            clone.Add(new AlarmPoint { Id = 5 });
            Assert.Equal(1, clone.Count);
        }

        // The suggested isolator number is the lowest one free among the
        // isolators directly on the loop; a repeater's isolators are numbered on their own.
        [Fact]
        public void LoopSuggestsTheLowestFreeIsolatorNumber()
        {
            Add(new ASI4477("", 0, _Loop, 0), 1, "SCI 0");
            Add(new ASI4477("", 0, _Loop, 2), 2, "SCI 2");
            var rep = Add(new Repeater4585("", 0, _Loop), 10, "Repeater");
            for (uint i = 0; i < 5; i++)
                rep.AddLoopUnit(new ASI4477("", 20 + i, rep, i));

            Assert.Equal(1u, _Loop.SuggestSCISequenceNumber());
        }

        // A unit whose further address is a repeater's address
        // clashes with it; a 2000-series unit, stored at its address plus 128, does not.
        [Fact]
        public void UnitSpanningARepeatersAddress_ClashesWithIt()
        {
            Add(new Repeater4585("", 0, _Loop), 12, "Repeater");
            Add(new Repeater4585("", 0, _Loop), 130, "Repeater 2");

            Assert.True(_Loop.LoopUnits.IdExist(new ZoneInterfaceFor4Zones9905 { Id = 10 }));
            Assert.False(_Loop.LoopUnits.IdExist(new MCP2333 { Id = 2 }));
        }

        // A unit edited in place keeps its cached grid row until the loop grid clears the rows
        // on a refresh; the row rebuilt after that shows the new name and alarm point.
        [Fact]
        public void EditedUnit_GridRowAfterClearShowsTheNewValues()
        {
            var box = Add(new ADB2330(), 3, "Fire alarm box");
            box.GetDGVRecords();
            box.Name = "Stair fire alarm box";
            box.AlarmPoint.Zone = 7;
            box.ClearDGVRecords();
            var row = Assert.Single(box.GetDGVRecords());
            Assert.Equal("Stair fire alarm box", row.Name);
            Assert.Equal(7u, row.Zone);

            foreach (LoopUnit lu in new LoopUnit[] { new BRARINIA.ZENRELIA.Data.Units.Dalrinor.IOUnitBase(LoopUnit.DalrinorIOUnit1200),
                new BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyLEDUnit(105) })
            {
                lu.GetDGVRecords();
                lu.Name = "Renamed";
                lu.ClearDGVRecords();
                Assert.Equal("Renamed", lu.GetDGVRecords()[0].Name);
            }
        }
    }
}
