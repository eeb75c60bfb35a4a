namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region using directives

    using Microsoft.Practices.Prism.Events;

    #endregion

    /// <summary>
    /// Acknowledge the shut down execute success/fail or need to wait.
    /// </summary>
    public class ResponseEvent : CompositePresentationEvent<TransferEventArgs>
    {
    }
}
