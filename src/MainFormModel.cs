/*
 * Connects the bolt report form to the open Tekla Structures model. It reads bolt groups (the
 * whole model or the current selection) and turns each one into a bolt row with its nuts and
 * washers. It then matches every row against the catalogue CSV and writes each row's values back
 * to its bolt groups as user properties. GetBoltGroupsFromTekla must run before MatchObjects,
 * because it creates the DisplayObjects list that MatchObjects fills. Equal rows are merged, so
 * one row can stand for several bolt groups, and all of them are written together.
 */
using ModulPlus.Model;
using ModulPlus.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;

namespace ModulPlus
{
    internal class MainFormModel
    {
        /// <summary>
        /// Used here only to show CSV read errors from MatchObjects.
        /// </summary>
        private readonly MainForm gui;

        /// <summary>
        /// Null until the first GetBoltGroupsFromTekla call. Each later call replaces it with a new
        /// list, so a reload drops all earlier rows.
        /// </summary>
        public SortableBindingList<DisplayObjectBase> DisplayObjects { get; private set; }
        /// <summary>
        /// One model connection serves the info reads, the bolt queries and the CommitChanges
        /// calls.
        /// </summary>
        private readonly Tekla.Structures.Model.Model teklaModel = new Tekla.Structures.Model.Model();

        public MainFormModel(MainForm gui)
        {
            this.gui = gui;
        }

        public bool IsConnectedToTekla()
        {
            return teklaModel.GetConnectionStatus();
        }

        public string GetTSModelName()
        {
            // Replace removes every ".db1" occurrence, so "Hall.db1" becomes "Hall".
            return teklaModel.GetInfo().ModelName.Replace(".db1", "");
        }

        public string GetSavePath()
        {
            // Appends a BoltReport subfolder to the model folder; this method does not create it.
            return teklaModel.GetInfo().ModelPath + "\\BoltReport";
        }

        public void SelectObjectInTekla(object obj)
        {
            // The cast is unchecked, so an argument that is not a DisplayObjectBase throws
            // InvalidCastException. Every bolt group in the row's BoltGroups is selected at once.
            new Tekla.Structures.Model.UI.ModelObjectSelector().Select(((DisplayObjectBase)obj).BoltGroups);
        }

        public void OpenURL(string url)
        {
            try
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo(url);
                // UseShellExecute hands the URL to the shell; any exception from starting it is
                // caught and dropped.
                processStartInfo.UseShellExecute = true;
                Process.Start(processStartInfo);
            }
            catch (Exception)
            {
            }
        }

        public List<BoltObject> GetBoltGroupsFromTekla(bool selection)
        {
            // The counter and the row list start over on every load.
            DisplayObjectBase.ResetCounter();
            DisplayObjects = new SortableBindingList<DisplayObjectBase>();
            ModelObjectEnumerator objects;
            // With selection, every selected object is returned and non-bolt objects are filtered
            // out below; otherwise the model is asked for BoltGroup objects only.
            if (selection)
            {
                objects = new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects();
            }        
            else
            {
                objects = teklaModel.GetModelObjectSelector()
                    .GetAllObjectsWithType(new Type[] { typeof(BoltGroup) });
            }

            List<BoltObject> boltGroups = new List<BoltObject>();
            while (objects.MoveNext())
            {
                BoltGroup bolt = objects.Current as BoltGroup;
                // Skips objects that are not BoltGroup and groups whose Bolt flag is false, so
                // such groups add no row, nut or washer.
                if (bolt != null && bolt.Bolt)
                {
                    ReportProperties rp = new ReportProperties(bolt);
                    string type = "Skrue m/mutter";
                    string dim = "M" + bolt.BoltSize.ToString(); 
                    // Example: BoltSize 16, Length 60 and Standard "A/B" give "Skrue m/mutter
                    // M16x60 A/B".
                    string name = $"{type} {dim}x{rp.Length} {rp.Standard}";
                    // GetNuts and GetWashers are called once on this ReportProperties instance,
                    // giving one object per enabled nut or washer.
                    BoltObject newBoltGroup = new BoltObject(InternalType.Bolt, bolt, type, dim, rp.Length, 
                        rp.Standard, rp.Finish, rp.Grade, name, rp.GetNuts(), rp.GetWashers());

                    if (Properties.Settings.Default.UseDefaultValues)
                        newBoltGroup.SetDefaultValues();

                    boltGroups.Add(newBoltGroup);
                }
            }
            return boltGroups;
        }

        public void MatchObjects(List<BoltObject> bolts)
        {
            List<CsvRow> rowData = null;
            try
            {
                // Only InvalidDataException (a malformed row) is shown, and it stops matching with
                // DisplayObjects still empty from the load. Other errors, such as a missing file,
                // propagate to the caller.
                rowData = CsvHandler.GetCsvRows();
            }
            catch (InvalidDataException e)
            {
                gui.DisplayDialog(e.Message, "Error");
                return;
            }
            
            // The bolt comes first, then its washers, then its nuts, which sets the order in which
            // new rows are added.
            foreach (BoltObject bolt in bolts)
            {
                AddAndMatchObject(bolt, rowData);
                foreach (WasherObject washer in bolt.Washers)
                {
                    AddAndMatchObject(washer, rowData);
                }
                foreach (NutObject nut in bolt.Nuts)
                {
                    AddAndMatchObject(nut, rowData);
                }
            }
        }

        private void AddAndMatchObject(DisplayObjectBase obj, List<CsvRow> rowData)
        {
            // Equality comes from the objects' own Equals. On a hit, the new object is merged into
            // the existing row and skips CSV matching, because that row was matched when it was
            // added.
            var existing = DisplayObjects.FirstOrDefault(o => o.Equals(obj));
            if (existing != null)
            {
                //The two objects are identical
                existing.CombineWithIdenticalGroup(obj);
                return;
            }

            var hasMatch = false;
            // The first CSV row in file order for which AddDataIfMatch returns true wins.
            foreach (CsvRow row in rowData)
            {
                if (obj.AddDataIfMatch(row))
                {
                    hasMatch = true;
                    break;
                }
            }

            if (!hasMatch)
            {
                obj.SetNoMatch();
            }
            
            // Nut1 objects are matched but never added as rows; they can still merge into an equal
            // existing row above.
            if (obj.InternalType != InternalType.Nut1)
            {
                DisplayObjects.Add(obj);
            }
        }

        public void SetPropertiesInTekla(object filteredData)
        {
            // Null, any other type or an empty list throws before anything is written.
            if (!(filteredData is SortableBindingList<DisplayObjectBase> boltData) || boltData.Count < 1)
            {
                throw new ArgumentException("Data grid is empty. No UDAs were set.");
            }

            foreach (var row in boltData)
            {
                var userProperties = new UserProperties(row);

                // Every bolt group held by the row receives the same names and values.
                foreach (BoltGroup bolt in row.BoltGroups)
                {
                    bolt.SetUserProperties(userProperties.SNames, userProperties.SValues,
                        userProperties.DNames, userProperties.DValues, userProperties.INames, userProperties.IValues);
                }
            }
            // As in ClearAllUdas, changes are committed once, after every group has been written.
            teklaModel.CommitChanges();
        }

        public void ClearAllUdas(object filteredData)
        {
            if (!(filteredData is SortableBindingList<DisplayObjectBase> boltData) || boltData.Count < 1)
            {
                throw new ArgumentException("Data grid is empty. No UDAs were cleared.");
            }

            foreach (var row in boltData)
            {
                var userProperties = new UserProperties(row);

                foreach (BoltGroup bolt in row.BoltGroups)
                {
                    // Each value list matches its name list in length: "" for each string name and
                    // Int32.MinValue for each double and integer name. For example, three string
                    // names give ["", "", ""].
                    List<string> setStringList = new List<string>();
                    for (int i = 0; i < userProperties.AllStrings.Count; i++)
                    {
                        setStringList.Add("");
                    }

                    List<double> setDoubleList = new List<double>();
                    for (int i = 0; i < userProperties.AllDoubles.Count; i++)
                    {
                        setDoubleList.Add(Int32.MinValue);
                    }

                    List<int> setIntList = new List<int>();
                    for (int i = 0; i < userProperties.INames.Count; i++)
                    {
                        setIntList.Add(Int32.MinValue);
                    }
                    bolt.SetUserProperties(
                        userProperties.AllStrings, setStringList,
                        userProperties.AllDoubles, setDoubleList,
                        userProperties.INames, setIntList);
                }
            }
            // Nothing is committed if an earlier row throws; otherwise the commit runs once, after
            // every bolt group is written.
            teklaModel.CommitChanges();
        }
    }
}
