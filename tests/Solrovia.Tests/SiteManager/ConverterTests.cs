using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters;
using Solrovia.Configuration;
using Xunit;

namespace Solrovia.Tests
{
    // The site objects load WinForms (editors, the property grid): the classes of this collection run one after another.
    [Collection("Site object forms")]
    public class ConverterTests
    {
        [Fact]
        public void CommaDelimitedCollectionConvertsBothWays()
        {
            var converter = new CommaDelimitedCollectionConverter<int, List<int>>();

            var numbers = (List<int>)converter.ConvertFrom(null, CultureInfo.InvariantCulture, " 4, 9 ,,12");
            Assert.Equal(new[] { 4, 9, 12 }, numbers);
            Assert.Equal("4,9,12", converter.ConvertTo(null, CultureInfo.InvariantCulture, numbers, typeof(string)));
            Assert.Null(converter.ConvertTo(null, CultureInfo.InvariantCulture, new List<int>(), typeof(string)));
        }

        [Fact]
        public void PasswordPolicyConvertsBetweenItsTextAndItsRule()
        {
            // The converter of the Password Rule setting. Its owner, ApplicationServerSettingsData, does not load under
            // Mono (Mono has no System.DirectoryServices.AccountManagement, the type of its ContextOptions field), so
            // the converter is worked without the owner: the texts come from the resources.
            var converter = new PasswordRuleConverter(typeof(PasswordRule));

            TypeConverter.StandardValuesCollection rules = converter.GetStandardValues(null);
            Assert.Equal(4, rules.Count);
            Assert.True(converter.GetStandardValuesExclusive(null));
            Assert.Equal("One Of Each", converter.ConvertTo(null, CultureInfo.CurrentCulture, PasswordRule.OneOfEach, typeof(string)));
            Assert.Equal("No Restriction", converter.ConvertTo(null, CultureInfo.CurrentCulture, PasswordRule.NoRestriction, typeof(string)));
            Assert.Equal(PasswordRule.OneUppercaseOneLowercase, converter.ConvertFrom(null, CultureInfo.CurrentCulture, "One Uppercase One Lowercase"));
            Assert.Equal(PasswordRule.OneDigitOneChar, converter.ConvertFrom(null, CultureInfo.CurrentCulture, "One Digit One Char"));
        }

        // Mends of the site objects' converters.

        [Fact]
        public void EncodingModeConverterConvertsToIntAsItSaysItCan()
        {
            var converter = new Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.EncodingModeConverter();

            Assert.True(converter.CanConvertTo(null, typeof(int)));
            Assert.Equal(5, converter.ConvertTo(null, CultureInfo.InvariantCulture, 5, typeof(int)));
        }

        [Fact]
        public void ConvertersThatOfferIntGiveAnInt()
        {
            // The retry count of a port lets the cast error through; the time of a site object, with no context, swallows it and gives "00:00".
            Assert.Equal(3, new ApplicationServer.SiteManagerCommon.ProtocolService.EpcpRetriesConverter().ConvertTo(null, CultureInfo.InvariantCulture, 3, typeof(int)));
            Assert.Equal(90, new ApplicationServer.SiteManagerCommon.AlveViks.IntegerToTimeSpanConverter().ConvertTo(null, CultureInfo.InvariantCulture, 90, typeof(int)));
        }

        // Site-manager converters and parameter blocks (039).

        /// <summary>The property grid's context for one property of the edited object.</summary>
        private sealed class GridContext : ITypeDescriptorContext
        {
            public GridContext(object instance, string property)
            {
                Instance = instance;
                PropertyDescriptor = TypeDescriptor.GetProperties(instance)[property];
            }
            public GridContext(object[] selection, string property)
            {
                Instance = selection;
                PropertyDescriptor = TypeDescriptor.GetProperties(selection[0])[property];
            }
            public object Instance { get; private set; }
            public PropertyDescriptor PropertyDescriptor { get; private set; }
            public IContainer Container { get { return null; } }
            public object GetService(Type serviceType) { return null; }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }
        }

        /// <summary>Records what the site objects show to the user.</summary>
        private sealed class RecordingDisplay : Attributes.IDisplayError
        {
            public readonly List<string> Shown = new List<string>();
            public void DisplayError(Exception exception) { Shown.Add(exception.Message); }
            public void DisplayInfo(string message, string caption) { Shown.Add(message); }
            public System.Windows.Forms.DialogResult DisplayWarning(string message, string caption) { return System.Windows.Forms.DialogResult.OK; }
            public void DisplayGeneratedInfo(string message, string caption) { Shown.Add(message); }
            public System.Windows.Forms.DialogResult DisplayGeneratedWarning(string message, string caption) { return System.Windows.Forms.DialogResult.OK; }
        }

        [Fact]
        public void HeartbeatTimeInAWrongFormatShowsTheFormatMessageEachTime()
        {
            var display = new RecordingDisplay();
            var contactId = new ApplicationServer.SiteManagerCommon.AlveViks.GpipContactId { DisplayProvider = display };
            var context = new GridContext(contactId, "HeatBeatTime");
            TypeConverter converter = context.PropertyDescriptor.Converter;

            Assert.Equal(new TimeSpan(0, 2, 30), converter.ConvertFrom(context, CultureInfo.InvariantCulture, "0:2:30"));
            Assert.Equal(new TimeSpan(12, 0, 0), converter.ConvertFrom(context, CultureInfo.InvariantCulture, "2:30"));
            Assert.Equal(new TimeSpan(12, 0, 0), converter.ConvertFrom(context, CultureInfo.InvariantCulture, "two"));
            Assert.Equal(new[] { "Invalid_Format_HourMinuteSecond", "Invalid_Format_HourMinuteSecond" }, display.Shown);
        }

        [Fact]
        public void IPAddressTextThatDoesNotParseIsRefusedNotStoredAsEmpty()
        {
            var contactId = new ApplicationServer.SiteManagerCommon.AlveViks.GpipContactId();
            var context = new GridContext(contactId, "IPAddress");
            TypeConverter converter = context.PropertyDescriptor.Converter;

            Assert.Equal("10.0.0.7", converter.ConvertFrom(context, CultureInfo.InvariantCulture, "10.0.0.7"));
            Assert.Equal(string.Empty, converter.ConvertFrom(context, CultureInfo.InvariantCulture, string.Empty));
            // A typo must not become the empty address: the grid gets the error and keeps the old value.
            Assert.Throws<FormatException>(() => converter.ConvertFrom(context, CultureInfo.InvariantCulture, "10.0.0.7x"));
        }

        [Fact]
        public void ThousandthsShownAndReadBackKeepTheirValue()
        {
            var converter = new ApplicationServer.SiteManagerCommon.AlveViks.IntegerToFloatConverter();

            Assert.Equal("1.50", converter.ConvertTo(null, CultureInfo.InvariantCulture, 1500, typeof(string)));
            // Committing the shown text of 13.234 V must store 13234 again, not 13230.
            string shown = (string)converter.ConvertTo(null, CultureInfo.InvariantCulture, 13234, typeof(string));
            Assert.Equal(13234, converter.ConvertFrom(null, CultureInfo.InvariantCulture, shown));

            // Text that is no number keeps the stored voltage; the grid would write null back as 0.
            var container = new ApplicationServer.SiteManagerCommon.AlveViks.AlveVikGenericNodeContainer
            {
                DataObject = new Configuration.ConfigurationCommon.Device8303PowerSupplyConfiguration { ExpectedInputVoltageRangeLowerBound = 12000 }
            };
            var context = new GridContext(container, "ExpectedInputVoltageRangeLowerBound");
            Assert.Equal(12000, context.PropertyDescriptor.Converter.ConvertFrom(context, CultureInfo.InvariantCulture, "twelve"));
        }

        // Mends of the site objects' converters (039).

        [Fact]
        public void ShowingAnInputKeepsTheSiaCodeItHasStored()
        {
            var input = new ApplicationServer.SiteManagerCommon.AlveViks.Input
            {
                InputCategory = Emcs.Translation.Zendenex.Configuration.MainCategory.Fire,
                SiaCode = ApplicationServer.SiteManagerCommon.AlveViks.Sia.FireTrouble
            };
            var context = new GridContext(input, "SiaCode");
            TypeConverter converter = context.PropertyDescriptor.Converter;

            // Only drawing the row: the stored code must stay, and show under its own name.
            object shown = converter.ConvertTo(context, CultureInfo.CurrentCulture, input.SiaCode, typeof(string));
            Assert.Equal(ApplicationServer.SiteManagerCommon.AlveViks.Sia.FireTrouble, input.SiaCode);
            Assert.Equal(ResourceManagement.ResourceManager.GetString("Input_Enum_SIA_FireTrouble"), shown);
        }

        [Fact]
        public void ATimeTypedWrongKeepsTheTimeTheIntervalHad()
        {
            var interval = new ApplicationServer.Common.TimeScheduling.TimeInterval { DisplayProvider = new RecordingDisplay() };
            interval.TimeOn = new DateTime(1901, 1, 1, 8, 30, 0);
            var context = new GridContext(interval, "TimeOn");
            TypeConverter converter = context.PropertyDescriptor.Converter;

            // The grid writes back what the converter returns: a typo must not become an empty time.
            Assert.Equal(new DateTime(1901, 1, 1, 8, 30, 0), converter.ConvertFrom(context, CultureInfo.InvariantCulture, "8:3O"));
        }

        [Fact]
        public void ABaudRateTypedBeforeTheListWasOpenedIsRead()
        {
            var converter = new ApplicationServer.SiteManagerCommon.AlveViks.SupportedBaudRateConverter();

            Assert.Equal(9600, converter.ConvertFrom(null, CultureInfo.InvariantCulture, "9600"));
        }

        [Fact]
        public void AreaSettingsOfASelectionOfAreasStayDisabledWithoutAnError()
        {
            // With several areas selected the grid passes the selection, not one area, as the instance.
            var selection = new object[] { new ApplicationServer.SiteManagerCommon.AlveViks.Area(), new ApplicationServer.SiteManagerCommon.AlveViks.Area() };
            var noDayMode = new GridContext(selection, "NoDayMode");
            var outsideHourDuration = new GridContext(selection, "OutsideHourDuration");

            Assert.False(noDayMode.PropertyDescriptor.Converter.GetStandardValuesSupported(noDayMode));
            Assert.False(outsideHourDuration.PropertyDescriptor.Converter.CanConvertFrom(outsideHourDuration, typeof(string)));
        }
    }
}
