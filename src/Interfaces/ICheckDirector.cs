/*
 * Declares a directory path with an existence flag, a check method and a Disposed method.
 */
namespace Zensaro.AnalysisApplication.Infrastructure.Interfaces
{
    public interface ICheckDirector
    {
        string Dir { get; set; }
        bool Exist { get; set; }
        void DirectoryExist();
        void Disposed();
    }
}
