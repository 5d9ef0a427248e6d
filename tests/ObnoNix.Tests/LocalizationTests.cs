/*
 * Checks that text and layout follow CultureInfo.CurrentUICulture. Translate gives a key's
 * resource text, LayoutManager picks margins and a link width per language, and DoNotDisturbTimes
 * formats its hours in the culture's clock. Each theory sets the culture on the test thread before
 * it creates the object it checks.
 */
namespace ObnoNix.Tests
{
    using System.Globalization;
    using ObnoNix.Model;
    using UI.Localization;
    using Xunit;

    public class LocalizationTests
    {
        [Fact]
        public void TranslateGivesTheResourceTextOfAKey()
        {
            Assert.Equal("Settings", TranslationManager.Instance.Translate("Settings"));
            // FlowDirection is a key like any other; its resource text is expected to be the
            // direction name LeftToRight.
            Assert.Equal("LeftToRight", TranslationManager.Instance.Translate("FlowDirection"));
        }

        [Theory]
        [InlineData("de-DE", "15,0,0,12", "45,0,0,5", 215)]
        [InlineData("ru-RU", "10,0,0,12", "40,0,0,5", 220)]
        [InlineData("tr-TR", "15,0,0,12", "45,0,0,5", 215)]
        [InlineData("en-US", "20,0,0,12", "60,0,0,5", 200)]
        public void LayoutValuesFollowTheLanguage(string culture, string arrowMargin, string linkTextMargin, int linkTextWidth)
        {
            // Set first, so the LayoutManager created next sees this culture.
            CultureInfo.CurrentUICulture = new CultureInfo(culture);

            LayoutManager layoutManager = new LayoutManager();

            Assert.Equal(arrowMargin, layoutManager.ArrowMargin);
            Assert.Equal(linkTextMargin, layoutManager.LinkTextMargin);
            Assert.Equal(linkTextWidth, layoutManager.LinkTextWidth);
            // Alignment and ImageOrientation are expected to be the same for all four cultures;
            // only the margins and width differ.
            Assert.Equal("Left", layoutManager.Alignment);
            Assert.Equal(1, layoutManager.ImageOrientation);
        }

        [Theory]
        [InlineData("en-US", "10:00 PM", "6:00 AM")]
        [InlineData("de-DE", "22:00", "06:00")]
        public void QuietHourStringsFollowTheLanguage(string culture, string start, string end)
        {
            CultureInfo.CurrentUICulture = new CultureInfo(culture);

            // 22 and 6 are hours: en-US expects 10:00 PM and 6:00 AM, de-DE expects 22:00 and
            // 06:00.
            DoNotDisturbTimes times = new DoNotDisturbTimes(22, 6);

            Assert.Equal(start, times.StartTimeString);
            Assert.Equal(end, times.EndTimeString);
        }
    }
}
