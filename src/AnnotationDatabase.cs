/*
 * Plain data holder of five settable strings (Category, Name, Value, NAVersion, HGVersion), with
 * no validation.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    public class AnnotationDatabase
    {
        public string Category { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }        
        public string NAVersion { get; set; }
        public string HGVersion { get; set; }
    }
}
