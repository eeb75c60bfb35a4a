/*
 * Declares a readability check on AED or BED files by path, with an HgVersion setting and an error
 * message.
 */
namespace Zensaro.AnalysisApplication.Infrastructure.Interfaces
{
    public interface ICheckValidationAedBed
    {
        string HgVersion { get; set; }
        bool CanReadAEDOrBED(string FilePath);
        string ErrorMessage { get; set; }
    }
}
