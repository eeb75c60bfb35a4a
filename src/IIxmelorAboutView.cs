/*
 * Declares one operation that shows an about view.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IIxmelorAboutView
    {
        void ShowAbout();
    }
}
