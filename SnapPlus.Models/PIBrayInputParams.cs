/*
 * Holds the inputs for one PIBray run: farm, field and year labels, manure and fertilizer records,
 * soil and tillage settings, and phosphorus totals split by application method and by season. It
 * also carries run status and log fields for multithreading, and can be shallow-copied.
 */
using System;
using System.Collections.Generic;
using SnapPlus.Abstract;

namespace SnapPlus.Models
{
    public class PIBrayInputParams : AbstractSnapPlus, ICloneable
    {
        public string FarmName;
        public string FieldName;
        public string PlanYear;

        public List<ManureRec> ManureList;
        public List<FertilizerRec> FertilizerList;

        public double InitialPlowLayerBrayP; //bray init p
        public double StratificationFactor;

        public string CropName;
        public string TillageName;
        public string SoilFertilityGroup;
        public string SoilGroup;
        public double TestOM;
        public double TestP;
        public string SubSoil;
        public bool IsNTST5;
        public bool IsNTST5Prev;
        public double BufferCapacity;
        public double SurfaceBufferConsolidationFactor;

        public double TotalCropRemovalP;
        public double TotalAddedUnincorpP;
        public double TotalAddedIncorpP;
        public double TotalAddedInjectedP;
        public double TotalAddedGrazingP;
        public double FallTotalAddedGrazingP;//harvested
        public double FallTotalAddedUnincorpP;//post harvest
        public double FallTotalAddedIncorpP;//post harvest

        //Not related to data - only used for multithreading
        public RunStatusType RunStatus = RunStatusType.InProgress;
        public string RunLog = "";

        /// <summary>
        /// MemberwiseClone copies fields shallowly, so the clone shares the same ManureList and
        /// FertilizerList objects; editing a record through one copy shows in the other, while
        /// reassigning a field does not.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
