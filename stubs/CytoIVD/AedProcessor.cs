// Stand-in for the maker's AED processor. Its file form is the stand-in's own plain tab-separated
// form: # lines are headers, "#HumanGenomeVersion=hg19" gives the genome version, and every other
// non-empty line is chromosome, start and end, then any other fields, separated by tabs.
using System;

namespace Zensaro.CytoIVD.AED
{
    /// <summary>
    /// Arguments of the AED processor's Error event.
    /// </summary>
    public class AedEventArgs : EventArgs
    {
        public string AedFileFullName { get; set; }
    }

    /// <summary>
    /// Reads AED files.
    /// </summary>
    public interface IAedProcessor
    {
        event EventHandler<AedEventArgs> Error;

        string HumanGenomeVersionAed { get; }

        bool Open(string filePath);
    }

    /// <summary>
    /// Reads AED files.
    /// </summary>
    public class AedProcessor : RegionFileProcessor, IAedProcessor
    {
        private const string VersionHeader = "#HumanGenomeVersion=";

        public AedProcessor() : base(new[] { '\t' })
        {
        }

        public event EventHandler<AedEventArgs> Error;

        public string HumanGenomeVersionAed
        {
            get { return GenomeVersion; }
        }

        protected override bool IsHeader(string line)
        {
            return line.StartsWith("#");
        }

        protected override string ReadGenomeVersion(string header)
        {
            return header.StartsWith(VersionHeader) ? header.Substring(VersionHeader.Length).Trim() : null;
        }

        protected override void OnError(string fileFullName)
        {
            var handler = Error;
            if (handler != null)
            {
                handler(this, new AedEventArgs { AedFileFullName = fileFullName });
            }
        }
    }
}
