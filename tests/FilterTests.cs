/*
 * Checks the file-picker filters by building them directly and calling PassesFilter, which returns
 * a bool and hands back a rejection reason through an out parameter. ExtensionFilter is tested for
 * its description text and its argument checks, and FileNameFilter for matching on name and
 * extension. ArrayTypeFilter is tested against small files written into a TempFolder, whose first
 * line carries the array type under a header key. Each TempFolder is disposed at the end of its
 * test, which deletes the files written there.
 */
using System;
using Xunit;

namespace Zensaro.AnalysisApplication.Infrastructure.Tests
{
    public class FilterTests
    {
        [Fact]
        public void ExtensionFilterDescribesItsExtensions()
        {
            // The extensions are given with and without a leading dot and with padding. The
            // expected description shows each one trimmed and given a single "*." prefix, and a
            // lone "." becomes "*.*".
            var filter = new ExtensionFilter("Text", new[] { "txt", " .csv ", "." });

            Assert.Equal("Text (*.txt; *.csv; *.*)", filter.Description);
        }

        [Fact]
        public void ExtensionFilterRejectsBadArguments()
        {
            // A blank description, an empty extension list and a null entry each make construction
            // throw; only the null entry gives ArgumentNullException.
            Assert.Throws<ArgumentException>(() => new ExtensionFilter(" ", new[] { "txt" }));
            Assert.Throws<ArgumentException>(() => new ExtensionFilter("Text", new string[0]));
            Assert.Throws<ArgumentNullException>(() => new ExtensionFilter("Text", new[] { "txt", null }));
        }

        [Fact]
        public void FileNameFilterRejectsOnlyMatchingExtensionsWithoutTheName()
        {
            var filter = new FileNameFilter("ctrl", ".cel");
            string reason;

            // Only a .cel name without "ctrl" in it fails. A name containing it, another extension
            // or no extension at all passes, and a passing call leaves the reason null.
            Assert.False(filter.PassesFilter("a.cel", out reason));
            Assert.True(filter.PassesFilter("ctrl_a.cel", out reason));
            Assert.True(filter.PassesFilter("a.txt", out reason));
            Assert.True(filter.PassesFilter("a", out reason));
            Assert.Null(reason);
            // Hide is the mode this filter reports, although the test never sets one.
            Assert.Equal(CustomFilterMode.Hide, filter.FilterMode);
        }

        [Fact]
        public void ArrayTypeFilterPassesScanFilesOfTheArrayType()
        {
            using (var folder = new TempFolder())
            {
                // The header value is compared with a lowercase target, and the file has an
                // uppercase .CEL extension, so both comparisons are expected to ignore case.
                var scan = folder.Write("a.CEL", "zensaro-array-type=ArrayA\n\nbody");
                string reason;

                Assert.True(new ArrayTypeFilter("arraya", ".cel").PassesFilter(scan, out reason));
                Assert.Null(reason);
            }
        }

        [Fact]
        public void ArrayTypeFilterRejectsAnotherTypeNamingBoth()
        {
            using (var folder = new TempFolder())
            {
                var scan = folder.Write("b.CEL", "zensaro-array-type=ArrayB\n");
                var filter = new ArrayTypeFilter("ArrayA", ".cel");
                string reason;

                Assert.False(filter.PassesFilter(scan, out reason));
                Assert.Equal("Array type is not same. Target array type is: ArrayA, current type is: ArrayB", reason);
                // A file that does not exist passes when its extension is not the filter's, rather
                // than failing on the missing file.
                Assert.True(filter.PassesFilter(folder.Path("missing.txt"), out reason));
            }
        }

        [Fact]
        public void ArrayTypeFilterReadsResultFiles()
        {
            using (var folder = new TempFolder())
            {
                // Result files carry the type under a different header key than scan files, and
                // the value here is uppercase.
                var result = folder.Write("r.oschp", "zensaro-CNReferenceHeader-array-type=ARRAYA\n");
                var filter = new ArrayTypeFilter("ArrayA", ".oschp");
                string reason;

                Assert.True(filter.PassesFilter(result, out reason));
                // A missing file with the filter's own extension fails. The reason then ends with
                // an empty current type, since nothing could be read.
                Assert.False(filter.PassesFilter(folder.Path("unreadable.oschp"), out reason));
                Assert.Equal("Array type is not same. Target array type is: ArrayA, current type is: ", reason);
            }
        }
    }
}
