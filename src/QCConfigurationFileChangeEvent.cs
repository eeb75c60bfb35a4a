namespace Zensaro.AnalysisApplication.Infrastructure
{
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Acknowledge user chages qc configuration file.
    /// </summary>
    public class QCConfigurationFileChangeEvent : CompositePresentationEvent<TransferEventArgs>
    {
    }
}
