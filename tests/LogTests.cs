/*
 * Exercises ZipHelper and RolledLogFileHelper on real files in a TempFolder. The cases cover
 * collecting logs through a staging folder under the Temp environment variable and zipping them,
 * the failure path that writes to the registered log and returns false, archiving rolled workflow
 * logs together with QC history files, and reporting missing settings. Results are checked by
 * reading archive entries with SharpZipLib and by listing what is left on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using Zensaro.WorkflowFramework;

namespace Zensaro.AnalysisApplication.Infrastructure.Tests
{
    public class LogTests
    {
        /// <summary>
        /// Entry names are turned to forward slashes, so tests that compare whole names do not
        /// depend on the separator stored in the archive.
        /// </summary>
        private static List<string> EntryNames(string zipPath)
        {
            using (var zip = new ZipFile(zipPath))
            {
                return zip.Cast<ZipEntry>().Select(e => e.Name.Replace('\\', '/')).ToList();
            }
        }

        [Fact]
        public void ZipHelperCollectsLogsAndZipsTheCollectionAgain()
        {
            using (var folder = new TempFolder())
            {
                var temp = folder.Path("temp");
                Directory.CreateDirectory(temp);
                // Puts the staging folder at temp/logcollection inside the test folder; the
                // variable is set for the whole process and stays set after the test.
                Environment.SetEnvironmentVariable("Temp", temp);
                folder.Write("source/a.log", "a");
                folder.Write("source/old.zip", "z");
                folder.Write("source/inner/b.log", "b");
                folder.Write("source/inner/kept.zip", "k");
                folder.Write("temp/logcollection/stale.log", "s");
                var helper = new ZipHelper();

                Assert.True(helper.CreatZipLogCollectionFile(folder.Path("collection.zip"), folder.Path("source")));
                // Zips the staging folder again, so the collection staged by the previous call
                // must still be there for the names to match.
                Assert.True(helper.CreatZipFile(folder.Path("again.zip"), 9));

                // Only file names are compared, sorted ordinally, so neither folder prefixes nor
                // entry order matter.
                var names = EntryNames(folder.Path("collection.zip")).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
                // The top-level old.zip is left out, the nested kept.zip and b.log are taken, and
                // stale.log from an earlier run is not in the archive.
                Assert.Equal(new[] { "a.log", "b.log", "kept.zip" }, names);
                Assert.Equal(names, EntryNames(folder.Path("again.zip")).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            }
        }

        [Fact]
        public void ZipHelperLogsAndReportsAFailure()
        {
            using (var folder = new TempFolder())
            {
                var log = folder.RegisterLogger();
                Environment.SetEnvironmentVariable("Temp", folder.Path("temp"));

                // The output folder does not exist, so saving fails; the log is expected to name
                // the method.
                Assert.False(new ZipHelper().CreatZipLogCollectionFile(folder.Path("no/such/folder/out.zip"), folder.Path("source")));
                Assert.Contains("CreatZipLogCollectionFile", File.ReadAllText(log));

                // The archive saved into the staging folder can't read itself, and that is a failure too.
                folder.Write("source/a.log", "a");
                Assert.False(new ZipHelper().CreatZipLogCollectionFile(folder.Path("temp/logcollection/out.zip"), folder.Path("source")));
                Assert.Contains("ToZip", File.ReadAllText(log));

                // A failed zip leaves its output file closed.
                Directory.Delete(folder.Path("temp"), true);
                Assert.False(new ZipHelper().CreatZipFile(folder.Path("again.zip"), 6));
                // FileMode.Open needs the failed call to have created the file, and FileShare.None
                // throws if any handle to it is still open.
                File.Open(folder.Path("again.zip"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            }
        }

        [Fact]
        public void RolledLogsAreArchivedWithTheQCHistoryAndANoteIsAppended()
        {
            using (var folder = new TempFolder())
            {
                folder.RegisterLogger();
                folder.Write("logs/AnalysisWorkflow.log", "main");
                // A numbered log beside AnalysisWorkflow.log marks the logs as rolled, and this is
                // what starts the archiving.
                folder.Write("logs/AnalysisWorkflow1.log", "rolled");
                folder.Write("logs/run.apt.log", "apt");
                folder.Write("logs/keep.apt.log", "active");
                folder.Write("logs/run.WFScript", "script");
                folder.Write("qc/s1.QCHistory.txt", "qc");
                var helper = new RolledLogFileHelper
                {
                    LogFilePath = folder.Path("logs"),
                    QCHistroyPath = folder.Path("qc"),
                    LogFileName = "rolled.zip",
                    DashboardWorkflowList = new List<WorkflowItem> { new WorkflowItem { WorkflowShortName = "keep" } }
                };

                helper.CheckRolledLogFile();

                // Single also asserts that exactly one folder whose name starts with Log was made.
                var archive = Directory.GetDirectories(folder.Path("logs"), "Log*").Single();
                var names = EntryNames(Path.Combine(archive, "rolled.zip")).OrderBy(n => n, StringComparer.Ordinal);
                Assert.Equal(new[] { "AnalysisWorkflow.log", "AnalysisWorkflow1.log", "keep.apt.log", "run.WFScript", "run.apt.log", "s1.QCHistory.txt" }, names.ToArray());
                var left = Directory.GetFiles(folder.Path("logs")).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal);
                // Everything archived is deleted except the main log and keep.apt.log, the apt log
                // whose name starts with the short name of a dashboard workflow.
                Assert.Equal(new[] { "AnalysisWorkflow.log", "keep.apt.log" }, left.ToArray());
                var mainLog = File.ReadAllText(folder.Path("logs/AnalysisWorkflow.log"));
                // The note is appended, so the old content stays at the start.
                Assert.StartsWith("main", mainLog);
                Assert.Contains(ConstResource.RolledLogZipPath + archive, mainLog.Replace('\\', '/'));
                // QC history files are copied into the archive, not moved.
                Assert.True(File.Exists(folder.Path("qc/s1.QCHistory.txt")));

                // Without a dashboard list, every rolled log but the main one is deleted.
                folder.Write("plain/AnalysisWorkflow.log", "main");
                folder.Write("plain/AnalysisWorkflow1.log", "rolled");
                new RolledLogFileHelper { LogFilePath = folder.Path("plain"), QCHistroyPath = folder.Path("qc"), LogFileName = "rolled.zip" }.CheckRolledLogFile();
                Assert.Equal(new[] { "AnalysisWorkflow.log" }, Directory.GetFiles(folder.Path("plain")).Select(Path.GetFileName).ToArray());
                Assert.Contains(ConstResource.RolledLogZipPath, File.ReadAllText(folder.Path("plain/AnalysisWorkflow.log")));
            }
        }

        [Fact]
        public void AnUnrolledLogIsLeftAlone()
        {
            using (var folder = new TempFolder())
            {
                folder.RegisterLogger();
                folder.Write("logs/AnalysisWorkflow.log", "main");
                folder.Write("logs/run.apt.log", "apt");
                var helper = new RolledLogFileHelper { LogFilePath = folder.Path("logs"), QCHistroyPath = folder.Path("qc"), LogFileName = "rolled.zip" };

                helper.CheckRolledLogFile();

                // With no numbered log, nothing changes: both files remain, no archive folder is
                // made (folders would count here too), and the main log gets no note.
                Assert.Equal(2, Directory.GetFileSystemEntries(folder.Path("logs")).Length);
                Assert.Equal("main", File.ReadAllText(folder.Path("logs/AnalysisWorkflow.log")));
            }
        }

        [Fact]
        public void MissingSettingsAreLoggedNotThrown()
        {
            using (var folder = new TempFolder())
            {
                var log = folder.RegisterLogger();

                // Each helper lacks one of the three settings. The calls must return normally,
                // since an exception would fail the test, and each gap is expected as its own
                // message in the log.
                new RolledLogFileHelper { QCHistroyPath = "qc", LogFileName = "a.zip" }.CheckRolledLogFile();
                new RolledLogFileHelper { LogFilePath = "logs", LogFileName = "a.zip" }.CheckRolledLogFile();
                new RolledLogFileHelper { LogFilePath = "logs", QCHistroyPath = "qc" }.CheckRolledLogFile();

                var text = File.ReadAllText(log);
                Assert.Contains(ConstResource.LogFilePathIsEmpty, text);
                Assert.Contains(ConstResource.QCHistroyPathIsEmpty, text);
                Assert.Contains(ConstResource.LogFileNameIsEmpty, text);
            }
        }
    }
}
