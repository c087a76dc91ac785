/*
 * Writes the displayed rows into a copy of an Excel template through COM interop and then opens
 * the result. SaveReport checks the input and the template, opens the template in a new Excel
 * instance and fills the second and third sheets row by row. It saves the copy under a name that
 * carries the current day. In every case it releases the COM objects and quits Excel, and only
 * after a successful save does it launch the file.
 */
using Microsoft.Office.Interop.Excel;
using ModulPlus.Model;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using Process = System.Diagnostics.Process;

namespace ModulPlus.Utils
{
    public class ExcelWork
    {
        private string selectedFolderPath = string.Empty;

        public bool SaveReport(object filteredData, string savePath)
        {
            // Anything other than a non-empty SortableBindingList of DisplayObjectBase becomes
            // null here and is rejected with ArgumentException.
            var rows = filteredData as SortableBindingList<DisplayObjectBase>;
            if(rows == null || rows.Count < 1)
            {
                throw new ArgumentException("Data is invalid.");
            }

            var template = AppDomain.CurrentDomain.BaseDirectory + @"\Resources\Excelmal.xlsx";
            // Running twice on the same day targets the same file, which is deleted and replaced
            // below.
            var reportPath = savePath + @"\BoltListe_" + DateTime.Now.ToString("yyyy-MM-dd") + ".xlsx";

            if(!File.Exists(template))
            {
                throw new ArgumentException("Cannot find Excel template.");
            }

            // Does nothing if the folder already exists.
            Directory.CreateDirectory(savePath);



            Excel.Application excelApp = new Excel.Application();
            Excel.Workbook workbook = null;
            Excel.Worksheet ws = null;
            Excel.Worksheet ws2 = null;
            Excel.Worksheet ws3 = null;
            try
            {
                workbook = excelApp.Workbooks.Open(template);
                ws = workbook.Sheets[1];
                ws2 = workbook.Sheets[2];
                ws3 = workbook.Sheets[3];

                // With offset 1 and j starting at 1, the first item goes to spreadsheet row 2 and
                // each later item one row down; row 1 of both sheets is left as the template has
                // it.
                var rowOffset = 1;
                var rowOffset2 = 1;
                int j = 1;
                foreach(var row in rows)
                {
                    // Sheet 2 gets article number, name and count in columns 4 to 6; sheet 3 gets
                    // count, name, GWP, weight, grade, finish and test status in columns 1 to 7,
                    // with missing values written as empty text or 0.
                    ws2.Cells[rowOffset + j, 4].Value = row.ArtNo ?? string.Empty;
                    ws2.Cells[rowOffset + j, 5].Value = row.ArtikkelNavn ?? string.Empty;
                    ws2.Cells[rowOffset + j, 6].Value = row.Count;
                    ws3.Cells[rowOffset2 + j, 1].Value = row.Count;
                    ws3.Cells[rowOffset2 + j, 2].Value = row.ArtikkelNavn ?? string.Empty;
                    ws3.Cells[rowOffset2 + j, 3].Value = row.GWP ?? 0;
                    ws3.Cells[rowOffset2 + j, 4].Value = row.Weight ?? 0;
                    ws3.Cells[rowOffset2 + j, 5].Value = row.Grade ?? string.Empty;
                    ws3.Cells[rowOffset2 + j, 6].Value = row.Finish ?? string.Empty;
                    ws3.Cells[rowOffset2 + j, 7].Value = row.Tested ?? string.Empty;
                    j = j + 1;
                }


                if (File.Exists(reportPath))
                {
                    // If the old report is locked, Delete throws, and the catch below turns that
                    // into the message about the file being open.
                    File.Delete(reportPath);
                }
                workbook.SaveAs(reportPath, XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlNoChange);
            }
            catch (Exception)
            {
                // Every failure inside the try, including opening the template or writing cells,
                // is replaced by this one message, and the original exception is not passed on.
                throw new Exception("Check that report file is not open in Excel.");
            }
            finally
            {
                // Sheets are released before the workbook, and the workbook is closed without
                // saving again before Excel quits.
                if (ws != null)
                {
                    Marshal.ReleaseComObject(ws);
                }
                if (ws2 != null)
                {
                    Marshal.ReleaseComObject(ws2);
                }
                if (ws3 != null)
                {
                    Marshal.ReleaseComObject(ws3);
                }
                if (workbook != null)
                {
                    workbook.Close(false, Type.Missing, Type.Missing);
                    Marshal.ReleaseComObject(workbook);
                }
                if (excelApp != null)
                {
                    excelApp.Quit();
                    Marshal.ReleaseComObject(excelApp);
                }
                // Collecting and then waiting for finalizers clears the remaining runtime wrappers
                // so that the Excel process can end.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            
            // UseShellExecute opens the report in whatever program the system associates with
            // .xlsx files.
            ProcessStartInfo psi = new ProcessStartInfo(reportPath);
            psi.UseShellExecute = true;
            Process.Start(psi);

            return true;
        }
    }
}
