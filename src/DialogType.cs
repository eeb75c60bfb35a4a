/*
 * Numbers the two dialog kinds: analysis setup is 1 and configuration is 2.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    public enum DialogType
    {
        AnalysisSetup = 1,
        Configuration=2
    }
}
