/*
 * Bundles arguments for a background model run: model type, farm with one field or several, year
 * span and plan year, run flags, model and lookup paths.
 */
using SnapPlus.DejaDAL;
using System.Collections.Generic;

namespace SnapPlus.Models
{
    public class RunModelBackgroundWorkerParams
    {
        public SnapPlusModelType ModelType;
        public Farms Farm;
        public Fields Field;
        public List<Fields> Fields;
        public int StartYear;
        public int EndYear;
        public int PlanYear;
        public bool SoilLossOnlyMode;
        public bool DistributedRun;
        public ModelUpdateType ForceUpdate;
        public bool AllYields;
        public string RunModelPath;
        public string LookupDB;
    }
}
