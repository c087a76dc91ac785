// Stand-in for the Tekla Structures Open API: the model's objects, read from the stand-in's model
// file (see ModelFile.cs). A change to a group's UDAs is saved to the file when it is committed.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Tekla.Structures.Model
{
    public abstract class ModelObject
    {
        /// <summary>
        /// The object's attributes by name, as the model file writes them.
        /// </summary>
        internal Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>();

        internal bool Selected
        {
            get => Flag("Selected");
            set => Attributes["Selected"] = value.ToString();
        }

        internal bool Flag(string name)
        {
            return Attributes.TryGetValue(name, out var value) && bool.Parse(value);
        }

        internal double Number(string name)
        {
            return Attributes.TryGetValue(name, out var value) ? double.Parse(value, CultureInfo.InvariantCulture) : 0;
        }
    }

    public class BoltGroup : ModelObject
    {
        public bool Bolt => Flag(nameof(Bolt));

        public double BoltSize => Number(nameof(BoltSize));

        public bool Nut1 => Flag(nameof(Nut1));

        public bool Nut2 => Flag(nameof(Nut2));

        public bool Washer1 => Flag(nameof(Washer1));

        public bool Washer2 => Flag(nameof(Washer2));

        public bool Washer3 => Flag(nameof(Washer3));

        /// <summary>
        /// One entry per bolt position, numbered from 1.
        /// </summary>
        public ArrayList BoltPositions => new ArrayList(Enumerable.Range(1, (int)Number(nameof(BoltPositions))).ToArray());

        internal Dictionary<string, string> ReportProperties { get; } = new Dictionary<string, string>();

        internal Dictionary<string, object> UserProperties { get; } = new Dictionary<string, object>();

        /// <summary>
        /// Puts in each asked-for report property that the group has, typed by the list it was
        /// asked in; true where at least one was found.
        /// </summary>
        public bool GetAllReportProperties(ArrayList stringNames, ArrayList doubleNames, ArrayList intNames, ref Hashtable values)
        {
            var found = false;
            foreach (var (names, type) in new[] { (stringNames, "string"), (doubleNames, "double"), (intNames, "int") })
            {
                foreach (string name in names)
                {
                    if (ReportProperties.TryGetValue(name, out var value))
                    {
                        values[name] = ModelFile.Parse(type, value);
                        found = true;
                    }
                }
            }
            return found;
        }

        public bool GetAllUserProperties(ref Hashtable values)
        {
            foreach (var property in UserProperties)
            {
                values[property.Key] = property.Value;
            }
            return true;
        }

        /// <summary>
        /// Sets each name to its value. An empty string, or a number equal to Int32.MinValue,
        /// removes that UDA.
        /// </summary>
        public bool SetUserProperties(List<string> stringNames, List<string> stringValues, List<string> doubleNames, List<double> doubleValues, List<string> intNames, List<int> intValues)
        {
            for (int i = 0; i < stringNames.Count; i++)
            {
                Set(stringNames[i], stringValues[i], stringValues[i] == string.Empty);
            }
            for (int i = 0; i < doubleNames.Count; i++)
            {
                Set(doubleNames[i], doubleValues[i], doubleValues[i] == int.MinValue);
            }
            for (int i = 0; i < intNames.Count; i++)
            {
                Set(intNames[i], intValues[i], intValues[i] == int.MinValue);
            }
            return true;
        }

        private void Set(string name, object value, bool remove)
        {
            if (remove)
            {
                UserProperties.Remove(name);
            }
            else
            {
                UserProperties[name] = value;
            }
        }
    }
}
