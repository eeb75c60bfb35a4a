/*
 * Extends the base file dialog for choosing a location. It adds a mode switch between special and
 * normal folders, plus input box and taskbar flags.
 */
using System.Windows;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public enum OpenFileMode
    {
        /// <summary>
        /// Members are numbered from 1, so an unset OpenFileMode is 0 and matches neither member.
        /// </summary>
        SpecialFolder = 1,
        NormalFolder = 2
    }

    public interface IIxmelorAnalysisSelectLocationService : IIxmelorFileDialog
    {
        OpenFileMode CurrentFolderMode { get; set; }
        IIxmelorAnalysisSelectLocationService New();
        bool EnableInputBox { get; set; }
        bool ShowInTaskBar { get; set; }
    }
}
