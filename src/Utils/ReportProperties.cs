/*
 * Reads a Tekla bolt group's user properties and a fixed set of report properties once, in the
 * constructor, into two hashtables. It derives the bolt's length, grade, finish and standard from
 * them, and for grade, finish and standard a user property takes priority over the report
 * property. GetNuts and GetWashers build one NutObject per enabled nut and one WasherObject per
 * enabled washer from the same tables, using the flags copied from the bolt group.
 * GetBoltGroupsFromTekla creates one instance per bolt group and calls each getter once.
 */
using ModulPlus.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace ModulPlus.Utils
{
    class ReportProperties
    {
        /// <summary>
        /// Only the names listed here are requested from GetAllReportProperties, split by value
        /// type; no integer names are requested.
        /// </summary>
        private static readonly ArrayList stringNames = new ArrayList
        {
            "GRADE", "FINISH", "BOLT_TYPE", "NAME_SHORT", "TYPE1", "WASHER.NAME1",
            "WASHER.NAME2", "WASHER.NAME3", "WASHER.TYPE1", "WASHER.TYPE2", "WASHER.TYPE3",
            "WASHER.FINISH", "NUT.NAME1", "NUT.NAME2", "NUT.TYPE1", "NUT.TYPE2", "NUT.FINISH",
            "NUT.GRADE", "WASHER.GRADE",
        };

        private static readonly ArrayList doubleNames = new ArrayList
        {
            "LENGTH", "NUT.INNER_DIAMETER1", "NUT.INNER_DIAMETER2", "WASHER.INNER_DIAMETER1", "WASHER.INNER_DIAMETER2", "WASHER.INNER_DIAMETER3"
        };

        private static readonly ArrayList intNames = new ArrayList
        {
        };

        private readonly Hashtable _reportprops;
        private readonly Hashtable _userprops;

        /// <summary>
        /// Copied from the bolt group when the object is constructed, and read later by GetNuts and
        /// GetWashers.
        /// </summary>
        private readonly bool washer1, washer2, washer3;
        private readonly bool nut1, nut2;
        private readonly BoltGroup bg;

        /// <summary>
        /// Filled by GetNuts and GetWashers and returned as the same list objects; each call
        /// appends to them.
        /// </summary>
        private readonly List<NutObject> nuts = new List<NutObject>();
        private readonly List<WasherObject> washers = new List<WasherObject>();
        
        public ReportProperties(BoltGroup bolt)
        {
            washer1 = bolt.Washer1;
            washer2 = bolt.Washer2;
            washer3 = bolt.Washer3;
            nut1 = bolt.Nut1;
            nut2 = bolt.Nut2;

            bg = bolt;

            _userprops = new Hashtable();
            // Both tables are filled only here. The properties and getters read only these tables,
            // apart from the washer dimension, which reads the bolt size.
            bolt.GetAllUserProperties(ref _userprops);
            _reportprops = new Hashtable();
            bolt.GetAllReportProperties(stringNames, doubleNames, intNames, ref _reportprops);
        }

        /// <summary>
        /// 0 when LENGTH was not returned.
        /// </summary>
        public double Length => _reportprops.ContainsKey("LENGTH") ? (double)_reportprops["LENGTH"] : 0;
        public string Grade
        {
            get
            {

                // The order is user property, then report property, then an empty string; Finish
                // follows the same order.
                if (_userprops.ContainsKey("BOLT_UDA_GRADE"))
                {
                    return (string)_userprops["BOLT_UDA_GRADE"];
                }
                else if (_reportprops.ContainsKey("GRADE"))
                {
                    return (string)_reportprops["GRADE"];
                }
                return String.Empty;
            }
        }
        public string Finish
        {
            get
            {
                if (_userprops.ContainsKey("BOLT_UDA_FINISH"))
                {
                    return (string)_userprops["BOLT_UDA_FINISH"];
                }
                else if (_reportprops.ContainsKey("FINISH"))
                {
                    return (string)_reportprops["FINISH"];
                }
                return String.Empty;
            }
        }
        public string Standard
        {
            get
            {
                // Both standard user properties must be present, or the report branch is used.
                // Example: "A" and "B" give "A/B", while "A" and "" give "A/", which is trimmed to
                // "A".
                if (_userprops.ContainsKey("BOLT_UDA_STD") && _userprops.ContainsKey("NUT_UDA_STD1"))
                {
                    return ($@"{_userprops["BOLT_UDA_STD"]}/{_userprops["NUT_UDA_STD1"]}").TrimEnd('/');
                }
                else if (_reportprops.ContainsKey("TYPE1") && _reportprops.ContainsKey("NUT.TYPE1"))
                {
                    // Only the part of TYPE1 before its first '/' is kept: TYPE1 "A/C" with
                    // NUT.TYPE1 "B" gives "A/B".
                    return ($@"{((string)_reportprops["TYPE1"]).Split('/')[0]}/{_reportprops["NUT.TYPE1"]}").TrimEnd('/');
                }
                return String.Empty;    
            }
        }

        public List<NutObject> GetNuts()
        {
            if (nut1)
            {
                // Each nut value falls back to a report property when its user property is absent.
                // Both nuts share the NUT.FINISH and NUT.GRADE fallbacks.
                string std = _userprops.ContainsKey("NUT_UDA_STD1") ? (string)_userprops["NUT_UDA_STD1"] : (string)_reportprops["NUT.TYPE1"];
                string finish = _userprops.ContainsKey("NUT_UDA_FINISH1") ? (string)_userprops["NUT_UDA_FINISH1"] : (string)_reportprops["NUT.FINISH"];
                string grade = _userprops.ContainsKey("NUT_UDA_GRADE1") ? (string)_userprops["NUT_UDA_GRADE1"] : (string)_reportprops["NUT.GRADE"];
                string name = _reportprops.ContainsKey("NUT.NAME1") ? (string)_reportprops["NUT.NAME1"] : String.Empty;

                // Unboxing needs NUT.INNER_DIAMETER1 in the report table; a missing value throws
                // NullReferenceException here.
                nuts.Add(new NutObject(InternalType.Nut1, bg, (double)_reportprops["NUT.INNER_DIAMETER1"], type: "Mutter", std, finish, grade, name));
            }
            if (nut2)
            {
                string std = _userprops.ContainsKey("NUT_UDA_STD2") ? (string)_userprops["NUT_UDA_STD2"] : (string)_reportprops["NUT.TYPE2"];
                string finish = _userprops.ContainsKey("NUT_UDA_FINISH2") ? (string)_userprops["NUT_UDA_FINISH2"] : (string)_reportprops["NUT.FINISH"];
                string grade = _userprops.ContainsKey("NUT_UDA_GRADE2") ? (string)_userprops["NUT_UDA_GRADE2"] : (string)_reportprops["NUT.GRADE"];
                string name = _reportprops.ContainsKey("NUT.NAME2") ? (string)_reportprops["NUT.NAME2"] : String.Empty;

                // Same as the first nut, but with the second nut's user properties, NUT.TYPE2 and
                // NUT.INNER_DIAMETER2.
                nuts.Add(new NutObject(InternalType.Nut2, bg, (double)_reportprops["NUT.INNER_DIAMETER2"], type: "Mutter", std, finish, grade, name));
            }
            return nuts;
        }

        public List<WasherObject> GetWashers()
        {
            if (washer1)
            {
                // Hardness comes from WASHER_UDA_HARDN1, otherwise from WASHER.GRADE. All three
                // washers share the WASHER.FINISH and WASHER.GRADE fallbacks.
                string std = _userprops.ContainsKey("WASHER_UDA_STD1") ? (string)_userprops["WASHER_UDA_STD1"] : (string)_reportprops["WASHER.TYPE1"];
                string finish = _userprops.ContainsKey("WASHER_UDA_FINISH1") ? (string)_userprops["WASHER_UDA_FINISH1"] : (string)_reportprops["WASHER.FINISH"];
                string hardn = _userprops.ContainsKey("WASHER_UDA_HARDN1") ? (string)_userprops["WASHER_UDA_HARDN1"] : (string)_reportprops["WASHER.GRADE"];
                string name = _reportprops.ContainsKey("WASHER.NAME1") ? (string)_reportprops["WASHER.NAME1"] : String.Empty;

                // The washer dimension is taken from the bolt size, not from a report property.
                washers.Add(new WasherObject(InternalType.Washer1, bg, dim: bg.BoltSize, type: "Skive", std, finish, hardn, name));
            }
            if (washer2)
            {
                string std = _userprops.ContainsKey("WASHER_UDA_STD2") ? (string)_userprops["WASHER_UDA_STD2"] : (string)_reportprops["WASHER.TYPE2"];
                string finish = _userprops.ContainsKey("WASHER_UDA_FINISH2") ? (string)_userprops["WASHER_UDA_FINISH2"] : (string)_reportprops["WASHER.FINISH"];
                string hardn = _userprops.ContainsKey("WASHER_UDA_HARDN2") ? (string)_userprops["WASHER_UDA_HARDN2"] : (string)_reportprops["WASHER.GRADE"];
                string name = _reportprops.ContainsKey("WASHER.NAME2") ? (string)_reportprops["WASHER.NAME2"] : String.Empty;
                
                washers.Add(new WasherObject(InternalType.Washer2, bg, dim: bg.BoltSize, type: "Skive", std, finish, hardn, name));
            }
            if (washer3)
            {
                string std = _userprops.ContainsKey("WASHER_UDA_STD3") ? (string)_userprops["WASHER_UDA_STD3"] : (string)_reportprops["WASHER.TYPE3"];
                string finish = _userprops.ContainsKey("WASHER_UDA_FINISH3") ? (string)_userprops["WASHER_UDA_FINISH3"] : (string)_reportprops["WASHER.FINISH"];
                string hardn = _userprops.ContainsKey("WASHER_UDA_HARDN3") ? (string)_userprops["WASHER_UDA_HARDN3"] : (string)_reportprops["WASHER.GRADE"];
                string name = _reportprops.ContainsKey("WASHER.NAME3") ? (string)_reportprops["WASHER.NAME3"] : String.Empty;

                washers.Add(new WasherObject(InternalType.Washer3, bg, dim: bg.BoltSize, type: "Skive", std, finish, hardn, name));
            }
            return washers;

        }
    }
}
