/*
 * Turns one list row into name and value lists for user-defined attributes. The constructor picks
 * the article-number, weight and GWP attribute names for the row's internal type, and it adds a
 * name and a value only for data that is present. String and double names are kept in separate
 * parallel lists, so index i of SNames belongs with index i of SValues, and likewise for DNames
 * and DValues. AllStrings and AllDoubles list every name the constructor can pick, plus the
 * CYRIDEX names, which it never picks.
 */
using ModulPlus.Model;
using System.Collections.Generic;

namespace ModulPlus.Utils
{
    internal class UserProperties
    {
        private readonly DisplayObjectBase obj;

        public List<string> AllStrings = new List<string>
        {
            "P_BOLT_ART_NO",
            "P_NUT1_ART_NO",
            "P_NUT2_ART_NO",
            "P_WASHER1_ART_NO",
            "P_WASHER2_ART_NO",
            "P_WASHER3_ART_NO",
            "CYRIDEX_ART_NO"
        };

        public List<string> AllDoubles = new List<string>
        {
            "P_BOLT_WEIGHT_KG",
            "P_BOLT_GWP",
            "P_NUT1_WEIGHT_KG",
            "P_NUT1_GWP",
            "P_NUT2_WEIGHT_KG",
            "P_NUT2_GWP",
            "P_WASHER1_WEIGHT_KG",
            "P_WASHER1_GWP",
            "P_WASHER2_WEIGHT_KG",
            "P_WASHER2_GWP",
            "P_WASHER3_WEIGHT_KG",
            "P_WASHER3_GWP",
            "CYRIDEX_WEIGHT_KG",
            "CYRIDEX_GWP"
        };

        public List<string> AllInts = new List<string>();

        public UserProperties(DisplayObjectBase obj) 
        {
            this.obj = obj;

            // Bolt names are the default, so any internal type not tested below, including the
            // bolt type, writes bolt attributes.
            var artNoName = "P_BOLT_ART_NO";
            var weightName = "P_BOLT_WEIGHT_KG";
            var gwpName = "P_BOLT_GWP";

            if (obj.InternalType == InternalType.Nut1)
            {
                artNoName = "P_NUT1_ART_NO";
                weightName = "P_NUT1_WEIGHT_KG";
                gwpName = "P_NUT1_GWP";
            }
            else if (obj.InternalType == InternalType.Nut2)
            {
                artNoName = "P_NUT2_ART_NO";
                weightName = "P_NUT2_WEIGHT_KG";
                gwpName = "P_NUT2_GWP";
            }
            else if (obj.InternalType == InternalType.Washer1)
            {
                artNoName = "P_WASHER1_ART_NO";
                weightName = "P_WASHER1_WEIGHT_KG";
                gwpName = "P_WASHER1_GWP";
            }
            else if (obj.InternalType == InternalType.Washer2)
            {
                artNoName = "P_WASHER2_ART_NO";
                weightName = "P_WASHER2_WEIGHT_KG";
                gwpName = "P_WASHER2_GWP";
            }
            else if (obj.InternalType == InternalType.Washer3)
            {
                artNoName = "P_WASHER3_ART_NO";
                weightName = "P_WASHER3_WEIGHT_KG";
                gwpName = "P_WASHER3_GWP";
            }

            // ArtNo must already be set by AddDataIfMatch or SetNoMatch. Placeholder numbers
            // become a single space, which IsNullOrWhiteSpace then rejects, so unmatched rows add
            // no article number.
            var artNo = obj.ArtNo.StartsWith("NO_MATCH") ? " " : obj.ArtNo;
            if (!string.IsNullOrWhiteSpace(artNo))
            {
                sNames.Add(artNoName);
                sValues.Add(artNo);
            }
            // Weight and GWP are added independently, so a row can yield zero, one or two double
            // entries; a weight of 0.05 with no GWP gives one name and one value.
            if(obj.Weight != null)
            {
                dNames.Add(weightName);
                dValues.Add((double)obj.Weight);
            }
            if (obj.GWP != null)
            {
                dNames.Add(gwpName);
                dValues.Add((double)obj.GWP);
            }
        }
        /// <summary>
        /// Field initialisers run before the constructor body, so these lists already exist when
        /// the constructor fills them, even though they are declared after it.
        /// </summary>
        readonly List<string> sNames = new List<string>();
        readonly List<string> sValues = new List<string>();
        readonly List<string> dNames = new List<string>();
        readonly List<double> dValues = new List<double>();
        readonly List<string> iNames = new List<string>();
        readonly List<int> iValues = new List<int>();

        /// <summary>
        /// These properties return the same list instances, not copies, so callers can change the
        /// collected data.
        /// </summary>
        public List<string> SNames => sNames;

        public List<string> SValues => sValues;

        public List<string> DNames => dNames;

        public List<double> DValues => dValues;

        public List<string> INames => iNames;
        public List<int> IValues => iValues;
    }
}
