/*
 * Checks small helpers: resource lookup with a default, the language chosen from the app culture,
 * typed XML attribute and element values, and number formatting for display. The language test
 * changes a shared static culture and restores it in finally.
 */
using System.Globalization;
using System.Xml;
using Evmenex.DMC.IDE.Util;
using Xunit;

namespace EvmenexDMCIDE.Tests
{
    public class UtilTests
    {
        [Theory]
        [InlineData("NoSuchKey")]
        [InlineData("(13,13)")]
        public void GetStringFallsBackToTheDefaultForMissingOrNonTextResources(string key)
        {
            // Each key gives back the default passed in.
            Assert.Equal("default", new AppGlobalBase().GetString(key, "default"));
        }

        [Theory]
        [InlineData("en-US", AppLanguages.English)]
        [InlineData("en-GB", AppLanguages.Default)]
        [InlineData(null, AppLanguages.Default)]
        public void LanguageIsEnglishOnlyForEnUs(string culture, AppLanguages expected)
        {
            // The culture is set on the DY.Core.Localization class while Language is read from the
            // Util one, so Language follows that static value; it is saved for restoring.
            var saved = DY.Core.Localization.AppGlobalBase.AppCulture;
            DY.Core.Localization.AppGlobalBase.AppCulture = culture == null ? null : new CultureInfo(culture);
            try
            {
                // Only the exact culture en-US gives English; en-GB or no culture gives Default.
                Assert.Equal(expected, new AppGlobalBase().Language);
            }
            finally
            {
                DY.Core.Localization.AppGlobalBase.AppCulture = saved;
            }
        }

        [Fact]
        public void XmlValuesRoundTripAndMissingOnesGiveDefaults()
        {
            var doc = new XmlDocument();
            var node = doc.AppendChild(doc.CreateElement("Slave"));
            XmlHelper.WriteXmlAttrValue(node, "Name", "io");
            XmlHelper.WriteXmlAttrValue(node, "Count", 5);
            // Base 16 stores hex: -1 is written as FFFFFFFF, its 32-bit two's complement, and
            // reads back as -1 only when read with base 16.
            XmlHelper.WriteXmlAttrValue(node, "Mask", -1, 16);
            XmlHelper.WriteXmlAttrValue(node, "On", true);
            // 0x80000002 does not fit an int, so it is passed as the negative int with the same
            // bits and compared as uint after reading.
            XmlHelper.WriteXmlNodeValue(node, "VendorId", unchecked((int)0x80000002u), 16);
            XmlHelper.WriteXmlNodeValue(node, "AxisNum", 4);
            XmlHelper.WriteXmlNodeValue(node, "Enabled", true);

            Assert.Equal("io", XmlHelper.ReadXmlAttrValue(node, "Name"));
            Assert.Equal(5, XmlHelper.ReadXmlAttrValue(node, "Count", 0));
            Assert.Equal("FFFFFFFF", XmlHelper.ReadXmlAttrValue(node, "Mask"));
            Assert.Equal(-1, XmlHelper.ReadXmlAttrValue(node, "Mask", 0, 16));
            Assert.True(XmlHelper.ReadXmlAttrValue(node, "On", false));
            Assert.Equal(0x80000002u, (uint)XmlHelper.ReadXmlNodeValue(node, "VendorId", 0, 16));
            Assert.Equal(4, XmlHelper.ReadXmlNodeValue(node, "AxisNum", 0));
            Assert.True(XmlHelper.ReadXmlNodeValue(node, "Enabled", false));

            // Untyped reads of a missing name give null; typed reads give the default passed in,
            // even when the node itself is null.
            Assert.Null(XmlHelper.ReadXmlAttrValue(node, "Missing"));
            Assert.Equal(7, XmlHelper.ReadXmlAttrValue(node, "Missing", 7));
            Assert.Null(XmlHelper.ReadXmlNodeValue(node, "Missing"));
            Assert.Equal(7, XmlHelper.ReadXmlNodeValue(node, "Missing", 7, 16));
            Assert.True(XmlHelper.ReadXmlNodeValue(null, "Missing", true));
        }

        [Theory]
        [InlineData(0.0, "0")]
        [InlineData(3.14159, "3.14")]
        [InlineData(-123.456789, "-123.4568")]
        [InlineData(0.0000123, "1.23E-5")]
        public void ValueToStringPicksDecimalsByMagnitude(double value, string expected)
        {
            // Zero prints as "0", 3.14159 keeps two decimals, -123.456789 keeps four, and
            // 0.0000123 switches to exponent form.
            Assert.Equal(expected, FormHelper.ValueToString(value));
        }
    }
}
