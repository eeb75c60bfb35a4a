namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region using directives

    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Acknowledge the module that submit callback.
    /// </summary>
    public class SubmitCallBackEvent : CompositePresentationEvent<TransferEventArgs>
    {
    }

    #endregion
}
