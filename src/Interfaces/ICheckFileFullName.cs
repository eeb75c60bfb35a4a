/*
 * Declares a file path with an existence flag, a check method and a Disposed method.
 */
namespace Zensaro.AnalysisApplication.Infrastructure.Interfaces
{
    public interface ICheckFileFullName
    {
        string FilePath { get; set; }
        bool Exist { get; set; }
        void FileExist();
        void Disposed();
    }
}
