/*
 * Reads an ARR file with ArraySetParser and turns its user attributes into name/value pairs. It
 * also returns the GUID of each physical array the file lists. GetProperties drops the GUIDs.
 * CelPropertyHandler calls the internal GetAttributes to get both. ClearCache does nothing, since
 * nothing is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using Zensaro.Calvin.ArraySetIO;

namespace Zensaro.AnalysisApplication.Infrastructure
{
	public class ArrPropertyHandler : IPropertyHandler
	{
		private static string[] _supportedExtensions = { ".ARR" };

		public IEnumerable<string> SupportedExtensions
		{
			get { return _supportedExtensions; }
		}

		public IEnumerable<PropertyValue> GetProperties(string filePath)
		{
			IEnumerable<string> guids;
			return GetAttributes(filePath, out guids);
		}

		internal static IEnumerable<PropertyValue> GetAttributes(string filePath, out IEnumerable<string> guids)
		{
			try
			{
				var arrData = new ArraySetData();
				ArraySetParser.Parse(filePath, arrData);

				var arrGuids = new List<string>(arrData.PhysicalArrayCount);

				foreach (PhysicalArray physArray in arrData.PhysArrayIterator)
				{
					arrGuids.Add(physArray.GUID);
				}

				var attributes = new List<PropertyValue>(arrData.UserAttrCount);

				foreach (UserAttribute attribute in arrData.UserAttrIterator)
				{
					// An attribute with no values adds nothing. Several values are joined into one
					// string, so values a and b give "a, b".
					if (attribute.UserAttrValueCount == 1)
					{
						attributes.Add(new PropertyValue(attribute.Name, attribute.UserAttrValueIterator.FirstOrDefault()));
					}
					else if (attribute.UserAttrValueCount > 1)
					{
						attributes.Add(new PropertyValue(attribute.Name, string.Join(", ", attribute.UserAttrValueIterator)));
					}
				}

				guids = arrGuids;
				return attributes;
			}
			catch
			{
				// Any parse failure sets both outputs to null instead of throwing, so callers must
				// check for null.
				guids = null;
				return null;
			}
		}

		public void ClearCache()
		{
		}
	}
}
