/*
 * Prism composite event carrying a string payload, with no added members.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    public class RefModelFileRefreshEvent : Microsoft.Practices.Prism.Events.CompositePresentationEvent<string>
    {

    }
}
