/*
 * Checks CheckValidationAedBed, which accepts BED and AED region files and keeps the genome
 * version and an error message on the instance between calls. Each test first registers a text
 * logger in a temporary folder, because failures are expected to be written to that log. One
 * instance is reused across several calls, so the tests also show which state carries over from
 * call to call.
 */
using System.IO;
using Xunit;

namespace Zensaro.AnalysisApplication.Infrastructure.Tests
{
    public class RegionFileTests
    {
        [Fact]
        public void GoodBedAndAedFilesAreReadWithTheirGenomeVersion()
        {
            using (var folder = new TempFolder())
            {
                folder.RegisterLogger();
                // The browser, track and comment lines are header lines the reader is expected to
                // pass over. The hg19 version comes from the track line's db field, and the
                // space-separated line whose start equals its end still counts as valid.
                var bed = folder.Write("regions.bed", "browser position chr1:1-100\ntrack name=test db=hg19\n# comment\nchr1\t100\t200\tgene\nchr2 5 5\n");
                // The uppercase extension and the trailing blank line are still accepted, and here
                // the version comes from the header comment.
                var aed = folder.Write("regions.AED", "#HumanGenomeVersion=hg38\nchr1\t1\t50\tname\n\n");
                var check = new CheckValidationAedBed();

                Assert.True(check.CanReadAEDOrBED(bed));
                Assert.Equal("hg19", check.HgVersion);
                Assert.Equal(string.Empty, check.ErrorMessage);
                Assert.True(check.CanReadAEDOrBED(aed));
                Assert.Equal("hg38", check.HgVersion);
                Assert.Equal(string.Empty, check.ErrorMessage);
            }
        }

        [Fact]
        public void ABadLineIsReportedAndLogged()
        {
            using (var folder = new TempFolder())
            {
                var log = folder.RegisterLogger();
                var check = new CheckValidationAedBed();

                // A start after the end makes the BED file fail. This sets the error message and
                // writes it to the log after a bedProcessor_Error prefix.
                Assert.False(check.CanReadAEDOrBED(folder.Write("bad.bed", "track db=hg19\nchr1\t300\t200\n")));
                Assert.Equal(ConstResource.ErrorReadingBedFileMessage, check.ErrorMessage);
                Assert.Contains("bedProcessor_Error: " + ConstResource.ErrorReadingBedFileMessage, File.ReadAllText(log));

                // Clearing the message lets the missing-file case below show that it sets the
                // message afresh.
                check.ErrorMessage = null;
                // The same three-field, space-separated shape that passed as BED fails here as
                // AED.
                Assert.False(check.CanReadAEDOrBED(folder.Write("bad.aed", "#HumanGenomeVersion=hg38\nchr1 1 5\n")));
                Assert.Contains("aedProcessor_Error", File.ReadAllText(log));
                Assert.False(check.CanReadAEDOrBED(folder.Path("missing.bed")));
                Assert.Equal(ConstResource.ErrorReadingBedFileMessage, check.ErrorMessage);
            }
        }

        [Fact]
        public void AnEmptyPathOrAnotherExtensionKeepsTheVersion()
        {
            using (var folder = new TempFolder())
            {
                folder.RegisterLogger();
                // The version is preset so the test can show that rejected paths leave it
                // untouched.
                var check = new CheckValidationAedBed { HgVersion = "hg18" };

                // An empty path, an unsupported extension and a path with no extension each return
                // false without setting an error message.
                Assert.False(check.CanReadAEDOrBED(string.Empty));
                Assert.False(check.CanReadAEDOrBED(folder.Write("regions.txt", "chr1\t1\t2\n")));
                Assert.False(check.CanReadAEDOrBED("no-extension"));
                Assert.Equal("hg18", check.HgVersion);
                Assert.Equal(string.Empty, check.ErrorMessage);
            }
        }
    }
}
