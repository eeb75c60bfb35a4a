namespace Zensaro.AnalysisApplication.Infrastructure
{
	/// <summary>
	/// Name and value pair for one array type, without validation.
	/// </summary>
	public class ArrayType
	{
		/// <summary>
		/// Gets or sets ArrayTypeName
		/// </summary>
		public string Name { get; set; }

		public string Value { get; set; }		
	}
}
