/*
 * Holds what a model run produces for one field of a farm. This covers the run status and log, the
 * erosion result, and a result list for each other model, along with elapsed run and save times.
 * The constructor sets only the farm and field IDs. Every other member is a public field filled in
 * afterwards.
 */
using System.Collections.Generic;
using System;

namespace SnapPlus.Models
{
    public class ModelsResult
    {
        public ModelsResult(Guid farmID, Guid fieldID)
        {
            FarmID = farmID;
            FieldID = fieldID;
        }

        public RunStatusType RunStatus;
        public string RunLog;

        public Guid FarmID;
        public Guid FieldID;
        public string FieldName;

        public R2ResultParams ErosionResult;
        public double ErosionRunTime;
        public double ErosionSaveTime;
        public double FieldPlansSavetime;

        /// <summary>
        /// Starts as an empty list, so callers can append results without a null check.
        /// </summary>
        public List<SnapPlusModelResult<PIInputParams, PIResultParams>> PIResults = new List<SnapPlusModelResult<PIInputParams, PIResultParams>>();
        public double PIRunTime;
        public double PISaveTime;

        public List<SnapPlusModelResult<NutBalInputParams, NutBalResultParams>> NutBalResults = new List<SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>();
        public double NutBalRunTime;
        public double NutBalSaveTime;

        public List<SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>> LimeRecResults = new List<SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>>();
        public double LimeRecRunTime;
        public double LimeRecSaveTime;

        public List<SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>> ComplianceResults = new List<SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>();
        public double ComplianceRunTime;
        public double ComplianceSaveTime;

        /// <summary>
        /// Unlike the lists above, this list and PTradeResults start as null until something
        /// assigns them. Check them before enumerating.
        /// </summary>
        public List<SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams>> PrecisionRecsResults;
        public double PrecisionRecsRunTime;

        public List<SnapPlusModelResult<PTradeInputParams, PTradeResultParams>> PTradeResults;
        public double PTradeRunTime;
    }
}
