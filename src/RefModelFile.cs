/*
 * Plain data holder for a reference model file entry; all seven properties are settable strings.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    public class RefModelFile
    {
        /// <summary>
        /// Gets or sets ArrayTypeName
        /// </summary>
        public string ArrayType { get; set; }
        public string Category { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string NAVersion { get; set; }
        public string AnalysisGuid { get; set; }
        public string AnnotationFile { get; set; }
    }
}
