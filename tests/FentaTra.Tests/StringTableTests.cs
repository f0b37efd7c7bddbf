/*
 * Checks the translated string tables that StringManager serves. Use points StringManager at the
 * test output folder and switches its language, and the tests read known keys in English and
 * Spanish. The last test takes every key from the two English resource assemblies and fails for
 * any other language whose text for a key starts with "**". Because StringManager's language is
 * static, every test that changes it switches back to English before it ends.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

namespace FentaTra.Tests
{
    // Under a test host Application.StartupPath is the host's folder, so the tables are loaded
    // from the test output folder, where the culture folders are copied.
    public class StringTableTests
    {
        static void Use(Language lang)
        {
            // GetString is called once before startupPath is assigned, so any first-use setup in
            // StringManager runs before the path is overridden.
            StringManager.GetString("IDS_ABOUT");
            // BaseDirectory ends with a separator, which is trimmed off here.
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
            // Switching back leaves English in place for the tests that follow.
            Use(Language.English);
        }

        [Fact]
        public void EveryLanguageHasATextForEveryKey()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Keys come from the invariant-culture resource set of each English assembly, read
            // with createIfNotExists true and tryParents false.
            string[] keys = new[] { "Strings.en-US.dll", "Strings.en-US-sec.dll" }
                .SelectMany(dll => new ResourceManager("Strings", Assembly.LoadFile(Path.Combine(dir, "en-US", dll)))
                    .GetResourceSet(CultureInfo.InvariantCulture, true, false).Cast<DictionaryEntry>().Select(e => (string)e.Key)).ToArray();
            try
            {
                foreach (Language lang in new[] { Language.Spanish, Language.French, Language.German, Language.Italian, Language.Russian })
                {
                    Use(lang);
                    Assert.Empty(keys.Where(k => StringManager.GetString(k).StartsWith("**")).Select(k => lang + ": " + k));
                }
            }
            finally
            {
                // English is restored even if an assertion fails partway through the language
                // loop.
                Use(Language.English);
            }
        }
    }
}
