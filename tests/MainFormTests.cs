/*
 * Each test opens a small model, shows the main form, then drives its controls by name and checks
 * the grid rows, the count label, the window and the saved settings. Find searches every nested
 * control, and Rows reads the objects bound to the rows in their displayed order, after filtering
 * and sorting. Settings and the open model are shared, so each test opens its own model before
 * showing the form.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ModulPlus.Model;
using ModulPlus.Properties;
using ModulPlus.Utils;
using Xunit;

namespace ModulPlus.Tests
{
    /// <summary>
    /// Drives the form through its own controls, with the update check off so that no dialog
    /// opens.
    /// </summary>
    public class MainFormTests
    {
        private static MainForm ShowForm()
        {
            Settings.Default.AutoCheckUpdates = false;
            var form = new MainForm();
            form.Show();
            // Lets queued window messages run, so work the form starts once shown has finished
            // before the test reads its controls.
            Application.DoEvents();
            return form;
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // The search descends into nested containers, and Single throws if the name is missing
            // or used twice.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static DisplayObjectBase[] Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (DisplayObjectBase)r.DataBoundItem).ToArray();
        }

        [Fact]
        public void StartShowsTheModelNameInTheTitle()
        {
            TestModel.Open(TestModel.Group(20, 60, 4));
            using (var form = ShowForm())
            {
                Assert.EndsWith(" - Teklamodel: Hall", form.Text);
            }
        }

        [Fact]
        public void FiltersShowTheCheckedKindsAndMatches()
        {
            MainFormModelTests.OpenHall();
            using (var form = ShowForm())
            {
                var grid = Find<DataGridView>(form, "DataGridView");
                Find<Button>(form, "BtnGetAll").PerformClick();
                // Getting every object from this model gives seven rows.
                Assert.Equal(7, grid.Rows.Count);

                // With nuts and washers hidden, the three rows left must all be bolts.
                Find<CheckBox>(form, "CbxNut").Checked = false;
                Find<CheckBox>(form, "CbxWasher").Checked = false;
                Assert.Equal(3, grid.Rows.Count);
                Assert.All(Rows(grid), r => Assert.IsType<BoltObject>(r));

                Find<CheckBox>(form, "CbxNut").Checked = true;
                Find<CheckBox>(form, "CbxWasher").Checked = true;
                // The no-match filter keeps only the two rows whose article number starts with
                // NO_MATCH.
                Find<CheckBox>(form, "CbxNoMatch").Checked = true;
                Assert.Equal(2, grid.Rows.Count);
                Assert.All(Rows(grid), r => Assert.StartsWith("NO_MATCH", r.ArtNo));
                // The label sums each visible row's Count, not the number of rows.
                Assert.Equal($"Object count: {Rows(grid).Sum(r => r.Count)}", Find<Label>(form, "LblCount").Text);

                Find<CheckBox>(form, "CbxMatch").Checked = true;
                // Checking the match filter clears the no-match one, so the filters exclude each
                // other, leaving 7 − 2 = 5 rows.
                Assert.False(Find<CheckBox>(form, "CbxNoMatch").Checked);
                Assert.Equal(5, grid.Rows.Count);
                Assert.All(Rows(grid), r => Assert.DoesNotContain("NO_MATCH", r.ArtNo));
                Assert.Equal($"Object count: {Rows(grid).Sum(r => r.Count)}", Find<Label>(form, "LblCount").Text);
            }
        }

        [Fact]
        public void SortOrdersTheRowsByTheColumnBothWays()
        {
            MainFormModelTests.OpenHall();
            using (var form = ShowForm())
            {
                var grid = Find<DataGridView>(form, "DataGridView");
                Find<Button>(form, "BtnGetAll").PerformClick();

                // Length is overridden by bolts: every row is read through the list's own columns.
                grid.Sort(grid.Columns["Length"], ListSortDirection.Ascending);
                var ascending = Rows(grid).Select(r => r.Length).ToArray();
                Assert.Equal(ascending.OrderBy(l => l), ascending);
                // This shows the lengths are not all equal, so the ascending check above actually
                // tests the ordering.
                Assert.NotEqual(ascending.OrderByDescending(l => l), ascending);

                grid.Sort(grid.Columns["Length"], ListSortDirection.Descending);
                Assert.Equal(ascending.Reverse(), Rows(grid).Select(r => r.Length));
                // Sorting keeps the grid bound to the sortable list rather than replacing its
                // source.
                Assert.IsType<SortableBindingList<DisplayObjectBase>>(grid.DataSource);
            }
        }

        [Fact]
        public void AlwaysOnTopFlipsTheWindowAndTheSavedSetting()
        {
            TestModel.Open(TestModel.Group(20, 60, 4));
            using (var form = ShowForm())
            {
                var settings = (ToolStripDropDownButton)Find<ToolStrip>(form, "toolStrip1").Items["MenuSettings"];
                var topMost = settings.DropDownItems["CbTopMost"];
                var before = form.TopMost;

                topMost.PerformClick();
                // Reloading re-reads the stored values, so the next assertion checks what was
                // saved and not just the value held in memory.
                Settings.Default.Reload();

                Assert.Equal(!before, form.TopMost);
                Assert.Equal(!before, Settings.Default.Topmost);
                // A second click restores the window and the setting, so later tests start from
                // the same state.
                topMost.PerformClick();
            }
        }
    }
}
