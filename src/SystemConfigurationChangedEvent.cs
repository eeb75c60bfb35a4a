namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region using directives

    using Microsoft.Practices.Prism.Events;

    #endregion

    /// <summary>
    /// Acknowledge system configuration changed 
    /// </summary>
    public class SystemConfigurationChangedEvent : CompositePresentationEvent<TransferEventArgs>
    {
    }
}
