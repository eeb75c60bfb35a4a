/*
 * Named file-type filter that normalizes its extensions and builds a dialog-style description. The
 * constructor rejects a blank name, a null or empty sequence, or any null entry. It trims each
 * extension and adds a leading dot if missing, so " csv " becomes ".csv". Description maps "." to
 * "*.*" and others to "*"+ext: "Data" with [".csv", ""] gives "Data (*.csv; *.*)".
 */
using System.Collections.Generic;
using System.Linq;
using System;
namespace Zensaro.AnalysisApplication.Infrastructure
{
	public class ExtensionFilter
	{
		#region public properties
		public string Name
		{
			get;
			private set;
		}

		public IEnumerable<string> Extensions
		{
			get;
			private set;
		}
		#endregion

		#region constructor
		public ExtensionFilter(string name, IEnumerable<string> extensions)
		{
			if (string.IsNullOrWhiteSpace(name))
				throw new ArgumentException("name cannot be null or whitespace", "name");

			this.Name = name;

			if (extensions == null || !extensions.Any())
				throw new ArgumentException("extensions cannot be null or empty", "extensions");

			List<string> extns = new List<string>();
			foreach (var ext in extensions)
			{
				if (ext == null)
					throw new ArgumentNullException("extensions cannot contain null", "extensions");

				var trimmedExt = ext.Trim();
				extns.Add(trimmedExt.StartsWith(".") ? trimmedExt : "." + trimmedExt);
			}

			// Stores the newly built list, so later changes to the caller's sequence do not affect
			// this filter.
			this.Extensions = extns;
		}
		#endregion

		#region public properties
		public string Description
		{
			get
			{
				List<string> allow = new List<string>(this.Extensions.Count());
				foreach (var ext in this.Extensions)
				{
					if (ext == ".")
						allow.Add("*.*");
					else
						allow.Add("*" + ext);
				}

				return string.Format("{0} ({1})", this.Name, string.Join("; ", allow));
			}
		}
		#endregion
	}
}
