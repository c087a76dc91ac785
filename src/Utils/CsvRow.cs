/*
 * Wraps one split line of the catalogue CSV, names its first 13 fields and decides whether the row
 * describes a given display object.
 */
using ModulPlus.Model;
using System;
using System.Globalization;

namespace ModulPlus.Utils
{
    class CsvRow
    {
        public const int EXPECTED_FIELD_COUNT = 21;

        /// <summary>
        /// Holds the array passed in; fields 13 to 20 are reachable only through this array.
        /// </summary>
        public String[] Fields { get; }

        public CsvRow(string[] fields)
        {
            this.Fields = fields;
        }

        /// <summary>
        /// Each accessor returns "" when the array is shorter than its index. Rows from GetCsvRows
        /// always have 21 fields, so this only affects rows built elsewhere.
        /// </summary>
        public string ArtNo { get => Fields.Length > 0 ? Fields[0] : ""; }
        public string Type { get => Fields.Length > 1 ? Fields[1] : ""; }
        public string Dimension { get => Fields.Length > 2 ? Fields[2] : ""; }
        public string Length { get => Fields.Length > 3 ? Fields[3] : ""; }
        public string Standard { get => Fields.Length > 4 ? Fields[4] : ""; }
        public string Grade { get => Fields.Length > 5 ? Fields[5] : ""; }
        public string Finish { get => Fields.Length > 6 ? Fields[6] : ""; }
        public string GWP { get => Fields.Length > 7 ? Fields[7] : ""; }
        public string Weight { get => Fields.Length > 8 ? Fields[8] : ""; }
        public string PDF_Product { get => Fields.Length > 9 ? Fields[9] : ""; }
        public string PDF_EPD { get => Fields.Length > 10 ? Fields[10] : ""; }
        public string Tested { get => Fields.Length > 11 ? Fields[11] : ""; }
        public string ArtikkelNavn { get => Fields.Length > 12 ? Fields[12] : ""; }

        /// <summary>
        /// All fields but length are compared as exact, case-sensitive strings. Only bolts also
        /// compare length, read with "." as the decimal mark; an empty length matches no bolt.
        /// </summary>
        public bool Matches(DisplayObjectBase obj)
        {
            // Example: "60" and "60.0" both match a bolt of length 60, while "60,0" fails to parse
            // and the row does not match.
            if (obj is BoltObject)
            {
                return Type == obj.Type
                       && Dimension == obj.Dimension
                       && double.TryParse(Length, NumberStyles.Float, CultureInfo.InvariantCulture, out double length) && length == ((BoltObject)obj).Length
                       && Standard == obj.Standard
                       && Grade == obj.Grade
                       && Finish == obj.Finish;
            }
            // Other objects ignore length, so a row matches them on these five fields alone.
            return Type == obj.Type
                && Dimension == obj.Dimension
                && Standard == obj.Standard
                && Grade == obj.Grade
                && Finish == obj.Finish;
        }
    }
}
