using System;
using System.Linq;
using System.Reflection;
using Xunit;
using EBL128 = BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;
using EBL512 = BRARINIA.ZENRELIA.ControlUnitTexts.EBL512;
using EBLG3 = BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;
using EBLG3V24 = BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3V24;
using EBLWin = BRARINIA.ZENRELIA.ControlUnitTexts.EBLWin;
using FR7 = BRARINIA.ZENRELIA.ControlUnitTexts.FR7;

namespace BRARINIA.Tests
{
    public class ControlUnitTextsTests
    {
        // Every public text of every panel family, read the way the messages and deviations read
        // them, under the two languages the tool runs in: none may be missing from its resources.
        [Theory]
        [InlineData("en-US")]
        [InlineData("sv-SE")]
        public void EveryPanelFamilyHasEveryTextInBothCultures(string culture)
        {
            EBL128.Texts.SetLanguage(culture);
            EBL512.Texts.SetLanguage(culture);
            EBLG3.Texts.SetLanguage(culture);
            FR7.Texts.SetLanguage(culture);
            EBLWin.EBLWinTexts.Culture = new System.Globalization.CultureInfo(culture);

            foreach (Type t in new[] { typeof(EBL128.Texts), typeof(EBL512.Texts), typeof(EBL512.EBL512Texts), typeof(EBLG3.Texts),
                                       typeof(EBLG3.EBLG3Texts), typeof(EBLWin.EBLWinTexts), typeof(FR7.Texts), typeof(EBLG3V24.Texts) })
            {
                var props = t.GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)).ToList();
                Assert.NotEmpty(props);
                var missing = props.Where(p => string.IsNullOrEmpty((string)p.GetValue(null))).Select(p => p.Name).ToList();
                Assert.True(missing.Count == 0, t.FullName + " lacks " + string.Join(", ", missing.Take(10)));
            }
        }
    }
}
