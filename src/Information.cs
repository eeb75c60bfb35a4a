/*
 * LINQ to SQL mapping for the "Information" table, whose key and value varchar(255) columns are
 * read and written through the backing fields named in Storage.
 */
using System.Data;
using System.Data.Linq.Mapping;

namespace Zensaro.AnalysisApplication.Infrastructure
{
	[Table(Name = "Information")]
	public class Information
	{
		private string _key;
		[Column(Storage = "_key", DbType = "varchar(255)")]
		public string key { get { return _key; } set { _key = value; } }

		private string _value;
		[Column(Storage = "_value", DbType = "varchar(255)")]
		public string value { get { return _value; } set { _value = value; } }
	}
}
