/*
 * Tests MainFormModel against small model files. OpenHall writes a five-group hall, and GetAll
 * reads its bolt groups and matches them to catalogue rows. The tests then check the merged rows,
 * the selection written back, and the UDAs set and cleared in the file. Each test opens its own
 * model first, because the open model is shared static state that each open replaces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ModulPlus.Model;
using ModulPlus.Properties;
using ModulPlus.Utils;
using Tekla.Structures.Model;
using Xunit;

namespace ModulPlus.Tests
{
    public class MainFormModelTests
    {
        /// <summary>
        /// Two equal M20 groups whose nut and washer grades stand only in report properties, an
        /// M16 group whose values come from UDAs, a group with Bolt false and an M24 group that no
        /// catalogue row matches.
        /// </summary>
        internal static string OpenHall()
        {
            // Both M20 groups take their nut and washer grades only from these report properties,
            // so their rows merge.
            const string reportGrades = "report NUT.GRADE=8\nreport WASHER.GRADE=HV200";
            // TestModel.Open returns the model file's path, which the tests later read as text.
            return TestModel.Open(
                TestModel.Group(20, 60, 4, extra: reportGrades + "\nSelected=True"),
                TestModel.Group(20, 60, 6, extra: reportGrades),
                TestModel.Group(16, 50, 3, finish: "HDG", extra:
                    "Nut2=True\nreport NUT.TYPE2=ISO4032\nreport NUT.INNER_DIAMETER2=16\n" +
                    "string BOLT_UDA_GRADE=10.9\nstring BOLT_UDA_FINISH=VF\nstring BOLT_UDA_STD=ISO4017\nstring NUT_UDA_STD1=ISO4032\n" +
                    "string NUT_UDA_STD2=ISO4035\nstring NUT_UDA_GRADE2=05\nstring NUT_UDA_FINISH2=VF\nstring WASHER_UDA_HARDN1=HV300"),
                TestModel.Group(12, 40, 2, extra: "Bolt=False"),
                TestModel.Group(24, 100, 2, extra: "Selected=True"));
        }

        /// <summary>
        /// Each call builds a new MainFormModel. With selection set to true, only the groups marked
        /// Selected=True are read.
        /// </summary>
        internal static MainFormModel GetAll(bool selection = false)
        {
            var model = new MainFormModel(null);
            model.MatchObjects(model.GetBoltGroupsFromTekla(selection));
            return model;
        }

        private static DisplayObjectBase Row(MainFormModel model, InternalType type, string dimension)
        {
            // Single throws unless exactly one row has this slot and dimension, so each lookup
            // also checks that rows merged.
            return model.DisplayObjects.Single(r => r.InternalType == type && r.Dimension == dimension);
        }

        /// <summary>
        /// The model file's text of each bolt group, in file order.
        /// </summary>
        private static string[] Groups(string file)
        {
            // Save starts each group with the header, so RemoveEmptyEntries drops the empty text
            // before the first one and leaves one entry per group.
            return File.ReadAllText(file).Split(new[] { "[BoltGroup]" }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void GetAllListsMergedAndMatchedRows()
        {
            OpenHall();
            var model = new MainFormModel(null);
            var bolts = model.GetBoltGroupsFromTekla(false);
            model.MatchObjects(bolts);
            var rows = model.DisplayObjects;

            Assert.Equal(7, rows.Count);
            // The M12 group has Bolt set to False and adds no row, and no row fills the Nut1 slot.
            Assert.DoesNotContain(rows, r => r.InternalType == InternalType.Nut1 || r.Dimension == "M12");

            var bolt = Row(model, InternalType.Bolt, "M20");
            // Count adds the bolt positions of the two merged M20 groups: 4 + 6 = 10.
            Assert.Equal(10, bolt.Count);
            Assert.Equal(2, bolt.BoltGroups.Count);
            Assert.Equal("1020060", bolt.ArtNo);
            Assert.Equal(0.236, bolt.Weight);
            Assert.Equal(0.52, bolt.GWP);
            // The row's article name joins name, dimension x length, grade and finish, not the
            // catalogue's own article name.
            Assert.Equal("Skrue m/mutter M20x60 8.8 VF", bolt.ArtikkelNavn);
            Assert.EndsWith("/ISO4014.pdf", bolt.PDF_Product);
            Assert.EndsWith("/EPD_bolts.pdf", bolt.PDF_EPD);

            // Without grade UDAs the nut and washer take the report's NUT.GRADE and WASHER.GRADE.
            Assert.Equal(("8", "2020000"), (bolts[0].Nuts[0].Grade, bolts[0].Nuts[0].ArtNo));
            var washer = Row(model, InternalType.Washer1, "M20");
            Assert.Equal(("HV200", "3020000"), (washer.Grade, washer.ArtNo));

            // UDAs win over the report's grade, finish and standard.
            var udaBolt = Row(model, InternalType.Bolt, "M16");
            Assert.Equal(("10.9", "VF", "ISO4017/ISO4032", "1016050"), (udaBolt.Grade, udaBolt.Finish, udaBolt.Standard, udaBolt.ArtNo));
            Assert.Equal("3016000", Row(model, InternalType.Washer1, "M16").ArtNo);
            Assert.Equal("2016005", Row(model, InternalType.Nut2, "M16").ArtNo);

            // Rows with no catalogue match get an ArtNo starting with NO_MATCH, a different one
            // per row, and no weight.
            var noMatch = rows.Where(r => r.ArtNo.StartsWith("NO_MATCH")).ToList();
            Assert.Equal(new[] { "M24", "M24" }, noMatch.Select(r => r.Dimension).OrderBy(d => d));
            Assert.Equal(noMatch.Count, noMatch.Select(r => r.ArtNo).Distinct().Count());
            Assert.All(noMatch, r => Assert.Null(r.Weight));

            // Washers that differ only in grade stay apart, so each keeps its own article.
            TestModel.Open(TestModel.Group(20, 60, 4, extra: "report WASHER.GRADE=HV200"), TestModel.Group(20, 60, 6, extra: "report WASHER.GRADE=HV300"));
            var washers = GetAll().DisplayObjects.Where(r => r.InternalType == InternalType.Washer1).OrderBy(r => r.Grade).ToList();
            // Each washer row keeps the positions of its own group, 4 and 6, instead of adding
            // them to 10.
            Assert.Equal(new[] { ("HV200", 4), ("HV300", 6) }, washers.Select(w => (w.Grade, w.Count)));
            Assert.Equal("3020000", washers[0].ArtNo);
        }

        [Fact]
        public void DefaultValuesFillEmptyGradeAndFinishBeforeMatching()
        {
            // With empty grade and finish the M12 bolt matches nothing while default values are
            // off.
            TestModel.Open(TestModel.Group(12, 40, 8, grade: "", finish: ""));

            Assert.StartsWith("NO_MATCH", Row(GetAll(), InternalType.Bolt, "M12").ArtNo);

            // UseDefaultValues is a global setting, so finally turns it off again for the other
            // tests.
            Settings.Default.UseDefaultValues = true;
            try
            {
                var model = new MainFormModel(null);
                var bolts = model.GetBoltGroupsFromTekla(false);
                model.MatchObjects(bolts);

                Assert.Equal(("8.8", "VF", "1012040"), (bolts[0].Grade, bolts[0].Finish, bolts[0].ArtNo));
                Assert.Equal(("8", "2012000"), (bolts[0].Nuts[0].Grade, bolts[0].Nuts[0].ArtNo));
                Assert.Equal(("HV200", "3012000"), (bolts[0].Washers[0].Grade, bolts[0].Washers[0].ArtNo));
            }
            finally
            {
                Settings.Default.UseDefaultValues = false;
            }
        }

        [Fact]
        public void GetSelectedListsOnlyTheSelectedGroups()
        {
            OpenHall();
            var model = GetAll(selection: true);

            // Only the first M20 group and the M24 group carry Selected=True, and each gives two
            // rows here.
            Assert.Equal(new[] { "M20", "M20", "M24", "M24" }, model.DisplayObjects.Select(r => r.Dimension).OrderBy(d => d));
            // The count is 4, the positions of the selected M20 group alone, not 10.
            Assert.Equal(4, Row(model, InternalType.Bolt, "M20").Count);
        }

        [Fact]
        public void SelectingARowSelectsExactlyItsGroups()
        {
            var file = OpenHall();
            var model = GetAll();
            var row = Row(model, InternalType.Washer1, "M20");

            // Selecting the washer row selects both M20 groups it came from and clears the rest.
            // The selection is saved to the file at once.
            model.SelectObjectInTekla(row);

            var selected = new List<ModelObject>();
            var objects = new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects();
            while (objects.MoveNext())
            {
                selected.Add(objects.Current);
            }
            Assert.Equal(row.BoltGroups.Cast<ModelObject>(), selected);
            // The flags follow file order: only the first two groups, the M20 pair, are marked.
            Assert.Equal(new[] { true, true, false, false, false }, Groups(file).Select(g => g.Contains("Selected=True")));
        }

        [Fact]
        public void SetUdaWritesMatchedRowsToTheModelFile()
        {
            var file = OpenHall();
            var model = GetAll();

            // Setting the UDAs commits them, so the model file's text shows the P_ entries.
            model.SetPropertiesInTekla(model.DisplayObjects);

            var groups = Groups(file);
            foreach (var group in groups.Take(2))
            {
                Assert.Contains("string P_BOLT_ART_NO=1020060", group);
                Assert.Contains("double P_BOLT_WEIGHT_KG=0.236", group);
                Assert.Contains("double P_BOLT_GWP=0.52", group);
                Assert.Contains("string P_WASHER1_ART_NO=3020000", group);
            }
            Assert.Contains("string P_NUT2_ART_NO=2016005", groups[2]);
            Assert.Contains("string P_WASHER1_ART_NO=3016000", groups[2]);
            // The M24 group matched no catalogue row, so it gets no P_ UDA at all.
            Assert.DoesNotContain("P_", groups[4]);

            // Null, an empty list and a plain List of the same rows all give the same message, so
            // only a non-empty SortableBindingList is taken.
            foreach (var data in new object[] { null, new SortableBindingList<DisplayObjectBase>(), model.DisplayObjects.ToList() })
            {
                var e = Assert.Throws<ArgumentException>(() => model.SetPropertiesInTekla(data));
                Assert.Equal("Data grid is empty. No UDAs were set.", e.Message);
            }
        }

        [Fact]
        public void ClearUdaRemovesEveryUdaThatSetCanWrite()
        {
            var file = OpenHall();
            var model = GetAll();
            model.SetPropertiesInTekla(model.DisplayObjects);

            // Clearing removes every P_ UDA that the set wrote, while UDAs that came with the
            // model, such as BOLT_UDA_GRADE, stay.
            model.ClearAllUdas(model.DisplayObjects);

            var text = File.ReadAllText(file);
            Assert.DoesNotContain("P_", text);
            Assert.Contains("string BOLT_UDA_GRADE=10.9", text);

            // An empty list is refused with its own message for clearing.
            var e = Assert.Throws<ArgumentException>(() => model.ClearAllUdas(new SortableBindingList<DisplayObjectBase>()));
            Assert.Equal("Data grid is empty. No UDAs were cleared.", e.Message);
        }
    }
}
