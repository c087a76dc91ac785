// Stand-in for the Tekla Structures Open API: the model that the running program would hold,
// read from and saved to a plain-text file.
//
// The open model is the folder named by the environment variable TEKLA_MODEL, holding one model
// file <name>.db1. Its format, one entry a line:
//
//   # a comment (blank lines are skipped too; neither is kept when the model is saved)
//   [BoltGroup]                  starts a bolt group; the lines below belong to it
//   Bolt=True                    Bolt, Nut1, Nut2, Washer1, Washer2, Washer3: True or False
//   BoltSize=20                  the bolt size
//   BoltPositions=4              the number of bolt positions
//   Selected=True                the group is in the model's selection
//   report TYPE1=ISO4014         a report property, typed by the list it is asked in
//   string BOLT_UDA_GRADE=10.9   a UDA: string, double or int, then its name and value
//
// Numbers are written with '.' as the decimal mark. A selection is saved to the file at once, UDA
// changes when Model.CommitChanges is called.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Tekla.Structures.Model
{
    internal class ModelFile
    {
        /// <summary>
        /// The model that is open now; every Model, selector and object works on this one.
        /// </summary>
        internal static ModelFile Current { get; private set; }

        internal string FilePath { get; }

        internal List<ModelObject> Objects { get; } = new List<ModelObject>();

        private ModelFile(string filePath)
        {
            FilePath = filePath;
        }

        /// <summary>
        /// Opens the model that TEKLA_MODEL names now, or gives null where there is none. The
        /// model that is open already is shared, not read again.
        /// </summary>
        internal static ModelFile Open()
        {
            var folder = Environment.GetEnvironmentVariable("TEKLA_MODEL");
            var filePath = string.IsNullOrEmpty(folder) || !Directory.Exists(folder)
                ? null
                : Directory.GetFiles(folder, "*.db1").OrderBy(f => f).FirstOrDefault();

            if (filePath == null)
            {
                Current = null;
            }
            else if (Current == null || Current.FilePath != Path.GetFullPath(filePath))
            {
                Current = Load(Path.GetFullPath(filePath));
            }
            return Current;
        }

        private static ModelFile Load(string filePath)
        {
            var model = new ModelFile(filePath);
            BoltGroup group = null;
            foreach (var line in File.ReadAllLines(filePath).Select(l => l.Trim()))
            {
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                if (line == "[BoltGroup]")
                {
                    group = new BoltGroup();
                    model.Objects.Add(group);
                    continue;
                }

                var parts = line.Split(new[] { '=' }, 2);
                var key = parts[0].Trim().Split(' ');
                var value = parts.Length > 1 ? parts[1].Trim() : string.Empty;
                if (group == null || key.Length > 2)
                {
                    throw new InvalidDataException($"{filePath}: cannot read \"{line}\".");
                }

                if (key.Length == 1)
                {
                    group.Attributes[key[0]] = value;
                }
                else if (key[0] == "report")
                {
                    group.ReportProperties[key[1]] = value;
                }
                else
                {
                    group.UserProperties[key[1]] = Parse(key[0], value);
                }
            }
            return model;
        }

        internal void Save()
        {
            var lines = new List<string>();
            foreach (var group in Objects.OfType<BoltGroup>())
            {
                lines.Add("[BoltGroup]");
                lines.AddRange(group.Attributes.Select(a => $"{a.Key}={a.Value}"));
                lines.AddRange(group.ReportProperties.Select(p => $"report {p.Key}={p.Value}"));
                lines.AddRange(group.UserProperties.Select(p => $"{TypeName(p.Value)} {p.Key}={Convert.ToString(p.Value, CultureInfo.InvariantCulture)}"));
                lines.Add(string.Empty);
            }
            File.WriteAllLines(FilePath, lines);
        }

        internal static object Parse(string type, string value)
        {
            switch (type)
            {
                case "string":
                    return value;
                case "double":
                    return double.Parse(value, CultureInfo.InvariantCulture);
                case "int":
                    return int.Parse(value, CultureInfo.InvariantCulture);
                default:
                    throw new InvalidDataException($"Unknown property type \"{type}\".");
            }
        }

        private static string TypeName(object value)
        {
            return value is string ? "string" : value is double ? "double" : "int";
        }
    }
}
