/*
 * Defines the inputs for a multi-screen add step. These are a year range, the source classes, crop
 * abbreviations, and three lists of application sources for nutrients, fertilizers and grazing.
 * TApplicationSources is the item type of those three lists. It holds a source's parent and source
 * IDs, name, class, type and solid flag.
 */
using System;
using System.Collections.Generic;
using static SnapPlus.Utility.Lists;

namespace SnapPlusV2.CropRotations
{
    public class TApplicationSources
    {
        public bool IsSolid { get; set; }
        public Guid ParentID { get; set; }
        public Guid SourceID { get; set; }
        public string SourceName { get; set; }
        public string SourceClass { get; set; }
        public string SourceType { get; set; }

        /// <summary>
        /// A new source starts as non-solid, with both IDs set to Guid.Empty and all strings empty.
        /// </summary>
        public TApplicationSources()
        {
            IsSolid = false;
            ParentID = Guid.Empty;
            SourceID = Guid.Empty;
            SourceClass = "";
            SourceType = "";
            SourceName = "";
        }
    }

    public class TInputsAddStep4
    {
        //First Screen
        public int MinYear { get; set; }
        public int MaxYear { get; set; }

        //Second Screen
        public List<string> SourceClassList { get; set; }

        //Third Screen
        public List<string> CropAbbrevList { get; set; }

        //Forth Screen
        public List<TApplicationSources> NutrientList { get; set; }

        //fifth Screen
        public List<TApplicationSources> FertilizerList { get; set; }

        //sixth Screen
        public List<TApplicationSources> GrazingList { get; set; }

        /// <summary>
        /// All five lists are created empty, but MinYear and MaxYear are not set and stay at 0.
        /// </summary>
        public TInputsAddStep4()
        {
            CropAbbrevList = new List<string>();
            SourceClassList = new List<string>();
            NutrientList = new List<TApplicationSources>();
            FertilizerList = new List<TApplicationSources>();
            GrazingList = new List<TApplicationSources>();
        }
    }
}
