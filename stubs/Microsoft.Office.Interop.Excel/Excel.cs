// Stand-in for Excel's interop assembly, Microsoft.Office.Interop.Excel: Excel can't run here, so
// the members that the report calls hand their work to ClosedXML. Its objects are no COM objects.
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat
    {
        xlOpenXMLWorkbook = 51
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Open(string filename)
        {
            return new Workbook(new XLWorkbook(filename));
        }
    }

    public class Workbook
    {
        private readonly XLWorkbook workbook;

        internal Workbook(XLWorkbook workbook)
        {
            this.workbook = workbook;
            Sheets = new Sheets(workbook);
        }

        public Sheets Sheets { get; }

        public void SaveAs(string filename, XlFileFormat fileFormat, object password, object writeResPassword, object readOnlyRecommended, object createBackup, XlSaveAsAccessMode accessMode)
        {
            workbook.SaveAs(filename);
        }

        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
            workbook.Dispose();
        }
    }

    public class Sheets
    {
        private readonly XLWorkbook workbook;

        internal Sheets(XLWorkbook workbook)
        {
            this.workbook = workbook;
        }

        /// <summary>
        /// Sheets are counted from 1.
        /// </summary>
        public Worksheet this[int index] => new Worksheet(workbook.Worksheet(index));
    }

    public class Worksheet
    {
        internal Worksheet(IXLWorksheet sheet)
        {
            Cells = new Range(sheet);
        }

        public Range Cells { get; }
    }

    /// <summary>
    /// The cells of a sheet; [row, column], counted from 1, gives one cell.
    /// </summary>
    public class Range
    {
        private readonly IXLWorksheet sheet;
        private readonly IXLCell cell;

        internal Range(IXLWorksheet sheet, IXLCell cell = null)
        {
            this.sheet = sheet;
            this.cell = cell;
        }

        public Range this[int row, int column] => new Range(sheet, sheet.Cell(row, column));

        /// <summary>
        /// Writes the value with its type: numbers stay numbers and text stays text.
        /// </summary>
        public object Value
        {
            get => cell.Value;
            set => cell.SetValue(value);
        }
    }
}
