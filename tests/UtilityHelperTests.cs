/*
 * Exercises the static UtilityHelper methods for strings, enums, the thread culture and directory
 * copying. The culture test changes the current thread's cultures and restores both in a finally
 * block. The copy test builds a small source tree in a TempFolder, which is deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

namespace Zensaro.AnalysisApplication.Infrastructure.Tests
{
    public class UtilityHelperTests
    {
        /// <summary>
        /// A local enum with one member that has a Description attribute and one that has none, for
        /// the description lookups.
        /// </summary>
        private enum Sample
        {
            [Description("Described value")]
            Described,
            Plain
        }

        [Fact]
        public void StringHelpers()
        {
            // Two specific exception messages map to an empty string, and any other message comes
            // back unchanged.
            Assert.Equal(string.Empty, UtilityHelper.DealSpecialException("Collection was modified; enumeration may not execute."));
            Assert.Equal(string.Empty, UtilityHelper.DealSpecialException("DialogResult can be set only after Window is created"));
            Assert.Equal("Other failure", UtilityHelper.DealSpecialException("Other failure"));
            // StopWith returns the text before the separator, and it throws
            // ArgumentOutOfRangeException when the separator is absent.
            Assert.Equal("abc", UtilityHelper.StopWith("abc.def", "."));
            Assert.Throws<ArgumentOutOfRangeException>(() => UtilityHelper.StopWith("abc", "."));
            // GetFileName drops both the folder and the extension.
            Assert.Equal("file", UtilityHelper.GetFileName(@"C:\dir\file.txt"));
            // An accented Latin letter does not count as wide, while a CJK character does.
            Assert.False(UtilityHelper.StringHasWideCharacters("caf\u00e9"));
            Assert.True(UtilityHelper.StringHasWideCharacters("a\u4e2d"));
            Assert.True(UtilityHelper.StringHasSingleQuotes("it's"));
            // A null string is reported as having no quote rather than causing a throw.
            Assert.False(UtilityHelper.StringHasSingleQuotes(null));
        }

        [Fact]
        public void EnumHelpers()
        {
            Assert.Equal("Described value", UtilityHelper.GetDescription(Sample.Described));
            Assert.Equal("Plain", UtilityHelper.GetDescription(Sample.Plain));
            // An undefined enum value falls back to its number as text: casting 5 gives "5".
            Assert.Equal("5", UtilityHelper.GetDescription((Sample)5));
            // Described is passed, yet "PLAIN" still matches, so the test expects any member name
            // of the value's enum type to match, ignoring case.
            Assert.True(UtilityHelper.CheckStringValueInEnum("PLAIN", Sample.Described));
            Assert.False(UtilityHelper.CheckStringValueInEnum("Other", Sample.Described));
        }

        [Fact]
        public void SetCurrentCultureSwitchesACommaDecimalCultureToUnitedStates()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            var uiCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // German culture uses a comma as its decimal separator, and CultureSettingIsOk is
                // expected to reject it.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.False(UtilityHelper.CultureSettingIsOk());

                // SetCurrentCulture reports success and leaves the thread on en-US, which then
                // passes the check.
                Assert.True(UtilityHelper.SetCurrentCulture());

                Assert.Equal("en-US", Thread.CurrentThread.CurrentCulture.Name);
                Assert.True(UtilityHelper.CultureSettingIsOk());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }

        [Fact]
        public void CopyDirectorySkipsFilteredExtensionsAndRecurses()
        {
            using (var folder = new TempFolder())
            {
                folder.Write(@"source/a.txt", "a");
                folder.Write(@"source/b.log", "b");
                folder.Write(@"source/sub/c.txt", "c");

                // The first copy recurses and skips .log files. The second copies only the top
                // level, with no filter. The third has a source that does not exist and is
                // expected to create nothing and not throw.
                UtilityHelper.CopyDirectory(folder.Path("source"), folder.Path("all"), new List<string> { ".log" }, true);
                UtilityHelper.CopyDirectory(folder.Path("source"), folder.Path("top"), new List<string>(), false);
                UtilityHelper.CopyDirectory(folder.Path("missing"), folder.Path("none"), new List<string>(), true);

                Assert.Equal("a", File.ReadAllText(folder.Path("all/a.txt")));
                Assert.False(File.Exists(folder.Path("all/b.log")));
                Assert.Equal("c", File.ReadAllText(folder.Path("all/sub/c.txt")));
                Assert.True(File.Exists(folder.Path("top/b.log")));
                Assert.False(Directory.Exists(folder.Path("top/sub")));
                Assert.False(Directory.Exists(folder.Path("none")));
            }
        }
    }
}
