// Stand-in for the maker's settings library. Its file form, XML with key entries anywhere in it:
//   <configuration><add key="..." value="..."/></configuration>
using System.Linq;
using System.Xml.Linq;

namespace Zensaro.Common.Data.Configurations
{
    /// <summary>
    /// Reads the values of a settings file.
    /// </summary>
    public class ConfigurationAccess
    {
        private readonly XDocument _document;

        private ConfigurationAccess(XDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Loads the settings file; a missing file throws.
        /// </summary>
        public static ConfigurationAccess GetConfigurationInstance(string filePath, bool readOnly)
        {
            return new ConfigurationAccess(XDocument.Load(filePath));
        }

        /// <summary>
        /// Gets the value of a key, null when absent.
        /// </summary>
        public string GetValue(string key)
        {
            return _document.Descendants("add")
                .Where(e => (string)e.Attribute("key") == key)
                .Select(e => (string)e.Attribute("value"))
                .FirstOrDefault();
        }
    }

    /// <summary>
    /// A user's settings for an array type.
    /// </summary>
    public class UserSetting
    {
    }
}
