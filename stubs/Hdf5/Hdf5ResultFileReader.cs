// Plain stand-in for the maker's HDF5 result-file reader; no served package reads HDF5 on net48.
// It reads the same name=value header form as the scan-file stand-in (CalvinFileReader).
using System.Collections.Generic;
using Utilities;

namespace Zensaro.Data.Hdf5
{
    /// <summary>
    /// Reads the parameters of a result file.
    /// </summary>
    public class Hdf5ResultFileReader
    {
        private Dictionary<string, string> _parameters;

        /// <summary>
        /// Opens the file; false when it can't be read.
        /// </summary>
        public bool Open(string filePath)
        {
            try
            {
                _parameters = CalvinFileReader.GetAllHeaderParameters(filePath);
                return true;
            }
            catch
            {
                _parameters = null;
                return false;
            }
        }

        /// <summary>
        /// Gets a parameter of the open file, or defaultValue.
        /// </summary>
        public string GetParameterValue(string name, string defaultValue)
        {
            string value;
            return _parameters != null && _parameters.TryGetValue(name, out value) ? value : defaultValue;
        }
    }
}
