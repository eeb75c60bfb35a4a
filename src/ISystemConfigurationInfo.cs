/*
 * Declares system configuration settings that can be cloned and compared. These are the logging
 * level, input sample paths, output path, theme, central QC history file and library path. The
 * settings are loaded from and saved to a configuration file.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface ISystemConfigurationInfo : ICloneable, IComparable<ISystemConfigurationInfo>
    {
        int MessageLoggingLevel { get; set; }
        ObservableCollection<string> InputSamplePaths { get; set; }
        string OutputResultsPath { get; set; }
        string SelectedTheme { get; set; }
        string CentralQCHistoryFile { set; get; }
        string LibraryFilePath { set; get; }
        ISystemConfigurationInfo LoadInfoFromConfigurationFile();
        bool SaveIntoConfigurationFile();
        /// <summary>
        /// Besides the bool result, it returns a message and a fatal flag through out parameters.
        /// </summary>
        bool VerifyLibraryPath(out string errorMessage, out bool fatalError);
        /// <summary>
        /// Errors come back through the list passed by ref.
        /// </summary>
        bool UpdateAWSettingsConfigFile(ref List<string> errors);
    }
}
