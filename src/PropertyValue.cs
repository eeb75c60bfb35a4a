/*
 * Immutable pair of a column name and a value, both set only through the constructor.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
	public class PropertyValue
	{
		public string ColumnName
		{
			get;
			private set;
		}

		public string Value
		{
			get;
			private set;
		}

		public PropertyValue(string columnName, string value)
		{
			this.ColumnName = columnName;
			this.Value = value;
		}
	}
}
