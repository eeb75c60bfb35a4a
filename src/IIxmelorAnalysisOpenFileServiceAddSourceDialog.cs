/*
 * Extends the base file dialog for array sources. It adds a required flag, an array type filter,
 * the chosen array file names, an error message and a write-only verification lock.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IIxmelorAnalysisOpenFileServiceAddSourceDialog : IIxmelorFileDialog
    {
        bool IsLockedVerification { set; }
        bool ArrRequired { get; set; }
        string ArrayTypeFilter { get; set; }
        string[] ArrFileNames { get; }
        IIxmelorAnalysisOpenFileServiceAddSourceDialog New();
        string ErrorMessage { get; }
    }
}
