/*
 * Represents one bolt row in the list. It holds the bolt's length and the nuts and washers that
 * belong to the same bolt group, and it fills in a default finish and grade for the bolt and for
 * each of those parts. Length takes part in the base class's equality for bolts, so two bolts of
 * the same type and dimension but different lengths stay separate.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Tekla.Structures.Model;
using ModulPlus.Utils;


namespace ModulPlus.Model
{
    internal class BoltObject : DisplayObjectBase
    {
        [Browsable(false)]
        public List<NutObject> Nuts { get; private set; }

        [Browsable(false)]
        public List<WasherObject> Washers { get; private set; }
        /// <summary>
        /// Get-only override that is assigned once in the constructor; it is what makes bolt
        /// equality depend on length.
        /// </summary>
        public override double? Length { get; }

        /// <summary>
        /// Non-nuts without artno
        /// </summary>
        /// <param name="internalType"></param>
        /// <param name="bg"></param>
        /// <param name="type"></param>
        /// <param name="dim"></param>
        /// <param name="standard"></param>
        public BoltObject(InternalType internalType, BoltGroup bg, string type, string dim, double length, string standard, string finish, string grade, string description, List<NutObject> nuts, List<WasherObject> washers) : base(internalType, bg, dim, type, standard, finish, grade, description) 
        {
            // The lists are stored as the references passed in, so later changes by the caller
            // show here; both must be non-null before SetDefaultValues runs.
            Nuts = nuts;
            Washers = washers;
            Length = length;
        }

        /// <summary>
        /// For cells not filled in with component attributes, add default values
        /// </summary>
        public void SetDefaultValues()
        {
            // Only empty or null values are replaced, so attributes read from the model win; since
            // Grade and Finish feed Equals and GetHashCode, running this before grouping makes a
            // blank-grade bolt and an "8.8" bolt compare equal.
            if (string.IsNullOrEmpty(Finish))
            {
                Finish = "VF";
            }

            if (string.IsNullOrEmpty(Grade))
            {
                Grade = "8.8";
            }

            foreach(var nut in Nuts)
            {
                if (string.IsNullOrEmpty(nut.Finish))
                {
                    nut.Finish = "VF";
                }

                // Nuts and washers get their own grade defaults, which differ from the bolt's.
                if (string.IsNullOrEmpty(nut.Grade))
                {
                    nut.Grade = "8";
                }
            }

            foreach(var washer in Washers)
            {
                if (string.IsNullOrEmpty(washer.Finish))
                {
                    washer.Finish = "VF";
                }

                if (string.IsNullOrEmpty(washer.Grade))
                {
                    washer.Grade = "HV200";
                }
            }
        }
    }
}
