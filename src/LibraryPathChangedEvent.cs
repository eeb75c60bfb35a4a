namespace Zensaro.AnalysisApplication.Infrastructure
{
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Acknowledge library path changed.
    /// </summary>
    public class LibraryPathChangedEvent : CompositePresentationEvent<string>
    {
    }
}
