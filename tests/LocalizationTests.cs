/*
 * Checks that C1DescriptionAttribute and C1CategoryAttribute show a string from the Strings table,
 * else their fallback text, else the key itself, and that their constructors reject bad arguments.
 */
using System;
using System.ComponentModel;
using C1.Win.Localization;
using Xunit;

namespace IxriDor.Win.Tests
{
    // The string table: Strings.resx, embedded as IxriDor.Win.Tests.Strings.resources.
    public class Strings
    {
    }

    public class LocalizationTests
    {
        class Motor
        {
            [C1Description(typeof(Strings), "Speed", "Speed fallback"), C1Category(typeof(Strings), "Motion", "Motion fallback")]
            public int Speed { get; set; }

            /// <summary>
            /// Motor embeds no string table, so StringsManager catches the missing-resource
            /// exception and the Power fallback is shown.
            /// </summary>
            [C1Description(typeof(Strings), "Torque", "Torque fallback"), C1Category(typeof(Motor), "Power", "Power fallback")]
            public int Torque { get; set; }

            /// <summary>
            /// An empty fallback and a missing one are both expected to give the key, as Weight and
            /// Mass show.
            /// </summary>
            [C1Description(typeof(Strings), "Weight", ""), C1Category(typeof(Strings), "Mass")]
            public int Weight { get; set; }
        }

        [Fact]
        public void PropertiesShowTheTableStringElseTheFallbackElseTheKey()
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(Motor));

            Assert.Equal("How fast the motor turns", properties["Speed"].Description);
            Assert.Equal("Movement", properties["Speed"].Category);
            Assert.Equal("Torque fallback", properties["Torque"].Description);
            Assert.Equal("Power fallback", properties["Torque"].Category);
            Assert.Equal("Weight", properties["Weight"].Description);
            Assert.Equal("Mass", properties["Weight"].Category);
        }

        [Fact]
        public void ConstructorsRejectAnEmptyKeyOrNoStringsType()
        {
            // Assert.Throws wants the exact type, so this tells ArgumentNullException apart from
            // the ArgumentException expected for a null strings type.
            Assert.Throws<ArgumentNullException>(() => new C1DescriptionAttribute(typeof(Strings), "", "text"));
            Assert.Throws<ArgumentException>(() => new C1DescriptionAttribute(null, "Speed", "text"));
            Assert.Throws<ArgumentException>(() => new C1CategoryAttribute(null, "Motion", "text"));
        }
    }
}
