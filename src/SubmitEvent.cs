namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region using directives

    using Microsoft.Practices.Prism.Events;

    #endregion

    /// <summary>
    /// Acknowledge the module that submit before shut shut.
    /// </summary>
    public class SubmitEvent : CompositePresentationEvent<string>
    {
    }
}
