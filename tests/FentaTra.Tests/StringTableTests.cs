using System;
using Xunit;

namespace FentaTra.Tests
{
    // Under a test host Application.StartupPath is the host's folder, so the tables are loaded
    // from the test output folder, where the culture folders are copied.
    public class StringTableTests
    {
        static void Use(Language lang)
        {
            StringManager.GetString("IDS_ABOUT");
            StringManager.startupPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            StringManager.SetCurrentLanguageDisplay(lang);
        }

        [Fact]
        public void GetStringGivesTheEnglishText()
        {
            Use(Language.English);
            Assert.Equal("Date", StringManager.GetString("IDS_SD_DATE"));
            Assert.Equal("About", StringManager.GetString("IDS_ABOUT"));
        }

        [Fact]
        public void GetStringGivesTheSpanishTextAfterSwitchingLanguage()
        {
            Use(Language.Spanish);
            Assert.Equal("Info", StringManager.GetString("IDS_ABOUT"));
            Use(Language.English);
        }
    }
}
