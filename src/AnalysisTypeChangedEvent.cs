namespace Zensaro.AnalysisApplication.Infrastructure
{
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Acknowledge library/ analysis ToolBox control update.
    /// </summary>
    public class AnalysisTypeChangedEvent : CompositePresentationEvent<AnalysisType>
    {
    }
}
