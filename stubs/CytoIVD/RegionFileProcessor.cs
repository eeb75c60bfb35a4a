// Shared reading of the region-file stand-ins (BED and AED, see BedProcessor.cs and AedProcessor.cs).
// Header lines are told apart by each form; every other non-empty line needs a chromosome and
// whole-number start and end, with start not after end.
using System;
using System.IO;

namespace Zensaro.CytoIVD
{
    /// <summary>
    /// Reads a region file line by line.
    /// </summary>
    public abstract class RegionFileProcessor
    {
        private readonly char[] _separators;

        protected RegionFileProcessor(char[] separators)
        {
            _separators = separators;
        }

        /// <summary>
        /// Gets the genome version read from the header.
        /// </summary>
        protected string GenomeVersion { get; private set; }

        /// <summary>
        /// Reads the file; a file that can't be read, or its first bad line, raises the error.
        /// </summary>
        public bool Open(string filePath)
        {
            GenomeVersion = null;
            string[] lines;
            try
            {
                lines = File.ReadAllLines(filePath);
            }
            catch (Exception)
            {
                OnError(Path.GetFullPath(filePath));
                return false;
            }

            foreach (var line in lines)
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }

                if (IsHeader(line))
                {
                    GenomeVersion = ReadGenomeVersion(line) ?? GenomeVersion;
                    continue;
                }

                var fields = line.Split(_separators, StringSplitOptions.RemoveEmptyEntries);
                long start, end;
                if (fields.Length < 3 || !long.TryParse(fields[1], out start) || !long.TryParse(fields[2], out end) || start > end)
                {
                    OnError(Path.GetFullPath(filePath));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True for a header line of the form.
        /// </summary>
        protected abstract bool IsHeader(string line);

        /// <summary>
        /// The genome version a header line gives, or null.
        /// </summary>
        protected abstract string ReadGenomeVersion(string header);

        /// <summary>
        /// Raises the form's error event.
        /// </summary>
        protected abstract void OnError(string fileFullName);
    }
}
