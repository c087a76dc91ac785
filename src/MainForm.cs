/*
 * Hosts the main window. It checks for a Tekla model connection on load, then fetches bolt groups
 * through MainFormModel, matches them and shows the model's DisplayObjects in a filtered, bound
 * grid. Buttons pass the grid's current DataSource back to the model to write or clear UDAs, or to
 * ExcelWork for a report. The shared selectInModel flag decides whether a grid selection is sent
 * to the model or cleared. Handlers turn it off while the grid is rebound and back on afterwards.
 * Menu toggles save their state to Properties.Settings at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ModulPlus.Model;
using ModulPlus.Utils;

namespace ModulPlus
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Owns the DisplayObjects list that ApplyFilters reads. It is created with a reference to
        /// this form.
        /// </summary>
        private readonly MainFormModel model;
        private readonly ExcelWork excelWork = new ExcelWork();
        /// <summary>
        /// When true, a grid selection sends the bound object to model.SelectObjectInTekla. When
        /// false, SelectionChanged clears the selection instead.
        /// </summary>
        private bool selectInModel;

        // Constructor
        public MainForm()
        {
            InitializeComponent();
            // Created after InitializeComponent, so all designer controls already exist.
            model = new MainFormModel(this);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Without a connection the process ends through Environment.Exit(0), so nothing below
            // runs.
            if (!model.IsConnectedToTekla())
            {
                MessageBox.Show(new Form { TopMost = true }, "Could not establish connection to a Tekla model.");
                Environment.Exit(0);
            }
            
            // Systemsettings:
            CbTopMost.Checked = Properties.Settings.Default.Topmost;
            // Setting Checked in code does not raise the item's Click event, and
            // CbTopMost_CheckedChanged is wired to Click. TopMost must therefore be applied here
            // by hand.
            this.TopMost = CbTopMost.Checked;

            CbAutoCheckUpdates.Checked = Properties.Settings.Default.AutoCheckUpdates;
            CbUseDefaultValues.Checked = Properties.Settings.Default.UseDefaultValues;

            // Intitialize Datagridview:
            this.Text += " v " + Application.ProductVersion + " - Teklamodel: " + model.GetTSModelName();
            // Runs once per form. Calling it again would add the twelve columns and both lambda
            // handlers a second time.
            InitDataGridView();
        }

        /// <summary>
        /// async void because it is an event handler. The awaits keep the UI responsive while the
        /// update check and download run.
        /// </summary>
        private async void MainForm_Shown(object sender, EventArgs e)
        {
            // Check For updates at startup:
            if (Properties.Settings.Default.AutoCheckUpdates)
            {
                try
                {
                    // Only HttpRequestException is handled in this block. Any other exception from
                    // CsvHandler is not caught here.
                    if (await CsvHandler.NeedsUpdating(null))
                    {
                        // The dialog is modal, so the download starts only after the user closes
                        // it.
                        DisplayDialog("Local database is not up to date. Downloading now...", "Downloading");
                        await CsvHandler.DownloadFileHttp(true, null);
                        
                    }
                }
                catch (System.Net.Http.HttpRequestException)
                {
                    DisplayDialog("Unable to reach remote database for download - using local database.\n Check your internet connection and restart the program to try again.", "Request Error");
                }

            }
            return;
        }

        public void DisplayDialog(string text, string caption)
        {
            // The TopMost owner is disposed after the box closes, so its window handle is released.
            using (var owner = new Form { TopMost = true })
            {
                MessageBox.Show(owner, text, caption);
            }
        }

        private void InitDataGridView()
        {
            // With auto-generation off, only the columns below appear. Each binds to the property
            // named in its DataPropertyName.
            DataGridView.AutoGenerateColumns = false;

            DataGridView.AllowUserToAddRows = false;
            DataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DataGridView.MultiSelect = false;
            

            DataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

            // Name is the key used elsewhere, for example Cells["Count"] and Columns["PDF-EPD"].
            // DataPropertyName must match the display objects' properties, which is why the link
            // columns use PDF_Product and PDF_EPD.
            DataGridView.Columns.AddRange(new DataGridViewColumn[]
            {
                new DataGridViewTextBoxColumn {Name = "Count", DataPropertyName = "Count"},
                new DataGridViewTextBoxColumn {Name = "ArtNo", DataPropertyName = "ArtNo"},
                new DataGridViewTextBoxColumn {Name = "Type", DataPropertyName = "Type"},
                new DataGridViewTextBoxColumn {Name = "Dimension", DataPropertyName="Dimension"},
                new DataGridViewTextBoxColumn {Name = "Length", DataPropertyName = "Length"},
                new DataGridViewTextBoxColumn {Name = "Weight", DataPropertyName = "Weight"},
                new DataGridViewTextBoxColumn {Name = "Standard", DataPropertyName = "Standard"},
                new DataGridViewTextBoxColumn {Name = "Grade", DataPropertyName = "Grade"},
                new DataGridViewTextBoxColumn {Name = "Finish", DataPropertyName = "Finish"},
                new DataGridViewTextBoxColumn {Name = "GWP", DataPropertyName = "GWP"},
                new DataGridViewLinkColumn {Name = "PDF-Product", DataPropertyName = "PDF_Product"},
                new DataGridViewLinkColumn {Name = "PDF-EPD", DataPropertyName = "PDF_EPD"},
            });

            DataGridView.Columns["PDF-Product"].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            DataGridView.Columns["PDF-EPD"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;


            DataGridView.CellContentClick += (s, ev) =>
            {
                // RowIndex -1 is the header row, so clicks there are ignored.
                if (ev.RowIndex >= 0)
                {
                    if (DataGridView.Columns[ev.ColumnIndex] == DataGridView.Columns["PDF-Product"] || 
                        DataGridView.Columns[ev.ColumnIndex] == DataGridView.Columns["PDF-EPD"])
                    {
                        // A null or empty cell value opens nothing.
                        var link = DataGridView.Rows[ev.RowIndex].Cells[ev.ColumnIndex].Value as string;
                        if (!string.IsNullOrEmpty(link))
                            model.OpenURL(link);
                    }
                }
            };


            // This also fires when DataSource is replaced or the grid is sorted. The selectInModel
            // flag keeps those changes from reaching the model.
            DataGridView.SelectionChanged += (s, ev) =>
            {
                // MultiSelect is off and FullRowSelect is on, so SelectedRows holds at most one
                // row.
                if (selectInModel && DataGridView.SelectedRows.Count > 0)
                {
                    var obj = DataGridView.SelectedRows[0].DataBoundItem;
                    model.SelectObjectInTekla(obj);
                }
                else
                    DataGridView.ClearSelection();

            };

            // Forwarding is enabled only after both handlers are attached.
            selectInModel = true;


        }

        #region Events
        private void BtnGetAll_Click(object sender, EventArgs e)
        {
            // Forwarding is off while the grid is rebound. It is turned back on at the end,
            // including when no groups are found.
            selectInModel = false;
            // The argument is false here and true in the Get selected handler.
            var boltGroups = model.GetBoltGroupsFromTekla(false);
            if (boltGroups.Count < 1)
            {
                DisplayDialog("No Bolt Groups found.", "Error");
            }
            else
            {
                // Must run before ApplyFilters, which reads model.DisplayObjects.
                model.MatchObjects(boltGroups);
                ApplyFilters();
            }
            selectInModel = true;
        }

        private void BtnGetSelected_Click(object sender, EventArgs e)
        {
            selectInModel = false;
            var boltGroups = model.GetBoltGroupsFromTekla(true);
            if (boltGroups.Count < 1)
            {
                DisplayDialog("No Bolt Groups found. Ensure correct selection.", "Error");
            }
            else
            {
                model.MatchObjects(boltGroups);
                ApplyFilters();
            }
            selectInModel = true;
        }

        private void BtnSet_Click(object sender, EventArgs e)
        {
            try
            {
                // Before any fetch, DataSource is still null. Only ArgumentException is shown as
                // an error here.
                model.SetPropertiesInTekla(DataGridView.DataSource);
                DisplayDialog("Bolt custom UDAs successfully set.", "UDAs set");
            }
            catch (ArgumentException et)
            {
                DisplayDialog(et.Message, "Error");
            }
        }

        
        private void BtnClearAllBoltUDA_Click(object sender, EventArgs e)
        {
            try
            {
                model.ClearAllUdas(DataGridView.DataSource);
                DisplayDialog("Bolt custom UDAs successfully cleared.", "UDAs cleared");
            }
            catch (ArgumentException et)
            {
                DisplayDialog(et.Message, "Error");
            }
        }

        private void BtnRpt_Click(object sender, EventArgs e)
        {
            // The catch handles every exception, so the cursor is always reset afterwards.
            Cursor = Cursors.WaitCursor;
            try
            {
                // GetSavePath is called twice: once for saving and once for the success message.
                if(!excelWork.SaveReport(DataGridView.DataSource, model.GetSavePath()))
                {
                    DisplayDialog("Unable to save report.", "Error");
                }
                else
                {
                    DisplayDialog($"Report saved to {model.GetSavePath()}", "Success");
                }
            }
            catch (Exception)
            {
                DisplayDialog("Error creating report.", "Error");
            }
            Cursor = Cursors.Default;
        }

        private void FilterCbx_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by all five filter checkboxes.
            var cbx = (CheckBox)sender;
            // Checking any box other than CbxMatch unchecks CbxMatch, including the type boxes.
            // Checking CbxMatch unchecks CbxNoMatch. Each forced uncheck raises this handler
            // again, so ApplyFilters can run twice.
            if (cbx.Checked)
            {
                // Clear other filters
                if (cbx == CbxMatch)
                    CbxNoMatch.Checked = false;
                else
                    CbxMatch.Checked = false;
            }
            ApplyFilters();
        }
        private void ApplyFilters()
        {
            selectInModel = false;
            // Returns with selectInModel left false and the previous DataSource still bound.
            if (model.DisplayObjects == null || model.DisplayObjects.Count == 0)
                return;

            // Checkbox states are read once. Matches are then kept, ordered by Type descending,
            // and rebound as a SortableBindingList.
            bool showBolts = CbxBolt.Checked;
            bool showNuts = CbxNut.Checked;
            bool showWashers = CbxWasher.Checked;
            bool noMatchOnly = CbxNoMatch.Checked;
            bool matchOnly = CbxMatch.Checked;

            // Filter objects based on both object type and ArtNo match status
            var filtered = model.DisplayObjects
                .Where(obj =>
                {
                    // --- First: apply selection filters ---
                    bool isVisible =
                        (showBolts && obj is BoltObject) ||
                        (showNuts && obj is NutObject) ||
                        (showWashers && obj is WasherObject);
                    // Objects outside the three types never show. If all three type boxes are
                    // unchecked, the grid is empty.
                    if (!isVisible)
                        return false;

                    // --- Then: apply No-match / Match filters ---
                    if (!matchOnly && !noMatchOnly)
                        return true;

                    // Only one of the two flags can be set from the UI. With No match only, an
                    // ArtNo of "NO_MATCH..." or null stays. With Match only, "NO_MATCH..." is
                    // dropped and null stays.
                    if (!matchOnly)
                    {
                        if (obj.ArtNo != null && !obj.ArtNo.StartsWith("NO_MATCH"))
                            return false;
                    }
                    else if (!noMatchOnly)
                    {
                        if (obj.ArtNo != null && obj.ArtNo.StartsWith("NO_MATCH"))
                            return false;
                    }
                    return true;
                })
                .OrderByDescending(obj => obj.Type)
                .ToList();

            // Set DataSource
            DataGridView.DataSource = new SortableBindingList<DisplayObjectBase>(filtered);

            // Set labels
            int count = 0;
            // Sums the Count column of the visible rows. For example, rows with 4 and 8 give
            // "Object count: 12". int.Parse throws on a null or non-numeric value.
            foreach (DataGridViewRow r in DataGridView.Rows)
                count += int.Parse(r.Cells["Count"].Value.ToString());

            LblCount.Text = $"Object count: {count}";
            selectInModel = true;
            // Clearing raises SelectionChanged with no selected rows, which takes the clearing
            // branch, so nothing is sent to the model.
            DataGridView.ClearSelection();
        }


        private void BtnModelSelect_Click(object sender, EventArgs e)
        {
        }

        //
        //Settings menu events
        //
        private void CbTopMost_CheckedChanged(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled Checked when Click is raised, so this reads the new
            // state.
            this.TopMost = CbTopMost.Checked;
            Properties.Settings.Default.Topmost = CbTopMost.Checked;
            Properties.Settings.Default.Save();
        }

        private void CbAutoCheckUpdates_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.AutoCheckUpdates = CbAutoCheckUpdates.Checked;
            Properties.Settings.Default.Save();
            if (CbAutoCheckUpdates.Checked)
            {
                // The check runs only in MainForm_Shown, so it first takes effect at the next
                // start.
                DisplayDialog("Restart the application to check for updates.", "");
            }
        }
        private void CbUseDefaultValues_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.UseDefaultValues = CbUseDefaultValues.Checked;
            Properties.Settings.Default.Save();
            // The grid is not refreshed here. The setting applies on the next fetch.
            DisplayDialog("Run Get all/selected again to apply changes.", "");
        }
        

        //
        //dataGridview
        //
        private void DataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Prevents a header click from leaving a row selected after the grid re-sorts.
            DataGridView.ClearSelection();
        }
        private void mnuHelp_Click(object sender, EventArgs e)
        {
            // Resolved against the application's base directory, not the working directory.
            // UseShellExecute opens the file with the default PDF handler.
            string fileName = @"Resources\Cyridex_M_P.pdf";
            string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);

            if (System.IO.File.Exists(path))
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = path,
                    UseShellExecute = true
                });
            }
            else
            {
                MessageBox.Show(
                    new Form { TopMost = true },
                    "No help here yet...",
                    "Help."
                );
            }
        }

        private void DataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A press on the header (RowIndex -1) turns forwarding off, so re-sorting selects
            // nothing in the model. A press on a data row turns it back on.
            if(e.RowIndex == -1)
            {
                selectInModel = false;
            }
            else
            {
                selectInModel = true;
            }
        }

        #endregion

    }
}
