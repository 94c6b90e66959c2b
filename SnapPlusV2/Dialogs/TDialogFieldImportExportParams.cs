/*
 * Gathers the options for importing or exporting fields: the farm file, the year range, a prefix
 * code with prefix and postfix text, which application kinds go along, and the chosen fields. The
 * constructor starts with every application kind on and FieldsOnly set.
 */
using SnapPlus.DejaDAL;
using System;
using System.Collections.Generic;

namespace SnapPlusV2.Dialogs
{
    //Field Import/Export Dialog
    public class TDialogFieldImportExportParams
    {
        public string FarmFile { get; set; }
        public int StartYear { get; set; }
        public int EndYear { get; set; }

        /// <summary>
        /// A numeric code kept beside the prefix and postfix text, whose values are not defined
        /// here, and it defaults to 1.
        /// </summary>
        public int PrefixCode { get; set; }  
        public string FarmPrefix { get; set; }
        public string FarmPostfix { get; set; }

        public bool UseNutrientApps { get; set; }
        public bool UseFertilizerApps { get; set; } 
        public bool UseLimeApps { get; set; }

        public bool FieldsOnly { get; set; }

        public List<Guid> SelectedFieldIDs { get; set; }
        public List<Fields> SelectedFields { get; set; }

        /// <summary>
        /// This holds the farm files for an import from several farms, and it starts empty rather
        /// than null.
        /// </summary>
        public List<string> ImportMultiFarmFiles { get; set; }

		public TDialogFieldImportExportParams()
		{
            FarmFile = "";
            StartYear = 0;
            EndYear = 0;

            PrefixCode = 1;
            FarmPrefix = "";
            FarmPostfix = "";

            UseNutrientApps = true;
            UseFertilizerApps = true;
            UseLimeApps = true;

            FieldsOnly = true;

            SelectedFieldIDs = new List<Guid>();
            SelectedFields = new List<Fields>();

            ImportMultiFarmFiles = new List<string>();
        }
    }
}
