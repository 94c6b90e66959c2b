/*
 * Holds one field's county, acreage, slope, tiling and GDD override flag together with a fixed
 * list of explanatory help lines. The class only stores values and has no behavior of its own.
 */
using System.Collections.Generic;
using System.Linq;

namespace SnapPlusV2.Dialogs
{
    public class fieldInfo
    {
        public string Field { get; set; }
        public string County { get; set; }
        public double Acres { get; set; }
        public double Slope { get; set; }
        public bool Tiled { get; set; }
        /// <summary>
        /// GDDOver is only a stored flag; nothing in this class applies it to any yield adjustment.
        /// </summary>
        public bool GDDOver { get; set; }

        /// <summary>
        /// Each instance builds its own new list, so editing one object's HelpText leaves other
        /// instances unchanged.
        /// </summary>
        public List<string> HelpText = new List<string> {"The relevant information from a SnapPlus field for the recommendations are the location (county), tiling and GDDOver (Growing Degree Days override).", "",
        "The location is used to check for northerly counties which have a growing period that may not justify certain increases of soil yield potential. ", "",
        "GDD or growing degree days another way to measure growing potential (A2809, p.16).  ",
        "The GDD override, available on the Fields tab, allows a planning to override an upward adjustment to soil yield potential.  This is meant for use ",
        "in transititional counties where the actual counditions on the ground show the growing potential is lower due to factors like being on the shady side of a hill." };
    }
}
