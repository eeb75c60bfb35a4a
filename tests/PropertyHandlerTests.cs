/*
 * Tests ArrPropertyHandler and CelPropertyHandler, which turn ARR XML files and CEL scan headers
 * into column-name and value pairs. The helpers build minimal files: a header of key=value lines
 * ended by a blank line, and an ArraySet with physical array GUIDs and user attributes. The CEL
 * cases trace how an ARR file is found, either the one with the same name beside the CEL or one in
 * the folder whose GUID equals the array id. They also check how its attributes are appended, what
 * the bool constructor argument changes, and how matches are cached per folder.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Zensaro.AnalysisApplication.Infrastructure.Tests
{
    public class PropertyHandlerTests
    {
        private static string Scan(string arrayId)
        {
            // The barcode is derived from the id, so ID1 gives B-ID1.
            return "zensaro-array-type=ArrayA\nzensaro-array-id=" + arrayId + "\nzensaro-array-barcode=B-" + arrayId + "\n\ndata";
        }

        private static string Arr(string guid, string sample)
        {
            // One array GUID and one Sample attribute, enough for a CEL to be matched to it by id.
            return "<ArraySet><PhysicalArray GUID=\"" + guid + "\"/><UserAttribute Name=\"Sample\"><Value>" + sample + "</Value></UserAttribute></ArraySet>";
        }

        private static string[] Texts(System.Collections.Generic.IEnumerable<PropertyValue> values)
        {
            // Renders each value as Column=Value, so whole results compare in order as arrays.
            return values.Select(v => v.ColumnName + "=" + v.Value).ToArray();
        }

        [Fact]
        public void ArrPropertyHandlerJoinsValuesAndLeavesOutEmptyAttributes()
        {
            using (var folder = new TempFolder())
            {
                var arr = folder.Write("a.ARR", "<ArraySet><PhysicalArray GUID=\"G1\"/>" +
                    "<UserAttribute Name=\"Sample\"><Value>S1</Value></UserAttribute>" +
                    "<UserAttribute Name=\"Tags\"><Value>A</Value><Value>B</Value></UserAttribute>" +
                    "<UserAttribute Name=\"Empty\"/></ArraySet>");

                // Several Value elements are joined with a comma and a space, and an attribute
                // with no Value is left out.
                Assert.Equal(new[] { "Sample=S1", "Tags=A, B" }, Texts(new ArrPropertyHandler().GetProperties(arr)));
                // A malformed or missing ARR file gives null, whereas the CEL handler below gives
                // an empty result.
                Assert.Null(new ArrPropertyHandler().GetProperties(folder.Write("broken.ARR", "<ArraySet>")));
                Assert.Null(new ArrPropertyHandler().GetProperties(folder.Path("missing.ARR")));
            }
        }

        [Fact]
        public void CelPropertyHandlerAddsTheAttributesOfTheArrFileBesideIt()
        {
            using (var folder = new TempFolder())
            {
                var cel = folder.Write("s1.CEL", Scan("ID1"));
                var arr = folder.Write("s1.ARR", Arr("ID1", "one"));
                var handler = new CelPropertyHandler(false);

                var values = Texts(handler.GetProperties(cel));

                // Header values come first under display names, in the order id, barcode, type,
                // followed by the ARR attributes; a handler built with true gives only the ARR
                // attributes.
                Assert.Equal(new[] { "Array ID=ID1", "Barcode=B-ID1", "Array Type=ArrayA", "Sample=one" }, values);
                // FileMatches records which ARR file each CEL was matched to.
                Assert.Equal(arr, handler.FileMatches[cel]);
                Assert.Equal(new[] { "Sample=one" }, Texts(new CelPropertyHandler(true).GetProperties(cel)));
            }
        }

        [Fact]
        public void CelPropertyHandlerScansTheFolderForTheArrayID()
        {
            using (var folder = new TempFolder())
            {
                var cel = folder.Write("s2.CEL", Scan("ID2"));
                var sameArray = folder.Write("s2b.CEL", Scan("ID2"));
                var secondArray = folder.Write("s4.CEL", Scan("ID4"));
                folder.Write("other.ARR", Arr("ID9", "nine"));
                // This ARR has a different name but lists ID2 among its two GUIDs, while other.ARR
                // carries a GUID that no CEL uses.
                var arr = folder.Write("renamed.ARR", "<ArraySet><PhysicalArray GUID=\"ID2\"/><PhysicalArray GUID=\"ID4\"/>" +
                    "<UserAttribute Name=\"Sample\"><Value>two</Value></UserAttribute></ArraySet>");
                var handler = new CelPropertyHandler(true);

                Assert.Equal(new[] { "Sample=two" }, Texts(handler.GetProperties(cel)));
                Assert.Equal(arr, handler.FileMatches[cel]);

                // The matched ARR file is cached under each of its GUIDs, and a CEL may be asked again.
                foreach (var path in new[] { sameArray, secondArray, cel })
                {
                    // s4.CEL with ID4 is served through the second GUID, and asking for cel again
                    // yields the same single value.
                    Assert.Equal(new[] { "Sample=two" }, Texts(handler.GetProperties(path)));
                    Assert.Equal(arr, handler.FileMatches[path]);
                }
            }
        }

        [Fact]
        public void CelPropertyHandlerGivesNothingWithoutTheHeaderValues()
        {
            using (var folder = new TempFolder())
            {
                // The header has no barcode line and no closing blank line.
                var cel = folder.Write("s3.CEL", "zensaro-array-type=ArrayA\nzensaro-array-id=ID3\n");
                folder.Write("s3.ARR", Arr("ID3", "three"));

                // Assert.Empty needs a non-null result, so a short header or a missing file gives
                // an empty sequence, not null.
                Assert.Empty(new CelPropertyHandler(false).GetProperties(cel));
                Assert.Empty(new CelPropertyHandler(false).GetProperties(folder.Path("missing.CEL")));
            }
        }

        [Fact]
        public void CelPropertyHandlerKeepsTheHeaderValuesWhenArrFilesCannotBeRead()
        {
            using (var folder = new TempFolder())
            {
                var beside = folder.Write("a/s5.CEL", Scan("ID5"));
                folder.Write("a/s5.ARR", "<ArraySet>");
                var unmatched = folder.Write("b/s6.CEL", Scan("ID6"));
                var matched = folder.Write("b/s7.CEL", Scan("ID7"));
                folder.Write("b/broken.ARR", "<ArraySet>");
                folder.Write("b/empty.ARR", "<ArraySet/>");
                folder.Write("b/x.ARR", Arr("ID7", "seven"));
                var handler = new CelPropertyHandler(false);

                // The ARR beside s5.CEL is malformed, yet the header values are still returned.
                Assert.Equal(new[] { "Array ID=ID5", "Barcode=B-ID5", "Array Type=ArrayA" }, Texts(handler.GetProperties(beside)));
                // No readable ARR in folder b has ID6; the broken and empty ones are passed over
                // without an error.
                Assert.Equal(new[] { "Array ID=ID6", "Barcode=B-ID6", "Array Type=ArrayA" }, Texts(handler.GetProperties(unmatched)));
                Assert.Equal(new[] { "Array ID=ID7", "Barcode=B-ID7", "Array Type=ArrayA", "Sample=seven" }, Texts(handler.GetProperties(matched)));
            }
        }

        [Fact]
        public void CelPropertyHandlerCachesAFolderUntilAnotherFolderIsRead()
        {
            using (var folder = new TempFolder())
            {
                var first = folder.Write("a/c1.CEL", Scan("G1"));
                var second = folder.Write("a/c2.CEL", Scan("G2"));
                var third = folder.Write("a/c3.CEL", Scan("G2"));
                var arr = folder.Write("a/x.ARR", Arr("G2", "two"));
                var elsewhere = folder.Write("b/d.CEL", Scan("G3"));
                var handler = new CelPropertyHandler(true);

                // G1 has no ARR, but this call reads the whole folder, which is what lets the next
                // call succeed after x.ARR is deleted.
                Assert.Empty(handler.GetProperties(first));
                File.Delete(arr);
                Assert.Equal(new[] { "Sample=two" }, Texts(handler.GetProperties(second)));
                // The match still names the deleted file because it comes from the cache.
                Assert.Equal(arr, handler.FileMatches[second]);

                handler.GetProperties(elsewhere);
                // Reading folder b replaced the cache, so folder a is read again; x.ARR is gone
                // and c3 gets nothing.
                Assert.Empty(handler.GetProperties(third));
            }
        }
    }
}
