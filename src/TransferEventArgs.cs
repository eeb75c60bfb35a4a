namespace Zensaro.AnalysisApplication.Infrastructure
{
	/// <summary>
	/// Source of event arguments
	/// </summary>
	public class TransferEventArgs
	{
		/// <summary>
		/// Gets or sets ModuleName
		/// </summary>
		public string ModuleName { get; set; }

		/// <summary>
		/// Gets or sets TransType
		/// </summary>
		public TransferType TransType { get; set; }

		/// <summary>
		/// Gets or sets SendContent
		/// </summary>
		public object SendContent { get; set; }

		/// <summary>
		/// Gets or sets message
		/// </summary>
		public string Message { get; set; }
	}
}
