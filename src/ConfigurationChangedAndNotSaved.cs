namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region using directives

    using Microsoft.Practices.Prism.Events;

    #endregion

    /// <summary>
    /// Acknowledge library/analysis/result settings changed, but not saved yet.
    /// Current module is Analysis.
    /// </summary>
    public class ConfigurationChangedAndNotSaved : CompositePresentationEvent<TransferEventArgs>
    {
    }
}
