namespace Zensaro.AnalysisApplication.Infrastructure
{
    /// <summary>
    /// Name and value pair for one assay type, without validation.
    /// </summary>
    public class AssayType
    {
        /// <summary>
        /// Gets or sets Assay type name
        /// </summary>
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
