// Stand-in for the maker's input table of the analysis setup: columns with the file extensions
// they take, and rows giving each column's cell text.
using System.Collections.Generic;

namespace Zensaro.AnalysisApplication.DataModel
{
    /// <summary>
    /// The input files of an analysis.
    /// </summary>
    public class InputTable
    {
        public InputTable()
        {
            Columns = new List<InputColumn>();
            Rows = new List<InputRow>();
        }

        public List<InputColumn> Columns { get; private set; }

        public List<InputRow> Rows { get; private set; }
    }

    /// <summary>
    /// A column and the extensions it takes.
    /// </summary>
    public class InputColumn
    {
        public InputColumn()
        {
            Extensions = new List<string>();
        }

        public List<string> Extensions { get; private set; }
    }

    /// <summary>
    /// A row of cells.
    /// </summary>
    public class InputRow
    {
        private readonly Dictionary<InputColumn, string> _cells = new Dictionary<InputColumn, string>();

        public string this[InputColumn column]
        {
            get
            {
                string value;
                return _cells.TryGetValue(column, out value) ? value : string.Empty;
            }
            set { _cells[column] = value; }
        }
    }
}
