/*
 * Declares a provider of file property values for the extensions it lists. It returns the
 * properties for a given path and can clear its cache.
 */
using System.Collections.Generic;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IPropertyHandler
    {
        IEnumerable<string> SupportedExtensions { get; }

        IEnumerable<PropertyValue> GetProperties(string filePath);

        void ClearCache();
    }
}
