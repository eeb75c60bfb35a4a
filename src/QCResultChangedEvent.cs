namespace Zensaro.AnalysisApplication.Infrastructure
{
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Acknowledge qc result changed.
    /// </summary>
    public class QCResultChangedEvent : CompositePresentationEvent<IAnalysisInfo>
    {
    }
}
