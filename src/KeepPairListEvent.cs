namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region using directives

    using Microsoft.Practices.Prism.Events;

    #endregion

    /// <summary>
    /// Acknowledge the widow that don't close pair list window when confirm changed.
    /// </summary>
    public class KeepPairListEvent : CompositePresentationEvent<TransferEventArgs>
    {
    }
}
