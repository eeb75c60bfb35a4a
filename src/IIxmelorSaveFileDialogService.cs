/*
 * Extends the base file dialog for saving. It adds write-only settings for the OK button text,
 * default file name, wide characters, existence checks, hidden items and which columns show. A
 * read-only flag reports read/write access.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IIxmelorSaveFileDialogService : IIxmelorFileDialog
    {
        string OKButtonText { set; }

        string DefaultFileName { set; }
        bool AllowWideCharacters { set; }
        bool HasReadWriteAccess { get; }

        bool CheckPathExists { set; }
        bool CheckFileExists { set; }
        bool ShowHiddenFiles { set; }
        bool ShowHiddenFolders { set; }
        //Show Date Modified Column
        bool ShowDateModifiedColumn { set; }

        //Show Size Column
        bool ShowSizeColumn { set; }

        //Show Type Column
        bool ShowTypeColumn { set; }
        IIxmelorSaveFileDialogService New();
    }
}
