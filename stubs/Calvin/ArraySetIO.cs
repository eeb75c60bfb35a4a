// Stand-in for the maker's ARR (array set) file reader. Its file form, a small XML file:
//   <ArraySet>
//     <PhysicalArray GUID="..."/>
//     <UserAttribute Name="..."><Value>...</Value></UserAttribute>
//   </ArraySet>
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Zensaro.Calvin.ArraySetIO
{
    /// <summary>
    /// One physical array of an array set.
    /// </summary>
    public class PhysicalArray
    {
        public string GUID { get; set; }
    }

    /// <summary>
    /// One user attribute with its values.
    /// </summary>
    public class UserAttribute
    {
        internal readonly List<string> _values = new List<string>();

        public string Name { get; set; }

        public int UserAttrValueCount
        {
            get { return _values.Count; }
        }

        public IEnumerable<string> UserAttrValueIterator
        {
            get { return _values; }
        }
    }

    /// <summary>
    /// The content of an ARR file.
    /// </summary>
    public class ArraySetData
    {
        internal readonly List<PhysicalArray> _physicalArrays = new List<PhysicalArray>();
        internal readonly List<UserAttribute> _userAttributes = new List<UserAttribute>();

        public int PhysicalArrayCount
        {
            get { return _physicalArrays.Count; }
        }

        public IEnumerable<PhysicalArray> PhysArrayIterator
        {
            get { return _physicalArrays; }
        }

        public int UserAttrCount
        {
            get { return _userAttributes.Count; }
        }

        public IEnumerable<UserAttribute> UserAttrIterator
        {
            get { return _userAttributes; }
        }
    }

    /// <summary>
    /// Reads ARR files.
    /// </summary>
    public static class ArraySetParser
    {
        /// <summary>
        /// Fills data from the file; a missing or malformed file throws.
        /// </summary>
        public static void Parse(string filePath, ArraySetData data)
        {
            var root = XDocument.Load(filePath).Root;
            if (root == null || root.Name.LocalName != "ArraySet")
            {
                throw new FormatException("Not an array set file: " + filePath);
            }

            foreach (var array in root.Elements("PhysicalArray"))
            {
                data._physicalArrays.Add(new PhysicalArray { GUID = (string)array.Attribute("GUID") });
            }

            foreach (var element in root.Elements("UserAttribute"))
            {
                var attribute = new UserAttribute { Name = (string)element.Attribute("Name") };
                attribute._values.AddRange(element.Elements("Value").Select(v => v.Value));
                data._userAttributes.Add(attribute);
            }
        }
    }
}
