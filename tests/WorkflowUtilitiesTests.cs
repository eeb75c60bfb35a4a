/*
 * Tests the checks WorkflowUtilities and UtilityHelper make before a workflow runs. These cover
 * missing ARR files for scan inputs, result names that clash with files on disk or with imports in
 * progress, refused characters, schema versions read from config files, script version checks, and
 * folder access. Config files are written by Settings as flat add key and value lists, and the
 * in-progress imports are supplied through a Unity container.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Unity;
using Utilities;
using Xunit;
using Zensaro.AnalysisApplication.DataModel;

namespace Zensaro.AnalysisApplication.Infrastructure.Tests
{
    public class WorkflowUtilitiesTests
    {
        /// <summary>
        /// The host's list of results being imported.
        /// </summary>
        private class InProcessResults : IAnalysisInfoCollections
        {
            /// <summary>
            /// The only member the code under test is expected to use; every other member throws,
            /// so a test fails if the code reaches them.
            /// </summary>
            public List<string> Files = new List<string>();

            public List<string> GetInProcessResultFiles() { return Files; }

            public int DaysRetain { get { throw new NotSupportedException(); } }
            public ObservableCollection<IAnalysisInfo> Collection { get { throw new NotSupportedException(); } }
            public List<string> GetWorkflowUnSuccessful() { throw new NotSupportedException(); }
            public bool AppendAnalysisInfo(IAnalysisInfo analysisInfo) { throw new NotSupportedException(); }
            public void RemoveAnalysisInfo(Guid moduleID) { throw new NotSupportedException(); }
            public void AppendStatus(string status) { throw new NotSupportedException(); }
            public ObservableCollection<string> GetAllStatusInfo() { throw new NotSupportedException(); }
            public bool SetAnalysisInfo(IAnalysisInfo analysisInfo) { throw new NotSupportedException(); }
        }

        private static string Settings(TempFolder folder, string name, params string[] keysAndValues)
        {
            // Takes the arguments in key and value pairs, so ("k", "v") gives <add key="k"
            // value="v"/>. An odd count throws on the missing value, and values go in as they are,
            // so they must not contain quotes or angle brackets.
            var entries = new List<string>();
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                entries.Add(string.Format("<add key=\"{0}\" value=\"{1}\"/>", keysAndValues[i], keysAndValues[i + 1]));
            }
            return folder.Write(name, "<configuration>" + string.Concat(entries) + "</configuration>");
        }

        [Fact]
        public void VerifyMissingARRListsTheScanFilesWithoutArr()
        {
            using (var folder = new TempFolder())
            {
                // Only with.ARR exists; the ARR file is looked for at each scan path with .ARR
                // added.
                folder.Write("with.ARR", "<ArraySet/>");
                var table = new InputTable();
                var scans = new InputColumn();
                scans.Extensions.Add(".cel");
                var other = new InputColumn();
                other.Extensions.Add(".txt");
                table.Columns.Add(scans);
                table.Columns.Add(other);
                foreach (var name in new[] { "with", "without" })
                {
                    var row = new InputRow();
                    row[scans] = folder.Path(name);
                    // The .txt column is not checked, so its missing files are never reported.
                    row[other] = folder.Path(name + "-notes");
                    table.Rows.Add(row);
                }
                string message;

                // True means something is missing; the message lists each missing ARR path after a
                // newline.
                Assert.True(WorkflowUtilities.VerifyMissingARR(table, out message));
                Assert.Equal(string.Format(MessageResource.MissingARRFiles, "\n" + folder.Path("without.ARR")), message);

                table.Rows.RemoveAt(1);
                // With only the row that has its ARR, the result is false and the message is
                // empty.
                Assert.False(WorkflowUtilities.VerifyMissingARR(table, out message));
                Assert.Equal(string.Empty, message);
            }
        }

        [Fact]
        public void VerifyResultFileNamesNumbersNamesInUse()
        {
            using (var folder = new TempFolder())
            {
                folder.Write("taken.txt", "x");
                var results = new InProcessResults();
                results.Files.Add(folder.Path("IMPORTING.txt"));
                var container = new UnityContainer();
                container.RegisterInstance<IAnalysisInfoCollections>(results);
                var names = new List<Tuple<string, string[]>>
                {
                    Tuple.Create("free", new[] { ".txt" }),
                    Tuple.Create("taken", new[] { ".txt", ".csv" }),
                    Tuple.Create("importing", new[] { ".txt" }),
                    Tuple.Create("taken", new[] { ".txt" }),
                    Tuple.Create("free", new[] { ".txt" })
                };
                List<KeyValuePair<int, string>> renamed;

                // Index 0, free, is unique and kept. Index 1 clashes with taken.txt on disk and
                // becomes taken(1). Index 2 clashes, ignoring case, with IMPORTING.txt in the
                // in-process list and becomes importing(1). Index 3 becomes taken(2) because
                // taken(1) is already given, and index 4 repeats index 0 and becomes free(1). Keys
                // are positions in the list.
                Assert.True(WorkflowUtilities.VerifyResultFileNames(names, out renamed, folder.FullName, container));

                Assert.Equal(new[] { "1:taken(1)", "2:importing(1)", "3:taken(2)", "4:free(1)" }, renamed.Select(p => p.Key + ":" + p.Value).ToArray());
                // A single free name needs no renaming, so the result is false and the list is
                // empty.
                Assert.False(WorkflowUtilities.VerifyResultFileNames(names.Take(1).ToList(), out renamed, folder.FullName, container));
                Assert.Empty(renamed);
            }
        }

        [Fact]
        public void VerifyResultFileNamesRefusesIllegalAndWideCharacters()
        {
            var container = new UnityContainer();
            container.RegisterInstance<IAnalysisInfoCollections>(new InProcessResults());
            List<KeyValuePair<int, string>> renamed;

            // The first name has a character not allowed in file names, the second one outside
            // ASCII.
            foreach (var bad in new[] { "a<b", "a\u4e2d" })
            {
                var names = new List<Tuple<string, string[]>> { Tuple.Create(bad, new[] { ".txt" }) };
                var error = Assert.Throws<Exception>(() => WorkflowUtilities.VerifyResultFileNames(names, out renamed, Path.GetTempPath(), container));
                // Thrown as a plain Exception whose message starts with the resource text, a
                // newline and the name.
                Assert.StartsWith(MessageResource.IllegalCharacters + "\n" + bad, error.Message);
            }
        }

        [Fact]
        public void GetSupportedSchemaVersionReadsTheListAndThePointSwitch()
        {
            using (var folder = new TempFolder())
            {
                var awconfig = Settings(folder, "aw.config", IxmelorResource.AWConfigSchemaVersion, "2,3.1");
                var caller = Settings(folder, "caller.config", IxmelorResource.ConfigPointSchemaVersionKey, "false");
                // The old entry shows that the list is replaced, not appended to.
                var versions = new List<string> { "old" };
                var pointVersionOk = true;

                Assert.True(WorkflowUtilities.GetSupportedSchemaVersion(awconfig, caller, ref versions, ref pointVersionOk));
                Assert.Equal(new[] { "2", "3.1" }, versions);
                // pointVersionOk follows the false written in the caller's config.
                Assert.False(pointVersionOk);

                // With no caller config, the flag goes back to true.
                Assert.True(WorkflowUtilities.GetSupportedSchemaVersion(awconfig, folder.Path("missing.config"), ref versions, ref pointVersionOk));
                Assert.True(pointVersionOk);

                // A space after the comma makes the list invalid; the call returns false and
                // leaves the list empty.
                var bad = Settings(folder, "bad.config", IxmelorResource.AWConfigSchemaVersion, "2, 3");
                Assert.False(WorkflowUtilities.GetSupportedSchemaVersion(bad, caller, ref versions, ref pointVersionOk));
                Assert.Empty(versions);
            }
        }

        [Fact]
        public void WorkflowScriptVersionsAreToldApart()
        {
            using (var folder = new TempFolder())
            {
                var versions = new List<string> { "2", "3.1" };
                var canSupport = false;

                // Against 2 and 3.1: 3.1 is valid and supportable, 1.5 lies below the list, is
                // invalid and sets canSupport false, and 4 lies above, is invalid yet leaves
                // canSupport true.
                Assert.True(WorkflowUtilities.WorkflowScriptVersionIsValid(Settings(folder, "ok.WFScript", "SchemaVersion", "3.1"), versions, ref canSupport));
                Assert.True(canSupport);
                Assert.False(WorkflowUtilities.WorkflowScriptVersionIsValid(Settings(folder, "old.WFScript", "SchemaVersion", "1.5"), versions, ref canSupport));
                Assert.False(canSupport);
                Assert.False(WorkflowUtilities.WorkflowScriptVersionIsValid(Settings(folder, "new.WFScript", "SchemaVersion", "4"), versions, ref canSupport));
                Assert.True(canSupport);
                // A script with no SchemaVersion clears canSupport, while a missing file sets it
                // to true.
                Assert.False(WorkflowUtilities.WorkflowScriptVersionIsValid(Settings(folder, "none.WFScript"), versions, ref canSupport));
                Assert.False(canSupport);
                Assert.False(WorkflowUtilities.WorkflowScriptVersionIsValid(folder.Path("missing.WFScript"), versions, ref canSupport));
                Assert.True(canSupport);

                // The script's version is written with a dot whatever the culture of the machine.
                var culture = Thread.CurrentThread.CurrentCulture;
                try
                {
                    // In de-DE the dot is a group separator, so a culture-bound parse could read
                    // 1.5 as 15, above the list, and set canSupport true; false here shows the dot
                    // is read as a decimal point.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    Assert.False(WorkflowUtilities.WorkflowScriptVersionIsValid(folder.Path("old.WFScript"), versions, ref canSupport));
                    Assert.False(canSupport);
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            }
        }

        [Fact]
        public void GetNonSupportedWorkflowsListsTheUnsupportedScripts()
        {
            using (var folder = new TempFolder())
            {
                var supported = Settings(folder, "ok.WFScript", "SchemaVersion", "2");
                var old = Settings(folder, "old.WFScript", "SchemaVersion", "1");
                var history = folder.Write("history.xml", string.Format(
                    "<WorkflowHistory><Workflow ShortName=\"ok\" Path=\"{0}\"/><Workflow ShortName=\"old\" Path=\"{1}\"/></WorkflowHistory>", supported, old));

                // The history XML maps short names to script paths; only the script below the
                // supported list comes back, as a WorkflowItem paired with false.
                var result = WorkflowUtilities.GetNonSupportedWorkflows(history, new List<string> { "2" });

                Assert.Equal("old", result.Single().Key.WorkflowShortName);
                Assert.False(result.Single().Value);
            }
        }

        [Fact]
        public void JudgeAccessReturnsThePathsThatCannotBeGranted()
        {
            using (var folder = new TempFolder())
            {
                Directory.CreateDirectory(folder.Path("library"));
                Directory.CreateDirectory(folder.Path("temp"));
                // The temp list ends with a separator, and its empty last part is expected to add
                // nothing to the result.
                var good = Settings(folder, "good.config", IxmelorResource.WorkFlowLibraryFilePath, folder.Path("library"),
                    IxmelorResource.ConfigTempPath, folder.Path("temp") + ";", IxmelorResource.ConfigLogPath, folder.Path("temp"));
                var bad = Settings(folder, "bad.config", IxmelorResource.WorkFlowLibraryFilePath, folder.Path("nolibrary"),
                    IxmelorResource.ConfigTempPath, folder.Path("temp") + ";" + folder.Path("notemp"), IxmelorResource.ConfigResultsFileListPath, folder.Path("noresults"));

                Assert.Equal(string.Empty, UtilityHelper.JudgeAccess(good));
                // Each path that fails is added after a newline, in the order library, temp,
                // results; the temp folder that exists is not listed.
                Assert.Equal("\n" + folder.Path("nolibrary") + "\n" + folder.Path("notemp") + "\n" + folder.Path("noresults"), UtilityHelper.JudgeAccess(bad));
            }
        }
    }
}
