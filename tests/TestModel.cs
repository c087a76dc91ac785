using System;
using System.IO;
using System.Reflection;
using ModulPlus.Utils;
using Xunit;

// The tests share the open model, the settings and the forms' message loop.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModulPlus.Tests
{
    /// <summary>
    /// Writes small models in the stand-in's model file format and opens them.
    /// </summary>
    internal static class TestModel
    {
        static TestModel()
        {
            // dotnet test runs the tests in the SDK's test host, so Application.StartupPath is the
            // SDK's folder: the catalogue is read from the copy beside the tests instead.
            typeof(CsvHandler).GetField("localDir", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources"));
        }

        /// <summary>
        /// Writes Hall.db1 with these groups into a new folder, makes it the open model and
        /// gives the file's path.
        /// </summary>
        public static string Open(params string[] groups)
        {
            var folder = NewFolder();
            var file = Path.Combine(folder, "Hall.db1");
            File.WriteAllText(file, string.Join("\n", groups));
            Environment.SetEnvironmentVariable("TEKLA_MODEL", folder);
            return file;
        }

        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "modulplus-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A bolt group with one nut and one washer, its values in report properties; extra lines
        /// are added at its end.
        /// </summary>
        public static string Group(int size, int length, int positions, string grade = "8.8", string finish = "VF", string extra = "")
        {
            return "[BoltGroup]\nBolt=True\n" +
                $"BoltSize={size}\nBoltPositions={positions}\nNut1=True\nWasher1=True\n" +
                $"report GRADE={grade}\nreport FINISH={finish}\nreport TYPE1=ISO4014/8.8\nreport LENGTH={length}\n" +
                $"report NUT.TYPE1=ISO4032\nreport NUT.FINISH=VF\nreport NUT.INNER_DIAMETER1={size}\n" +
                "report WASHER.TYPE1=ISO7089\nreport WASHER.FINISH=VF\n" + extra + "\n";
        }
    }
}
