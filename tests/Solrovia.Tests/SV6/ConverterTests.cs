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
    // The site objects load WinForms (editors, the property grid): the SV6 classes run one after another.
    [Collection("SV6 forms")]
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
    }
}
