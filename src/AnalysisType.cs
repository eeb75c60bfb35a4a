namespace Zensaro.AnalysisApplication.Infrastructure
{
	/// <summary>
	/// Plain record for one analysis type; every property is freely settable, and nothing here
	/// validates, defaults or sorts by Order.
	/// </summary>
	public class AnalysisType
	{
		/// <summary>
		/// Gets or sets ArrayTypeName
		/// </summary>
		public string ArrayType { get; set; }

		/// <summary>
		/// Gets or sets analysis type name
		/// </summary>
		public string Name { get; set; }

		public string Value { get; set; }

		public string NAVersion { get; set; }

		public string DisplayName { get; set; }

		public string DbName { get; set; }

		/// <summary>
		/// Gets or sets a value indicating the order of the analysis type
		/// </summary>
		public int Order { get; set; }		
	}
}
