// Stand-in for the maker's BED processor. Its file form is the public BED text form: track,
// browser and # lines are headers, a track line's db= value is the genome version, and every other
// non-empty line is chromosome, start and end (separated by tabs or spaces), then any other fields.
using System;
using System.Linq;

namespace Zensaro.CytoIVD.BED
{
    /// <summary>
    /// Arguments of the BED processor's Error event.
    /// </summary>
    public class BedEventArgs : EventArgs
    {
        public string BedFileFullName { get; set; }
    }

    /// <summary>
    /// Reads BED files.
    /// </summary>
    public interface IBedProcessor
    {
        event EventHandler<BedEventArgs> Error;

        string HumanGenomeVersionBed { get; }

        bool Open(string filePath);
    }

    /// <summary>
    /// Reads BED files.
    /// </summary>
    public class BedProcessor : RegionFileProcessor, IBedProcessor
    {
        public BedProcessor() : base(new[] { '\t', ' ' })
        {
        }

        public event EventHandler<BedEventArgs> Error;

        public string HumanGenomeVersionBed
        {
            get { return GenomeVersion; }
        }

        protected override bool IsHeader(string line)
        {
            return line.StartsWith("track") || line.StartsWith("browser") || line.StartsWith("#");
        }

        protected override string ReadGenomeVersion(string header)
        {
            if (!header.StartsWith("track"))
            {
                return null;
            }
            var db = header.Split(' ', '\t').FirstOrDefault(f => f.StartsWith("db="));
            return db == null ? null : db.Substring(3).Trim('"');
        }

        protected override void OnError(string fileFullName)
        {
            var handler = Error;
            if (handler != null)
            {
                handler(this, new BedEventArgs { BedFileFullName = fileFullName });
            }
        }
    }
}
