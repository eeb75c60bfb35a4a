/*
 * File filter that hides files whose embedded array type differs from the one it was built with.
 * PassesFilter checks only files whose extension contains the configured extension text, and only
 * when a target array type is set. It reads ".oschp" files through the HDF5 result reader's
 * parameter lookup and every other matching file through CalvinFileReader. Matching is
 * case-insensitive. A failing file gets a reason string naming both types, and every other file
 * passes with a null reason.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region namespace

    using System.IO;
    using Zensaro.Data.Hdf5;
    using Utilities;

    #endregion

    /// <summary>
    /// File filter to check if match the input array type
    /// </summary>
    public class ArrayTypeFilter : IFilter
    {
        #region private field

        private string _extension;
        private string _arrayType = string.Empty;
        #endregion

        #region constructor

        public ArrayTypeFilter(string arrayType, string extension)
        {
            this._arrayType = arrayType;
            this._extension = extension;
            // New filters start in Hide mode, so failing files are hidden rather than only marked.
            this.FilterMode = CustomFilterMode.Hide;
        }

        #endregion

        /// <summary>
        /// calculate if the input file matchs input array type
        /// </summary>
        /// <param name="filePath">input file path</param>
        /// <param name="reason">reason output</param>
        /// <returns>return true if match </returns>
        public bool PassesFilter(string filePath, out string reason)
        {
            // All three conditions must hold for any check to happen. An empty target type, a path
            // without an extension, or an extension not containing _extension all fall through and
            // pass.
            string extension = Path.GetExtension(filePath);
            if (!string.IsNullOrEmpty(_arrayType)
                 && !string.IsNullOrWhiteSpace(extension) 
                 && extension.IndexOf(_extension, System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                string array = string.Empty;

                if (extension.ToLower() != ".oschp")
                {
                    array = CalvinFileReader.GetArrayType(filePath);
                }
                else
                {
                    Hdf5ResultFileReader cnFileReader = new Hdf5ResultFileReader();
                    // If Open fails, array stays empty, and because _arrayType is non-empty here,
                    // the file is rejected with an empty current type in the reason.
                    if (cnFileReader.Open(filePath))
                    {
                        array = cnFileReader.GetParameterValue("zensaro-CNReferenceHeader-array-type", "");
                    }
                }
                if (!string.Equals(this._arrayType, array, System.StringComparison.OrdinalIgnoreCase))
                {
                    reason = string.Format("Array type is not same. Target array type is: {0}, current type is: {1}",
                        _arrayType, array);

                    return false;
                }
            }

            reason = null;
            return true;
        }

        #region properties

        /// <summary>
        /// Gets or sets FilterMode
        /// </summary>
        public CustomFilterMode FilterMode { get; set; }

        /// <summary>
        /// Gets show filter message
        /// </summary>
        public string ShowFilteredItemsMessage
        {
            get
            {
                return string.Format("Show CEL files which array type is: {0} ", _arrayType);
            }
        }

        #endregion
    }
}
