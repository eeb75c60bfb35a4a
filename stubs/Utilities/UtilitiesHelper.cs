// Stand-in for the maker's Utilities helpers: version checks, settings look-ups, the download-tool
// check, and a plain stand-in for Windows' access grants (true when the access named works for this
// process on an existing path).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Zensaro.Common.Data.Configurations;

namespace Utilities
{
    /// <summary>
    /// Helpers of the application.
    /// </summary>
    public static class UtilitiesHelper
    {
        /// <summary>
        /// Settings key of the download tool's process name.
        /// </summary>
        public const string DownloadToolProcessNameKey = "DownloadToolProcessName";

        /// <summary>
        /// How a script's schema version stands to a supported one.
        /// </summary>
        public enum VersionStatus
        {
            Older,
            Latest,
            Newer
        }

        /// <summary>
        /// True for a version such as "2" or "1.0".
        /// </summary>
        public static bool NumberIsValid(string number)
        {
            return number != null && Regex.IsMatch(number, @"^\d+(\.\d+)*$");
        }

        /// <summary>
        /// Compares the script's schema version with a supported one, part by part; an invalid
        /// script version is Older.
        /// </summary>
        public static VersionStatus CompareSchemaVersion(string supportedVersion, string scriptVersion)
        {
            if (!NumberIsValid(supportedVersion) || !NumberIsValid(scriptVersion))
            {
                return VersionStatus.Older;
            }

            var supported = supportedVersion.Split('.').Select(long.Parse).ToArray();
            var script = scriptVersion.Split('.').Select(long.Parse).ToArray();
            for (int i = 0; i < Math.Max(supported.Length, script.Length); i++)
            {
                var a = i < supported.Length ? supported[i] : 0;
                var b = i < script.Length ? script[i] : 0;
                if (a != b)
                {
                    return b < a ? VersionStatus.Older : VersionStatus.Newer;
                }
            }
            return VersionStatus.Latest;
        }

        /// <summary>
        /// Gets a key's value from the settings file, empty when absent.
        /// </summary>
        public static string GetFilePathFromConfigDB(string settingsFile, string key)
        {
            return ConfigurationAccess.GetConfigurationInstance(settingsFile, true).GetValue(key) ?? string.Empty;
        }

        /// <summary>
        /// True while the process that the settings file names runs.
        /// </summary>
        public static bool DownloadToolIsRunning(string settingsFile)
        {
            if (!File.Exists(settingsFile))
            {
                return false;
            }
            var processName = GetFilePathFromConfigDB(settingsFile, DownloadToolProcessNameKey);
            return processName.Length > 0 && Process.GetProcessesByName(processName).Length > 0;
        }

        /// <summary>
        /// True when the folder exists and can be read.
        /// </summary>
        public static bool AddUserDirectoryReadAccess(string path)
        {
            return Try(() => Directory.GetFileSystemEntries(path));
        }

        /// <summary>
        /// True when the folder exists and a file can be written in it.
        /// </summary>
        public static bool AddUserDirectoryReadWriteOnlyAccess(string path)
        {
            return Directory.Exists(path) && Try(() =>
            {
                var probe = Path.Combine(path, Path.GetRandomFileName());
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
            });
        }

        /// <summary>
        /// True when the file exists and can be opened for reading and writing.
        /// </summary>
        public static bool AddUserFileReadWriteOnlyAccess(string path)
        {
            return Try(() => File.Open(path, FileMode.Open, FileAccess.ReadWrite).Close());
        }

        /// <summary>
        /// True when the file exists and can be opened for reading.
        /// </summary>
        public static bool AddUserFileReadAccess(string path)
        {
            return Try(() => File.Open(path, FileMode.Open, FileAccess.Read).Close());
        }

        private static bool Try(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
