/*
 * Declares the handle for one analysis module. It exposes the module's ID, module info and process
 * details. An active flag is switched by SetActive and SetUnactive. Workflow operations cover
 * submit, execute, abort, pause and resume, plus a check on whether a workflow can resume.
 */
using System;
using System.Windows.Input;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IAnalysisInfo
    {
        Guid ModuleID { get; }
        AnalysisModuleInfo ModuleInfo { get; }
        AnalysisDetails ProcessInfo { get; }
        bool LoadFromHistory { get; set; }
        bool IsActive { get; }
        void SetActive();
        void SetUnactive();

        /// <summary>
        /// Prepare workflow
        /// </summary>
        /// <returns>false if workflow is not ready</returns>
        bool SubmitWorkflow();

        /// <summary>
        /// Execute workflow
        /// </summary>
        void ExecuteWorkflow();
        void AbortWorkflow();
        ICommand PauseCommand { get; set; }
        ICommand ResumeCommand { get; set; }
        IAnalysisInfo New();
        void SetViewLogStatus();
        /// <summary>
        /// Takes both a workflow ID and an application ID to decide resumability.
        /// </summary>
        bool WorkflowCanResume(string workflowID, string appID);
    }
}
