/*
 * Builds the property list for a CEL file. It starts with three header values read by
 * CalvinFileReader, unless the constructor flag asks for ARR attributes only. It then adds the
 * user attributes of the ARR file whose GUID list contains the CEL's array ID. Attributes are
 * cached per array GUID, and GUID lists are cached per ARR path. Both caches cover one directory
 * at a time, and a CEL from another directory clears them. FileMatches records the ARR file chosen
 * for each CEL. Any failure returns an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Utilities;

namespace Zensaro.AnalysisApplication.Infrastructure
{
	public class CelPropertyHandler : IPropertyHandler
	{
		private static string[] _supportedExtensions = { ".CEL" };

		private Dictionary<string, IEnumerable<PropertyValue>> _cache = new Dictionary<string, IEnumerable<PropertyValue>>();
		/// <summary>
		/// Maps each ARR path already parsed, ignoring case, to its GUIDs. The directory scan skips
		/// paths found here.
		/// </summary>
		private Dictionary<string, IEnumerable<string>> _cachedFileNames = new Dictionary<string, IEnumerable<string>>(StringComparer.OrdinalIgnoreCase);
		private bool _arrAttributesOnly;
		private string _cacheDirectoryPath;
		public Dictionary<string, string> FileMatches = new Dictionary<string, string>();

		public CelPropertyHandler(bool arrAttributesOnly)
		{
			_arrAttributesOnly = arrAttributesOnly;
		}

		public IEnumerable<string> SupportedExtensions
		{
			get { return _supportedExtensions; }
		}

		public IEnumerable<PropertyValue> GetProperties(string filePath)
		{
			try
			{
				if (File.Exists(filePath) == false)
				{
					return Enumerable.Empty<PropertyValue>();
				}

				Dictionary<string, string> headerParameters = CalvinFileReader.GetAllHeaderParameters(filePath);
				string arrayID, barcode, arrayType;

				// All three header keys are required. If one is missing, the throw lands in the
				// catch and the CEL gets no properties at all.
				if (!headerParameters.TryGetValue("zensaro-array-type", out arrayType) ||
					!headerParameters.TryGetValue("zensaro-array-id", out arrayID) ||
					!headerParameters.TryGetValue("zensaro-array-barcode", out barcode))
				{
					throw new Exception("Missing header parameters");
				}

				var attributes = new List<PropertyValue>();

				if (!_arrAttributesOnly)
				{
					attributes.Add(new PropertyValue("Array ID", arrayID));
					attributes.Add(new PropertyValue("Barcode", barcode));
					attributes.Add(new PropertyValue("Array Type", arrayType));
				}

				string celPath = Path.GetDirectoryName(filePath);

				// The caches hold ARR files from only one directory, so a CEL from a different
				// directory resets them first.
				if (_cacheDirectoryPath == null || !celPath.Equals(_cacheDirectoryPath, StringComparison.OrdinalIgnoreCase))
				{
					ClearCache();

					_cacheDirectoryPath = celPath;
				}

				IEnumerable<PropertyValue> results = null;

				if (_cache.TryGetValue(arrayID, out results) == false)
				{
					// The first try is the ARR file with the CEL's own base name, e.g. run1.CEL
					// looks for run1.ARR in the same folder.
					String arrFilePath = Path.Combine(celPath, Path.GetFileNameWithoutExtension(filePath) + ".ARR");
					if (File.Exists(arrFilePath))
					{
						IEnumerable<string> arrGuids;

						results = ArrPropertyHandler.GetAttributes(arrFilePath, out arrGuids);

						// A file that cannot be read gives no GUIDs and no attributes.
						if (arrGuids != null && arrGuids.Contains(arrayID))
						{
							_cachedFileNames.Add(arrFilePath, arrGuids);
							foreach (string guid in arrGuids)
							{
								_cache[guid] = results;
							}
							FileMatches[filePath] = arrFilePath;
						}
						else
						{
							// A same-named ARR file whose GUIDs lack the array ID is neither used
							// nor cached.
							results = null;
						}
					}
					else
					{
						// Otherwise every uncached ARR file in the folder is parsed until one
						// matches. The scan also stops once the counter passes 100, after 101
						// files that did not match.
						var i = 0;

						foreach (var file in Directory.EnumerateFiles(celPath, "*.ARR", SearchOption.TopDirectoryOnly))
						{
							if (!_cachedFileNames.ContainsKey(file))
							{
								IEnumerable<string> arrGuids;

								results = ArrPropertyHandler.GetAttributes(file, out arrGuids);
								// A file that cannot be read counts as one with no GUIDs.
								arrGuids = arrGuids ?? Enumerable.Empty<string>();

								// All GUIDs are stored for each ARR file. The cache-hit branch below
								// finds the file through them.
								_cachedFileNames.Add(file, arrGuids);

								foreach (string guid in arrGuids)
								{
									// Attributes are cached under each GUID of the file. Later
									// CELs from those arrays then skip parsing.
									_cache[guid] = results;
								}

								if (arrGuids.Contains(arrayID))
								{
									FileMatches[filePath] = file;
									break;
								}
								else
								{
									// A file that did not match gives the CEL no attributes.
									results = null;

									if (++i > 100)
									{
										break;
									}
								}
							}
						}
					}
				}
				else
				{
					// On a cache hit, the matching ARR path is found again by searching the stored
					// GUID lists for the array ID.
					string cachedArrFile = _cachedFileNames.FirstOrDefault(x => x.Value.Contains(arrayID)).Key;
					FileMatches[filePath] = cachedArrFile;
				}

				// results is null when no ARR file matched, and then only the header values are
				// returned.
				if (results != null && results.Any())
				{
					attributes.AddRange(results);
				}

				return attributes;
			}
			catch
			{
				return Enumerable.Empty<PropertyValue>();
			}
		}

		/// <summary>
		/// FileMatches is not cleared here, so earlier CEL-to-ARR matches survive a directory
		/// change.
		/// </summary>
		public void ClearCache()
		{
			_cache.Clear();
			_cachedFileNames.Clear();
			_cacheDirectoryPath = null;
		}
	}
}
