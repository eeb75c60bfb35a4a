/*
 * Declares the source of analysis setup data. It holds settable defaults for array type, workflow
 * script, NA version and analysis type. It also supplies observable collections of array types,
 * analysis types for an array type, reference model files and annotation databases.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IAnalysisData
    {
        string DefaultArrayType { get; set; }
        string DefaultWorkflowScript { get; set; }
        string DefaultNAVersion { get; set; }
        string DefaultAnalysisType { get; set; }
        /// <summary>
        /// Takes paths for user settings, system configuration, the application and the library. It
        /// reports back through its two ref parameters: whether the application should close, and
        /// the error messages raised.
        /// </summary>
        void InitializeDataContent(
            string userSettingsFilePath, 
            string chasSystemConfigurationFullName, 
            string analysisappFullName, 
            string librayPath,
            ref bool IsAppClose,
            ref IList<string> errorMessageList
            );
        ObservableCollection<ArrayType> ArrayTypeCollection();
        ObservableCollection<AnalysisType> AnalysisDataCollection(string arrayType);
        ObservableCollection<RefModelFile> RefModelFileCollection();
        ObservableCollection<AnnotationDatabase> AnnotationDatabaseCollection();
        /// <summary>
        /// Messages from reading reference model files under the library path come back through the
        /// list passed by ref.
        /// </summary>
        void GetRefModelFiles(string libraryPath, ref IList<string> messages);
        /// <summary>
        /// These overloads take an array type and NA version, and optionally a category, instead of
        /// returning the whole collection.
        /// </summary>
        ObservableCollection<RefModelFile> RefModelFileCollection(string arrayType, string naVersion);
        ObservableCollection<RefModelFile> RefModelFileCollection(string arrayType, string naVersion, string category);
    }
}
