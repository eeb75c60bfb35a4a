/*
 * Declares the base file dialog that the open, location and save dialog services extend. Title,
 * filters, property handlers, special folders, directories and display flags are set through
 * properties. ShowModalDialog returns a nullable bool. The selection is read through FileName,
 * FileNames and CurrentSelectedFilter.
 */
using System.Collections.Generic;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IIxmelorFileDialog
    {
        string WindowTitle {get;set; }
        ICollection<IFilter> CustomFilters { get; }
        ICollection<IPropertyHandler> PropertyHandlers { get; }
        ICollection<ExtensionFilter> ExtensionFilters { get;}
        List<string> SpecialFolders { set; }
        /// <summary>
        /// The path list defaults to null, so callers may call this with no argument.
        /// </summary>
        bool? ShowModalDialog(List<string> configurePathList = null);
        bool Multiselect {set; }
        string InitialDirectory {set; }
        string CurrentDirectory {get;set; }
        void AddExtension(string filterName, string[] filterExtensions);
        string DefaultFilter {get;set; }

        bool ShowDesktopPath {set; }
        bool ShowCurrentUserDocumentPath { set; }

        string FileName { get; }

        /// <summary>
        /// Gets file names as array.
        /// </summary>
        string[] FileNames { get; }

        string CurrentSelectedFilter { get; set; }

        bool ShowEnableOtherLocations { set; }
    }
}
