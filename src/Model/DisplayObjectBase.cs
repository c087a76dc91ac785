/*
 * Holds the shared data for one row of the bolt list: the identifying attributes read from the
 * model, the bolt groups and piece count behind the row, and the catalogue data filled in once a
 * catalogue row matches. Rows are merged with CombineWithIdenticalGroup when Equals reports them
 * identical. For all three kinds Equals compares type, dimension, standard, grade and finish, and
 * for bolts it also compares length. AddDataIfMatch copies the article number, weight, GWP, test
 * status and document links from a matching CsvRow. SetNoMatch instead gives a placeholder article
 * number, numbered by a counter shared across every instance.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using Tekla.Structures.Model;
using ModulPlus.Utils;

namespace ModulPlus.Model
{
    internal abstract class DisplayObjectBase
    {
        [Browsable(false)]
        public ArrayList BoltGroups { get; }

        /// <summary>
        /// Starts as the number of bolt positions in the first group and changes only through
        /// CombineWithIdenticalGroup.
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// Appends the other row's groups and adds its count, so a row with 4 positions merged with
        /// one of 6 ends at 10; the other object is left unchanged, and nothing here checks that
        /// the two are equal.
        /// </summary>
        public void CombineWithIdenticalGroup(DisplayObjectBase other)
        {
            BoltGroups.AddRange(other.BoltGroups);
            Count += other.Count;
        }

        [Browsable(false)] 
        public InternalType InternalType { get; }
        
        public string Type { get; }

        public string Dimension { get; }

        public string Standard { get; }
        public string Grade { get; set; }

        public string Finish { get; set; }

        public string Description { get; }

        public virtual double? Length { get; } = null;

        public string ArtNo { get; private set; } = null;

        public string ArtikkelNavn { get; private set; } = null;

        public string Tested { get; private set; } = null;

        public virtual double? GWP { get; private set; } = null;
        public virtual double? Weight { get; private set; } = null;

        public string PDF_Product { get; private set; } = null;
        public string PDF_EPD { get; private set; } = null;

        /// <summary>
        /// Static, so numbering runs across all bolts, nuts and washers until ResetCounter sets it
        /// back to zero.
        /// </summary>
        private static int noMatchCounter = 0;

        public static void ResetCounter()
        {
            noMatchCounter = 0;
        }

        public void SetNoMatch()
        {
            // Post-increment uses the current value and then advances it: after ResetCounter the
            // first call yields NO_MATCH0 and the next NO_MATCH1, so placeholder numbers do not
            // repeat until the next reset.
            ArtNo = "NO_MATCH" + noMatchCounter++;
        }

        public DisplayObjectBase(InternalType internalType, BoltGroup bg, string dimension, string type, string standard, string finish, string grade, string description)
        {
            InternalType = internalType;
            // The list is non-generic and begins with the constructing group; Count below is taken
            // from that same group.
            BoltGroups = new ArrayList { bg };
            Dimension = dimension;
            Type = type;
            Standard = standard;
            Count = bg.BoltPositions.Count;
            Finish = finish;
            Grade = grade;
            Description = description;
        }

        /// <summary>
        /// Adds the artno to this object if they match (strings are combined further, so is number of objects)
        /// </summary>
        /// <param name="row"></param>
        /// <returns>true if match</returns>
        public bool AddDataIfMatch(CsvRow row)
        {
            // Set before the test so that a row matching no catalogue line still has a name, taken
            // from the model description.
            ArtikkelNavn = Description;

            if (row.Matches(this))
            {
                ArtNo = row.ArtNo;
                // The catalogue writes "." as the decimal mark whatever the culture. double.Parse
                // throws on empty or malformed catalogue text.
                GWP = double.Parse(row.GWP, CultureInfo.InvariantCulture);
                Weight = double.Parse(row.Weight, CultureInfo.InvariantCulture);
                // The product document prefix depends on the concrete kind, while the EPD link
                // uses one fixed prefix for all kinds.
                PDF_Product = GetSubPathByType() + row.PDF_Product;
                PDF_EPD = "https://supplier.example/wp-content/uploads/2024/12/" + row.PDF_EPD;
                Tested = row.Tested;
                ArtikkelNavn = row.ArtikkelNavn;
                return true;
            }
            return false;
        }

        public override bool Equals(object other)
        {
            if(other == null)
            {
                return false;
            }

            // The exact runtime types must agree, so a nut and a washer with identical fields are
            // never equal.
            if (GetType() != other.GetType())
            {
                return false;
            }

            if(other is BoltObject bolt)
            {
                // Bolts compare length too; nuts and washers compare type, dimension, standard,
                // grade and finish.
                return Type == bolt.Type && Dimension == bolt.Dimension && Length == bolt.Length && Standard == bolt.Standard && Grade == bolt.Grade && Finish == bolt.Finish;

            }
            else if(other is NutObject nut)
            {
                return Type == nut.Type && Dimension == nut.Dimension && Standard == nut.Standard && Grade == nut.Grade && Finish == nut.Finish;
            }

            // Reached only when both objects share a type other than BoltObject or NutObject.
            var washer = other as WasherObject;
            return Type == washer.Type && Dimension == washer.Dimension && Standard == washer.Standard && Grade == washer.Grade && Finish == washer.Finish;
        }

        public override int GetHashCode()
        {
            // Standard is left out of the hash; equal objects still produce equal hashes because
            // every hashed field is compared in Equals.
            return (Type, Dimension, Length, Grade, Finish).GetHashCode();
        }

        /// <summary>
        /// Bolts, nuts and washers have different document paths.
        /// </summary>
        /// <returns></returns>
        private string GetSubPathByType()
        {
            // An object of any other type falls through to an empty prefix, which leaves
            // PDF_Product as the bare catalogue file name.
            string subPath = string.Empty;
            if(this is BoltObject)
            {
                subPath = "https://supplier.example/wp-content/uploads/2016/04/";
            }
            else if(this is NutObject)
            {
                subPath = "https://supplier.example/wp-content/uploads/2021/01/";
            }
            else if(this is WasherObject)
            {
                subPath = "https://supplier.example/wp-content/uploads/2024/12/";
            }
            return subPath;
        }

        

    }
}
