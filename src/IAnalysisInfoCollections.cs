/*
 * Declares the shared set of analysis modules as an observable collection. Modules are added, set
 * and removed by module ID. The set also keeps a status log and lists unsuccessful workflows and
 * in-process result files.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IAnalysisInfoCollections
    {
        int DaysRetain { get; } // retention of results folder 
        ObservableCollection<IAnalysisInfo> Collection{get;}

        List<String> GetWorkflowUnSuccessful();
        /// <summary>
        /// Returns bool, so a caller can tell when the item was not taken.
        /// </summary>
        bool AppendAnalysisInfo(IAnalysisInfo analysisInfo);
        void RemoveAnalysisInfo(Guid moduleID);
        void AppendStatus(string status);
        ObservableCollection<string> GetAllStatusInfo();
        bool SetAnalysisInfo(IAnalysisInfo analysisInfo);
        List<String> GetInProcessResultFiles();
    }
}
