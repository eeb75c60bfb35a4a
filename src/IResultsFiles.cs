/*
 * Declares opening a result file by name with a success flag, closing it, and writing a schema
 * version together with a list of paths.
 */
using System.Collections.Generic;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IResultsFiles
    {
        bool OpenResultFile(string filename);
        void CloseResultFile();
        void WriteResultInfo(string schemaVersion, IList<string> paths);
    }
}
