/*
 * Declares mapping an analysis type name to a result module string.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IWorkflowViewResult
    {
        string GetResultModuleByAnalysisType(string analysisType);
    }
}
