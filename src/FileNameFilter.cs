using System;
using System.IO;
using System.Linq;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    /// <summary>
    /// FileNameFilter
    /// </summary>
    public class FileNameFilter : IFilter
    {
        private string _filtername = string.Empty;
        private string _extension;
        /// <summary>
        /// Initializes a new instance of the <see cref="FileNameFilter" /> class.
        /// </summary>
        /// <param name="filtername">filename for filter</param>
        /// <param name="extension">extension for filter</param>
        public FileNameFilter(string filtername, string extension)
        {
            this._filtername = filtername;
            this._extension = extension;
            // Rejected files are hidden by default.
            this.FilterMode = CustomFilterMode.Hide;
        }
        /// <summary>
        /// passes filter
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <param name="reason">reason</param>
        /// <returns>result</returns>
        public bool PassesFilter(string filePath, out string reason)
        {
            reason = null;
            var file = Path.GetFileNameWithoutExtension(filePath);
            var ext = Path.GetExtension(filePath);
            // A file is rejected only if it has an extension containing _extension and its name
            // lacks _filtername, both checked case-sensitively. With ("ctrl", ".cel"), "a.cel" is
            // rejected while "ctrl_a.cel" and "a" pass.
            if (!string.IsNullOrWhiteSpace(ext) && ext.Contains(_extension) && !file.Contains(_filtername))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// filter mode
        /// </summary>
        public CustomFilterMode FilterMode
        {
            get;
            set;
        }
        /// <summary>
        /// Show Filtered Items Message
        /// </summary>
        public string ShowFilteredItemsMessage
        {
            get { return string.Empty; }
        }
    }
}
