namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region using directives

    using Microsoft.Practices.Prism.Events;

    #endregion

    /// <summary>
    /// Acknowledge the modules that control status changed
    /// </summary>
    public class ControlStatusEvent : CompositePresentationEvent<TransferEventArgs>
    {
    }
}
