/*
 * Holds one application being added in step 4. The crop and rotation year are set by step 3, and
 * the screen fills in the season, acres, source, spread method, rate, timing and notes. The season
 * text and the season code start from the same index.
 */
using System;
using static SnapPlus.Utility.Lists;

namespace SnapPlusV2.CropRotations
{
    public class TInputsOutPutsAddStep4
    {
        //defined in Step 3
        public string CropName { get; set; }
        public string CropAbbrev { get; set; }
        public Guid RotationID { get; set; }
        public Guid RotYearID { get; set; }
        public int RotYear { get; set; }

        //init to default values at the start of the screen
        public string Season { get; set; }
        public int SeasonCode { get; set; }
        public int AcresCode { get; set; }
        public Guid SourceID { get; set; }
        public string SourceClass { get; set; }
        public string SourceType { get; set; }
        public string SourceName { get; set; }
        public int SpreadCode { get; set; }
        public string SpreadMethod { get; set; }
        public double Rate { get; set; }
        public string AppTime { get; set; }
        public string AppNotes { get; set; }

        public TInputsOutPutsAddStep4()
        {
            CropName = "";
            CropAbbrev = "";
            RotationID = Guid.Empty;
            RotYearID = Guid.Empty;
            RotYear = 1;
            
            // The season text is read from Data.SeasonStr at index 1 to match SeasonCode 1.
            // Changing one without the other leaves them out of step.
            Season = Data.SeasonStr[1];
            SeasonCode = 1;
            // Starts at -1, while SpreadCode starts at 0.
            AcresCode = -1;
            SourceID = Guid.Empty;
            SourceClass = "";
            SourceType = "";
            SourceName = "";
            SpreadCode = 0;
            // This is the default method text that pairs with SpreadCode 0.
            SpreadMethod = "Unicorporated";
            Rate = 0;
            AppTime = "";
            AppNotes = "";
        }
    }
}
