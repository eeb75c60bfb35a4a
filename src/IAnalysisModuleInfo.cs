/*
 * Declares the settable description of an analysis module. It holds workflow and application IDs,
 * script source, workflow framework input parameters, array type, analysis type with its
 * description, and NA version.
 */
using Zensaro.WorkflowFramework;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IAnalysisModuleInfo
    {
        string WorkflowID { get; set; }
        string ApplicationID { get; set; }
        string WorkflowScriptSource { get; set; }
        IWorkflowInputParameters WorkflowInputParameters { get; set; }
        string ArrayType { get; set; }
        string AnalysisType { get; set; }
        string AnalysisTypeDescription { get; set; }
        string NAVersion { get; set; }
    }
}
