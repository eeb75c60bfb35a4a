namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region using directives

    using Microsoft.Practices.Prism.Events;

    #endregion

    /// <summary>
    /// Acknowledge the module to check: library path, analysis path and so on,
    /// default the analysis page will check
    /// </summary>
    public class ConfigurationCheckEvent : CompositePresentationEvent<TransferEventArgs>
    {
    }
}
