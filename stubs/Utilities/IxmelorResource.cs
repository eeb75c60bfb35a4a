// Stand-in for the maker's Utilities resources: the strings and settings keys that the library reads.
namespace Utilities
{
    /// <summary>
    /// Formats, file extensions and settings keys of the application.
    /// </summary>
    public static class IxmelorResource
    {
        /// <summary>The name the host registers the text logger under in DIContainer.</summary>
        public const string TextLoggerKey = "TextLogger";

        /// <summary>Method, message, source and stack trace.</summary>
        public const string LogFormat = "{0}: {1} Source: {2} StackTrace: {3}";

        /// <summary>Method and message.</summary>
        public const string LogFormat2 = "{0}: {1}";

        /// <summary>A date format fit for a folder name.</summary>
        public const string TimestampFormat = "yyyyMMdd_HHmmss";

        public const string BEDFileExt = "bed";
        public const string AEDFileExt = "aed";
        public const string CelFileExtension = ".CEL";
        public const string ArrFileExtension = ".ARR";

        /// <summary>Settings key of the supported schema versions, a comma list.</summary>
        public const string AWConfigSchemaVersion = "SchemaVersion";

        /// <summary>Settings key that switches point versions off with "false".</summary>
        public const string ConfigPointSchemaVersionKey = "PointSchemaVersion";

        public const string WorkFlowLibraryFilePath = "WorkflowLibraryPath";
        public const string ConfigTempPath = "TempPath";
        public const string ConfigLogPath = "LogPath";
        public const string ConfigLocalWorkFolder = "LocalWorkFolder";
        public const string ConfigResultsFileListPath = "ResultsFileListPath";

        public const string OnSubmitDownloadIsRunningMsg = "The download tool is running. Please submit the analysis after it has finished.";
    }

    /// <summary>
    /// Messages shown to the user.
    /// </summary>
    public static class MessageResource
    {
        public const string IllegalCharacters = "The result name contains illegal characters:";
        public const string MissingARRFiles = "The following ARR files are missing:{0}";
        public const string WFRunning = "The workflow is running.";
    }
}
