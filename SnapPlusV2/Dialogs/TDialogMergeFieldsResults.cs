/*
 * Returns what the field merge dialog chose: the field and its name, the year range, and which
 * application kinds to merge. With no constructor, every flag starts false.
 */
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Dialogs
{

    //Field Merge dialog
    public class TDialogMergeFieldsResults
    {
        public Fields field { get; set; }
        public string FieldName { get; set; }
        public int StartYear { get; set; }
        public int EndYear { get; set; }
        public bool MergeManureApps { get; set; }
        public bool MergeFertilizerApps { get; set; }
        public bool MergeLimeApps { get; set; }
        public bool MergeDailyLogApps { get; set; }
    }

}
