// Stand-in for the maker's scan-file reader. Its file form: a text file whose header is
// name=value lines up to the first blank line; the rest of the file is not read.
using System.Collections.Generic;
using System.IO;

namespace Utilities
{
    /// <summary>
    /// Reads the header parameters of a scan file.
    /// </summary>
    public static class CalvinFileReader
    {
        /// <summary>
        /// Gets every header parameter; a missing file throws.
        /// </summary>
        public static Dictionary<string, string> GetAllHeaderParameters(string filePath)
        {
            var parameters = new Dictionary<string, string>();
            using (var reader = new StreamReader(filePath))
            {
                string line;
                while ((line = reader.ReadLine()) != null && line.Trim().Length > 0)
                {
                    var split = line.IndexOf('=');
                    if (split > 0)
                    {
                        parameters[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
                    }
                }
            }
            return parameters;
        }

        /// <summary>
        /// Gets the zensaro-array-type parameter, empty when the header has none.
        /// </summary>
        public static string GetArrayType(string filePath)
        {
            string arrayType;
            return GetAllHeaderParameters(filePath).TryGetValue("zensaro-array-type", out arrayType) ? arrayType : string.Empty;
        }
    }
}
