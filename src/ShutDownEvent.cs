namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region using directives

    using Microsoft.Practices.Prism.Events;

    #endregion

    /// <summary>
    /// Acknowledge nessary to shutdown all modules before logoff or shutdown.
    /// </summary>
    public class ShutDownEvent : CompositePresentationEvent<TransferEventArgs>
    {
    }
}
