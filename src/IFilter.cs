/*
 * Declares a file filter whose PassesFilter gives a verdict plus a reason through out. Its mode
 * chooses whether failing items are disabled or hidden.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    public enum CustomFilterMode
    {
        Disable,
        Hide
    }
    public interface IFilter
    {
        bool PassesFilter(string filePath, out string reason);
        CustomFilterMode FilterMode { get; set; }
        string ShowFilteredItemsMessage { get; }
    }
}
