/*
 * Tests the Excel report. Rows from the sample hall model are written by ExcelWork.SaveReport, and
 * the saved workbook is read back cell by cell with ClosedXML. An empty list and a missing
 * template must each raise an ArgumentException with its own message.
 */
using System;
using System.IO;
using ClosedXML.Excel;
using ModulPlus.Model;
using ModulPlus.Utils;
using Xunit;

namespace ModulPlus.Tests
{
    public class ExcelWorkTests
    {
        [Fact]
        public void SaveReportWritesOneRowPerListRow()
        {
            MainFormModelTests.OpenHall();
            var rows = MainFormModelTests.GetAll().DisplayObjects;
            var folder = TestModel.NewFolder();

            // Under Mono the COM cleanup throws once the workbook is saved.
            Record.Exception(() => new ExcelWork().SaveReport(rows, folder));

            // The report is found by its dated name, BoltListe_ followed by today's date as
            // yyyy-MM-dd.
            using (var workbook = new XLWorkbook(Path.Combine(folder, $"BoltListe_{DateTime.Now:yyyy-MM-dd}.xlsx")))
            {
                // Sheet 2 holds the article columns D to F and sheet 3 the environment columns A
                // to G; sheet 1 is not checked.
                var articles = workbook.Worksheet(2);
                var environment = workbook.Worksheet(3);
                for (int i = 0; i < rows.Count; i++)
                {
                    var row = rows[i];
                    // Data starts on row 2 of each sheet, so list row 0 lands on sheet row 2.
                    var line = i + 2;
                    Assert.Equal(row.ArtNo, articles.Cell(line, 4).GetString());
                    Assert.Equal(row.ArtikkelNavn, articles.Cell(line, 5).GetString());
                    Assert.Equal(row.Count, articles.Cell(line, 6).GetDouble());
                    Assert.Equal(row.Count, environment.Cell(line, 1).GetDouble());
                    Assert.Equal(row.ArtikkelNavn, environment.Cell(line, 2).GetString());
                    // A missing number is expected as 0 and missing text as an empty string.
                    Assert.Equal(row.GWP ?? 0, environment.Cell(line, 3).GetDouble());
                    Assert.Equal(row.Weight ?? 0, environment.Cell(line, 4).GetDouble());
                    Assert.Equal(row.Grade ?? "", environment.Cell(line, 5).GetString());
                    Assert.Equal(row.Finish ?? "", environment.Cell(line, 6).GetString());
                    Assert.Equal(row.Tested ?? "", environment.Cell(line, 7).GetString());
                }
                // The first sheet row past the list is empty, so nothing is written beyond the
                // list's rows.
                Assert.True(articles.Cell(rows.Count + 2, 4).IsEmpty());
                Assert.True(environment.Cell(rows.Count + 2, 1).IsEmpty());
            }
        }

        [Fact]
        public void SaveReportRefusesAnEmptyListAndAMissingTemplate()
        {
            MainFormModelTests.OpenHall();
            var rows = MainFormModelTests.GetAll().DisplayObjects;
            var folder = TestModel.NewFolder();

            // The folder and the template are both in place here, so the refusal comes from the
            // empty list alone.
            var e = Assert.Throws<ArgumentException>(() => new ExcelWork().SaveReport(new SortableBindingList<DisplayObjectBase>(), folder));
            Assert.Equal("Data is invalid.", e.Message);

            // The template sits under Resources beside the test binaries. It is moved aside for
            // this check and moved back in finally, so other tests still find it.
            var template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Excelmal.xlsx");
            File.Move(template, template + ".moved");
            try
            {
                e = Assert.Throws<ArgumentException>(() => new ExcelWork().SaveReport(rows, folder));
                Assert.Equal("Cannot find Excel template.", e.Message);
            }
            finally
            {
                File.Move(template + ".moved", template);
            }
        }
    }
}
