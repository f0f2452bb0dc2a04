// Stand-in for the spreadsheet program that the program drives: workbooks keep their cells in
// memory, SaveAs writes the filled cells as tab-separated rows to the path given, Close and Quit end
// them. Only the members the program calls.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal = -4143 }

    public enum XlSaveAsAccessMode { xlExclusive = 3 }

    public class Application
    {
        public Application() { Workbooks = new Workbooks(); }

        public Workbooks Workbooks { get; private set; }

        public void Quit() { Workbooks.List.Clear(); }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> List = new List<Workbook>();

        public Workbook Add(object template)
        {
            Workbook workbook = new Workbook(this);
            List.Add(workbook);
            return workbook;
        }
    }

    public class Workbook
    {
        private readonly Workbooks owner;

        internal Workbook(Workbooks owner)
        {
            this.owner = owner;
            ActiveSheet = new Worksheet();
        }

        public object ActiveSheet { get; private set; }

        public void SaveAs(object fileName, object fileFormat, object password, object writeResPassword, object readOnlyRecommended, object createBackup, XlSaveAsAccessMode accessMode, object conflictResolution, object addToMru, object textCodepage, object textVisualLayout, object local)
        {
            File.WriteAllLines((string)fileName, ((Worksheet)ActiveSheet).Rows());
        }

        public void Close(object saveChanges, object fileName, object routeWorkbook) { owner.List.Remove(this); }
    }

    public class Worksheet
    {
        internal readonly SortedDictionary<int, SortedDictionary<int, object>> Filled = new SortedDictionary<int, SortedDictionary<int, object>>();

        public Worksheet() { Cells = new Range(this); }

        public Range Cells { get; private set; }

        internal IEnumerable<string> Rows()
        {
            foreach (SortedDictionary<int, object> row in Filled.Values)
            {
                int width = row.Keys.Max();
                yield return string.Join("\t", Enumerable.Range(1, width).Select(c => row.ContainsKey(c) ? (row[c] ?? string.Empty).ToString() : string.Empty));
            }
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;

        internal Range(Worksheet sheet) { this.sheet = sheet; }

        public object this[object row, object column]
        {
            get
            {
                SortedDictionary<int, object> cells;
                object value = null;
                if (sheet.Filled.TryGetValue((int)row, out cells))
                    cells.TryGetValue((int)column, out value);
                return value;
            }
            set
            {
                SortedDictionary<int, object> cells;
                if (!sheet.Filled.TryGetValue((int)row, out cells))
                {
                    cells = new SortedDictionary<int, object>();
                    sheet.Filled.Add((int)row, cells);
                }
                cells[(int)column] = value;
            }
        }
    }
}
