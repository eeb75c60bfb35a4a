namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region namespace

    using System.Collections.Generic;
    using Zensaro.WorkflowFramework;

    #endregion

    /// <summary>
    /// Source to store module Information
    /// Implement the interface: IAnalysisModuleInfo
    /// </summary>
    public class AnalysisModuleInfo : IAnalysisModuleInfo
    {
        #region IAnalysisModuleInfo Members

        /// <summary>
        /// Gets or sets Workflow DisplayName
        /// </summary>
        public string WorkflowDisplayName { get; set; }

        /// <summary>
        /// Gets or sets Workflow FolderName
        /// </summary>
        public string WorkflowFolderName { get; set; }

        /// <summary>
        /// Gets or sets InputFiles
        /// </summary>
        public List<InputFileInfomation> InputFiles { get; set; }

        /// <summary>
        /// Gets or sets CelFileCount
        /// </summary>
        public string CelFileCount { get; set; }

        /// <summary>
        /// Gets or sets WorkflowToolTip
        /// </summary>
        public string WorkflowToolTip { get; set; }

        /// <summary>
        /// Gets or sets CheckCellWithArr
        /// </summary>
        public List<string> CheckCellWithArr { get; set; }

        /// <summary>
        /// Gets or sets OutputFolder
        /// </summary>
        public string OutputFolder { get; set; }

        /// <summary>
        /// Gets or sets DbName
        /// </summary>
        public string DbName { get; set; }

        /// <summary>
        /// Gets or sets info list of the result file, which belong to this module
        /// </summary>
        public List<string> Resultfiles { get; set; }

        /// <summary>
        /// Gets or sets SubmitDate
        /// </summary>
        public System.DateTime SubmitDate { get; set; }

        /// <summary>
        /// Gets or sets ResultModule
        /// </summary>
        public string ResultModule { get; set; }

        /// <summary>
        /// Gets or sets WorkflowID
        /// </summary>
        public string WorkflowID { get; set; }

        /// <summary>
        /// Gets or sets ApplicationID
        /// </summary>
        public string ApplicationID { get; set; }

        /// <summary>
        /// Gets or sets WorkflowScriptSource
        /// </summary>
        public string WorkflowScriptSource { get; set; }

        /// <summary>
        /// Gets or sets WorkflowInputParameters
        /// </summary>
        public IWorkflowInputParameters WorkflowInputParameters { get; set; }

        /// <summary>
        /// Gets or sets ArrayType
        /// </summary>
        public string ArrayType { get; set; }

        /// <summary>
        /// Gets or sets AnalysisType
        /// </summary>
        public string AnalysisType { get; set; }

        /// <summary>
        /// Gets or sets AnalysisTypeDescription
        /// </summary>
        public string AnalysisTypeDescription { get; set; }

        /// <summary>
        /// Gets or sets NAVersion
        /// </summary>
        public string NAVersion { get; set; }

        #endregion
    }
}
